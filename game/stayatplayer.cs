using UnityEngine;

public class stayatplayer : MonoBehaviour
{
    private GameObject player;
    // Use this for initialization
    void Start()
    {
        // The lookup by this exact name runs only once.
        player = GameObject.Find("Lady_final:Lady_root");
    }

    // Update is called once per frame
    void Update()
    {
        transform.LookAt(player.transform.position); 
        // Copies the position first and then the player's local angles, so the final rotation
        // comes from those angles.
        transform.position = player.transform.position;
        transform.localEulerAngles = player.transform.localEulerAngles;
    }
}
