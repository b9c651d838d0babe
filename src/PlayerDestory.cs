/*
 * Destroys its own object once more than one second has passed since Start, which makes it a timed
 * lifetime for a spawned object.
 */
using UnityEngine;

public class PlayerDestory : MonoBehaviour {


	// Use this for initialization
	void Start () {

        startExplosiontime = Time.time;
	}


    private float startExplosiontime;
  private void Update()
  {
      if(startExplosiontime + 1 <Time.time)
      {
          Destroy(this.gameObject);
      }

  }
}
