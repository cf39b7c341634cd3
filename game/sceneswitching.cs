using UnityEngine;

public class sceneswitching : MonoBehaviour
{
    public float timing;

    /// <summary>
    /// Resets time scale and the 0.02 fixed step in case the previous scene left slow motion on.
    /// </summary>
    void Awake()
    {
        Time.timeScale = 1.0f;
        Time.fixedDeltaTime = 0.02f;
    }

    // Use this for initialization
    void Start()
    {
        Time.timeScale = 1.0f;
        timing = 0.0f;
    }

    // Update is called once per frame
    void Update()
    {
        timing += Time.deltaTime;
        // Loads "final" once just over 0.1 s of scaled time has passed.
        if (timing > 0.1f)
        {
            Application.LoadLevel("final");
            timing = 0.0f;
        }
    }
}
