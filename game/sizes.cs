/*
 * Gives Smallstone clones a random scale per axis, e.g. x between 0.1 and 0.5, and destroys the
 * object once it is more than 10 units behind the car along z.
 */
using UnityEngine;

public class sizes : MonoBehaviour
{

    private GameObject car;

    // Use this for initialization
    void Start()
    {

        if (gameObject.name == "Smallstone(Clone)")
        {
            gameObject.transform.localScale = new Vector3(Random.Range(0.1f, 0.5f), Random.Range(0.2f, 0.4f), Random.Range(0.1f, 0.7f));

        }
        car = GameObject.Find("car");

    }
    // Update is called once per frame
    void Update()
    {
        if (gameObject.transform.position.z < car.transform.position.z - 10.0f)
        {
            Destroy(gameObject);
        }
    }
}
