/*
 * Toggles between the main and secondary camera with the C key. Update reapplies both active
 * states every frame, so exactly one of the two objects stays active, overriding changes made
 * elsewhere in between.
 */
using UnityEngine;

public class switchcamera : MonoBehaviour
{
    public GameObject maincam;
    public GameObject secondcam;
    public bool isseconcam;

    void Start()
    {
        maincam = GameObject.Find("Main Camera");
        secondcam = GameObject.Find("secondarycamera");
        isseconcam = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.C))
        {
            isseconcam = !isseconcam;
        }
        
        if (isseconcam == false)
        {
            secondcam.gameObject.SetActive(false);
            maincam.gameObject.SetActive(true);
        }
        else
        {
            maincam.gameObject.SetActive(false);
            secondcam.gameObject.SetActive(true);
        }

    }
}
