/*
 * Destroys its object after a lifetime chosen by tag: more than 0.2 s for bigExplosionTag and more
 * than 0.1 s for smallExplosionTag. An object with neither tag is never removed by this script.
 */
using UnityEngine;

public class SmallExplosionScript : MonoBehaviour {

    private float startTime;

	// Use this for initialization
	void Start ()
    {
       
        startTime = Time.time;
	}
	
	// Update is called once per frame
	void Update () {

        if (this.gameObject.CompareTag("bigExplosionTag"))
        {
            if(Time.time > startTime + 0.2f)
            {
                Destroy(this.gameObject);
            }
        }
        else if(this.gameObject.CompareTag("smallExplosionTag"))
        {
            if (Time.time > startTime + 0.1f)
            {
                Destroy(this.gameObject);
            }
        }
	}
}
