/*
 * Drives the boss enemy: it sinks to y 7.2, then drifts around the spot recorded in its last
 * 0.7-second position snapshot, fires paired shots every 3 seconds while the player is active, and
 * counts hits until it explodes. Update reads the x and y snapshot that Movement_Of_MainEnemy
 * refreshes, so each drift direction holds for a whole window. OnTriggerEnter adds 1 per fire1 hit
 * and 5 per Rocket hit; past 1000 it raises the static winningScreen flag, spawns four big
 * explosions, destroys the boss and clears PlayerController.playerState.
 */
using UnityEngine;

public class DestoryMainEnemy : MonoBehaviour
{
	private float x;

	private float y;

	private int numberOfBullet;

	private GameObject enableWinningScreen;

	public GameObject mainEnemyFire;

	public static bool winningScreen;

	private float enemyMovementTime;

	private float movementSpeed;

	public GameObject bigExplosionMainEnemy;

	public GameObject smallExplosionMainEnemy;

	private static SoundManager MainEnemyFiredMyInstance;

	/// <summary>
	/// Looks up the scene's SoundManager on first use and caches it in a static field, so later
	/// reads skip the search.
	/// </summary>
	public static SoundManager MainEnemyFiredInstance
	{
		get
		{
			if (MainEnemyFiredMyInstance == null)
			{
				MainEnemyFiredMyInstance = Object.FindObjectOfType(typeof(SoundManager)) as SoundManager;
			}
			return MainEnemyFiredMyInstance;
		}
	}

	private void Start()
	{
		enableWinningScreen = GameObject.Find("WinningScreen");
		// The flag is static and outlives scene objects, so each new boss resets it here.
		winningScreen = false;
		movementSpeed = 1f;
		// Takes the first position snapshot before Update starts reading x and y.
		Movement_Of_MainEnemy();
		enemyMovementTime = Time.time;
		// First volley after 5 seconds, then one every 3 seconds.
		InvokeRepeating("CreateEnemyFire", 5f, 3f);
	}

	private void Update()
	{
		// Sinks until y 7.2; the y drift below stays off until then.
		if (base.transform.position.y > 7.2f)
		{
			base.transform.Translate(Vector3.down * (movementSpeed * Time.deltaTime));
		}
		// For 0.7 seconds after each snapshot the boss drifts using the stored x and y, then takes
		// a new snapshot and restarts the window.
		if (enemyMovementTime + 0.7f > Time.time)
		{
			Movement_Of_Xaxis();
			if (base.transform.position.y <= 7.2f)
			{
				Movement_Of_Yaxis();
			}
		}
		else
		{
			Movement_Of_MainEnemy();
			enemyMovementTime = Time.time;
		}
	}

	private void CreateEnemyFire()
	{
		// Fires only while the player is active; each volley is two shots, 1 unit left and right
		// of center, at z -0.02.
		if (PlayerController.playerState)
		{
			Object.Instantiate(mainEnemyFire, new Vector3(base.transform.position.x - 1f, base.transform.position.y, -0.02f), Quaternion.identity);
			Object.Instantiate(mainEnemyFire, new Vector3(base.transform.position.x + 1f, base.transform.position.y, -0.02f), Quaternion.identity);
			MainEnemyFiredInstance.MainEnemyFired_Sound_Method();
		}
	}

	private void Movement_Of_MainEnemy()
	{
		x = base.transform.position.x;
		y = base.transform.position.y;
	}

	private void Movement_Of_Xaxis()
	{
		// Direction comes from the snapshot, not the live position: a snapshot x of 0.5 moves left
		// for the whole window, -0.3 moves right, and anything outside -0.76 to 0.8 leaves x
		// unchanged.
		if (x <= 0.8f && x >= 0f)
		{
			base.transform.Translate(Vector3.left * (movementSpeed * Time.deltaTime));
		}
		else if (x >= -0.76f && x < 0f)
		{
			base.transform.Translate(Vector3.right * (movementSpeed * Time.deltaTime));
		}
	}

	private void Movement_Of_Yaxis()
	{
		// A snapshot y in (5.2, 7.2] moves down and anything at or below 5.2 moves up, so the boss
		// bobs around y 5.2.
		if (y <= 7.2f && y > 5.2f)
		{
			base.transform.Translate(Vector3.down * (movementSpeed * Time.deltaTime));
		}
		else
		{
			base.transform.Translate(Vector3.up * (movementSpeed * Time.deltaTime));
		}
	}

