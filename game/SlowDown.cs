/*
 * Runs a timed slow-motion mode and a camera shake for the player object. slowmotion divides
 * Time.timeScale, fixedDeltaTime and maximumDeltaTime by one factor and can swap to the secondary
 * camera, with the main camera parented beneath it. FixedUpdate counts fixed steps against limit
 * and, when they run out, restores normal time and the main camera. shakethecamera arms a shake
 * that FixedUpdate decays on each fixed step.
 */
using UnityEngine;
public class SlowDown : MonoBehaviour
{
    float slowFactor;
    float timer;
    float starttime;

    float newTimeScale;
    /// <summary>
    /// True while a slow-motion span is being timed; FixedUpdate advances timer only then.
    /// </summary>
    public bool tri;
    public float limit;
    public int open;
    public GameObject maincam;
    public GameObject secondcam;
    public bool isseconcam;
    public bool shouldshake;

    public float shakevalue=20.0f;
    public float magnitude=0.5f;


    // Use this for initialization
    void Start()
    {
        slowFactor = 1.0f;
        Time.timeScale = 1.0f;
        tri = false;

        newTimeScale = 1.0f;
        maincam = GameObject.Find("Main Camera");
        secondcam = GameObject.Find("secondarycamera");
        isseconcam = false;

        // The lookup above has to come first, as GameObject.Find skips inactive objects and would
        // leave secondcam null.
        secondcam.gameObject.SetActive(false);
    }
    public void shakethecamera(bool shake, float value){
        shouldshake=shake;
        shakevalue=value;
    }

    public void slowmotion(int on, float time, float slowrate, int switchon)
    {

        open = on;
        if (switchon == 1)
        {
            isseconcam = !isseconcam;

            if (isseconcam == false){
                maincam.gameObject.SetActive(true);
                maincam.gameObject.transform.parent=null;
                secondcam.gameObject.SetActive(false);
				}
            else
            {
                secondcam.gameObject.SetActive(true);
                secondcam.gameObject.transform.position=maincam.transform.position;
                // Parented, the main camera keeps its place relative to the secondary camera as
                // that one moves; the false branch undoes this.
                maincam.gameObject.transform.parent=secondcam.transform;
            }

        }
        if (on == 1)
        {
            tri = true;
            slowFactor = slowrate;
            // Slowing starts only from normal speed; e.g. slowrate 4 gives timeScale 0.25 and
            // divides both step lengths by 4, and a later call while slowed takes the else branch
            // and undoes it.
            if (Time.timeScale == 1)
            {
                newTimeScale = Time.timeScale / slowFactor;
                Time.timeScale = newTimeScale;
                Time.fixedDeltaTime /= slowFactor ;
                Time.maximumDeltaTime /= slowFactor;
                on = 0;
            }
            else if (Time.timeScale == newTimeScale)
            {
                newTimeScale = Time.timeScale / slowFactor;
                Time.timeScale = 1.0f ;
                Time.fixedDeltaTime *= slowFactor;
                Time.maximumDeltaTime *= slowFactor;
                on = 0;
            }
        }
        limit = time;


    }

    void FixedUpdate()
    {
		if (Input.GetKey (KeyCode.T)) {
			// Ends slow motion now: the timer below runs out and restores time, steps and cameras.
			limit=0.0f;
				}
       
            if (tri)
            {
                // The timer grows by a fixed 0.01 per physics step, not by elapsed time, so limit
                // 1.0 ends slow motion after about 100 steps.
                timer += 0.01f;
                if (timer > limit)
                {
                    tri = false;
                    timer = 0.0f;
                    // Restoring only while the scale still equals the slowed value keeps the step
                    // lengths from being multiplied back a second time after slowmotion already
                    // returned to normal.
                    if (Time.timeScale == newTimeScale)
                    {
                        Time.timeScale = 1.0f;
					secondcam.GetComponent<camrotation>().resetall();
					maincam.gameObject.SetActive(true);
					maincam.gameObject.transform.parent=null;
					secondcam.gameObject.SetActive(false);
                    isseconcam=false;
                        Time.fixedDeltaTime *= slowFactor;
                        Time.maximumDeltaTime *= slowFactor;
                    }

                }

            }
            if(shouldshake){
                // shakevalue drops by 0.5 per step, so shakethecamera(true, 10) gives 19 noisy
                // steps (9.5 down to 0.5); after that shouldshake stays true but adds no rotation.
                shakevalue-=0.5f;
                if(shakevalue>0.0f){
                  // Each angle gets noise of up to magnitude * shakevalue degrees, for example
                  // 0.5 * 10 = 5.
                  maincam.transform.eulerAngles=new Vector3(maincam.transform.eulerAngles.x+Random.Range(-magnitude*shakevalue,magnitude*shakevalue),maincam.transform.eulerAngles.y+Random.Range(-magnitude*shakevalue,magnitude*shakevalue),maincam.transform.eulerAngles.z+Random.Range(-magnitude*shakevalue,magnitude*shakevalue));
                }
            }

	}
}
