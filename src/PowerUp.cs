/*
 * Moves a pickup steadily downward and destroys it once it falls below y = -2. When it touches the
 * object named "EnginePlayer", it applies the effect matching its own tag and destroys itself.
 * Timed effects are stored in static fields shared by every instance. Counted effects are saved to
 * PlayerPrefs and shown in two text objects found in Start.
 */
using UnityEngine;

public class PowerUp : MonoBehaviour {

    public float powerupSpeed = 5f;
    public static float bulletCurrentTime;
    public static float magnetCurrentTime;
    public static bool firePowerUpStatus;
    public static bool patchPowerUpStatus;
    public static bool bulletPowerUpStatus;
    public static bool magnetPowerUpStatus;
    public static bool patchCountPowerUpStatus;


    private GUIText patchCountText;
    private GUIText FireBlastCountGUIText;

    public static int bulletRand = 0;
    private int FireBlastCount;
    void Start()
    {
        patchCountText = GameObject.Find("EnemyPatchCountGUIText").GetComponent<GUIText>();
        FireBlastCountGUIText = GameObject.Find("EnemyBombCountGUIText").GetComponent<GUIText>();

    }

    void Update()
    {
        // The speed is scaled by Time.deltaTime, so the fall rate does not depend on frame rate:
        // at 5 units per second and 60 fps, each frame moves about 0.083 units.
        transform.Translate(Vector3.down * (powerupSpeed * Time.deltaTime));
        if (transform.position.y < -2)
        {
            Destroy(gameObject);
        }
    }

    void OnTriggerEnter(Collider colliderObj)
    {
        // Each branch checks this pickup's own tag, so only the branch for that tag can run, and
        // the other object must be named exactly "EnginePlayer".
        if (gameObject.CompareTag("BulletPowerUp") && colliderObj.gameObject.name == "EnginePlayer")
        {
            bulletCurrentTime = Time.time;
            bulletPowerUpStatus = true;
            // The integer overload of Random.Range excludes its upper bound, so this gives a value
            // from 1 to 14.
            bulletRand = Random.Range(1, 15);
            Destroy(gameObject);
        }

        if (gameObject.CompareTag("EnemyPatchPowerUp") && colliderObj.gameObject.name == "EnginePlayer")
        {
            CreateEnemyPatch.patchState = true;
            Destroy(gameObject);
        }

        if (gameObject.CompareTag("EnemyPatchCountPowerUp") && colliderObj.gameObject.name == "EnginePlayer")
        {
            // The count is read back from PlayerPrefs (0 if never saved), incremented and saved
            // again, so a stored 3 becomes 4 and the text shows "4".
            CreateEnemyPatch.patchCount = PlayerPrefs.GetInt("patchcount");
            CreateEnemyPatch.patchCount++;
            PlayerPrefs.SetInt("patchcount", CreateEnemyPatch.patchCount);
            patchCountText.text = "" + PlayerPrefs.GetInt("patchcount");
            Destroy(gameObject);
        }
        if (gameObject.CompareTag("FirePowerUp") && colliderObj.gameObject.name == "EnginePlayer")
        {
            FireBlastCount = PlayerPrefs.GetInt("fireblastcount");
            FireBlastCount = FireBlastCount + 1;
            PlayerPrefs.SetInt("fireblastcount", FireBlastCount);
            FireBlastCountGUIText.text = "" + PlayerPrefs.GetInt("fireblastcount");

            Destroy(gameObject);
        }

        if (gameObject.CompareTag("magnetPowerUp") && colliderObj.gameObject.name == "EnginePlayer")
        {
            magnetPowerUpStatus = true;

            Destroy(gameObject);
        }

    }
}