	private void OnTriggerEnter(Collider other)
	{
		// Hits count only while this object carries the MainEnemy tag.
		if (!base.gameObject.CompareTag("MainEnemy"))
		{
			return;
		}
		// Player shots are matched by object name; each adds 1, so shots alone need 1001 hits to
		// pass the strict threshold.
		if (other.gameObject.name == "fire1")
		{
			SmallExplosionMainEnmy_Method(0.3f, 0.3f, 0.3f);
			Object.Destroy(other.gameObject);
			numberOfBullet++;
			if (numberOfBullet > 1000)
			{
				winningScreen = true;
				Object.Instantiate(bigExplosionMainEnemy, new Vector3(base.transform.position.x - 0.5f, base.transform.position.y + 1f, base.transform.position.z), Quaternion.identity);
				Object.Instantiate(bigExplosionMainEnemy, new Vector3(base.transform.position.x + 0.5f, base.transform.position.y - 1f, base.transform.position.z), Quaternion.identity);
				Object.Instantiate(bigExplosionMainEnemy, new Vector3(base.transform.position.x - 1f, base.transform.position.y + 2f, base.transform.position.z), Quaternion.identity);
				Object.Instantiate(bigExplosionMainEnemy, new Vector3(base.transform.position.x + 1f, base.transform.position.y - 2f, base.transform.position.z), Quaternion.identity);
				Object.Destroy(base.gameObject);
				PlayerController.playerState = false;
			}
		}
		if (other.gameObject.tag == "Rocket")
		{
			SmallExplosionMainEnmy_Method(0.5f, 0.5f, 0.5f);
			Object.Destroy(other.gameObject);
			// Rockets add 5, so 201 rockets alone reach 1005 and end the fight, while 200 reach
			// exactly 1000 and do not.
			numberOfBullet += 5;
			if (numberOfBullet > 1000)
			{
				winningScreen = true;
				Object.Instantiate(bigExplosionMainEnemy, new Vector3(base.transform.position.x - 0.5f, base.transform.position.y + 1f, base.transform.position.z), Quaternion.identity);
				Object.Instantiate(bigExplosionMainEnemy, new Vector3(base.transform.position.x + 0.5f, base.transform.position.y - 1f, base.transform.position.z), Quaternion.identity);
				Object.Instantiate(bigExplosionMainEnemy, new Vector3(base.transform.position.x - 1f, base.transform.position.y + 2f, base.transform.position.z), Quaternion.identity);
				Object.Instantiate(bigExplosionMainEnemy, new Vector3(base.transform.position.x + 1f, base.transform.position.y - 2f, base.transform.position.z), Quaternion.identity);
				Object.Destroy(base.gameObject);
				PlayerController.playerState = false;
			}
		}
	}

	private void SmallExplosionMainEnmy_Method(float xScale, float yScale, float zScale)
	{
		// Spawns the hit flash at the boss position on z -0.03 and scales only the new instance.
		GameObject explosion = Object.Instantiate(smallExplosionMainEnemy, new Vector3(base.transform.position.x, base.transform.position.y, -0.03f), Quaternion.identity) as GameObject;
		explosion.transform.localScale = new Vector3(xScale, yScale, zScale);
	}

	/// <summary>
	/// Spawns three big explosions at the boss center and writes the given scale onto the
	/// bigExplosionMainEnemy reference after each spawn.
	/// </summary>
	private void BigExplosion(float xScale, float yScale, float zScale)
	{
		Object.Instantiate(bigExplosionMainEnemy, new Vector3(base.transform.position.x, base.transform.position.y, -0.03f), Quaternion.identity);
		bigExplosionMainEnemy.transform.localScale = new Vector3(xScale, yScale, zScale);
		Object.Instantiate(bigExplosionMainEnemy, new Vector3(base.transform.position.x, base.transform.position.y, -0.03f), Quaternion.identity);
		bigExplosionMainEnemy.transform.localScale = new Vector3(xScale, yScale, zScale);
		Object.Instantiate(bigExplosionMainEnemy, new Vector3(base.transform.position.x, base.transform.position.y, -0.03f), Quaternion.identity);
		bigExplosionMainEnemy.transform.localScale = new Vector3(xScale, yScale, zScale);
	}
}
