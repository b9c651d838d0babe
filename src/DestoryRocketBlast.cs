/*
 * Moves a player rocket upward at 8 units per second and destroys it past y 11, clearing
 * CreateRocketBlast.canBombStatus first; on contact with a tagged enemy it destroys that enemy and
 * spawns a scaled explosion with sound.
 */
using UnityEngine;

public class DestoryRocketBlast : MonoBehaviour
{
	public GameObject rocketBlastExplosion;

	public GameObject temp;

	private float rocketSpeed = 8f;

	private static SoundManager rocketBlastSoundMyInstance;

	public static SoundManager rocketBlastSoundInstance
	{
		get
		{
			if (rocketBlastSoundMyInstance == null)
			{
				rocketBlastSoundMyInstance = Object.FindObjectOfType(typeof(SoundManager)) as SoundManager;
			}
			return rocketBlastSoundMyInstance;
		}
	}

	private void Start()
	{
	}

	private void Update()
	{
		base.transform.Translate(Vector3.up * (rocketSpeed * Time.deltaTime));
		// Leaving the top of the field clears the flag before the rocket is removed.
		if (base.transform.position.y > 11f)
		{
			CreateRocketBlast.canBombStatus = false;
			Object.Destroy(base.gameObject);
		}
	}

	private void OnTriggerEnter(Collider other)
	{
		// Explosion size follows the enemy tag: 2 for BiggestEnemy, 1.5 for either BigEnemy tag, 1
		// for SmallEnemy; this method leaves the rocket itself in place.
		if (other.gameObject.tag == "BiggestEnemy")
		{
			Instantiation_Of_EnemyExplosion(2f, 2f, 2f);
			Object.Destroy(other.gameObject);
		}
		if (other.gameObject.tag == "BigEnemy" || other.gameObject.tag == "BigEnemy1")
		{
			Instantiation_Of_EnemyExplosion(1.5f, 1.5f, 1.5f);
			Object.Destroy(other.gameObject);
		}
		if (other.gameObject.tag == "SmallEnemy")
		{
			Instantiation_Of_EnemyExplosion(1f, 1f, 1f);
			Object.Destroy(other.gameObject);
		}
	}

	private void Instantiation_Of_EnemyExplosion(float x, float y, float z)
	{
		// Spawns at the rocket position on z -0.02, scales the new instance, then plays the
		// explosion sound.
		GameObject explosion = Object.Instantiate(rocketBlastExplosion, new Vector3(base.transform.position.x, base.transform.position.y, -0.02f), Quaternion.identity) as GameObject;
		explosion.transform.localScale = new Vector3(x, y, z);
		rocketBlastSoundInstance.ExplosionSound_Method();
	}
}
