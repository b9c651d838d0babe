/*
 * Plays the game scene's sound effects through AudioSource components on its own object. Start
 * binds each source by its position in the GetComponents array, so the order of the components
 * decides which sound plays on which source. Each play method assigns its clip and calls Play,
 * which restarts that source if it is already playing. PlayerController reaches this class through
 * a cached FindObjectOfType lookup.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {

    public AudioClip coinSoundClip;
    public AudioClip planCrashClip;
    public AudioClip explosionClip;
    public AudioClip finishLevelClip;


    
    public AudioClip bulletStrickClip;
	
	public AudioClip mouseUpAudioClip2;
    public AudioClip bulletPowerUpClip;
    public AudioClip mouseDownAudioClip2;

    public AudioClip enemyFiredAudioClip;

    public AudioClip fireBallAlertAudioClip;
    public AudioClip fireBallFiredAudioClip;

    public AudioClip mainEnemyAlertAudioClip;
    public AudioClip mainEnemyFiredAudioClip;

    /// <summary>
    /// These are set only in Start, so a play method called before Start has run finds them null.
    /// </summary>
    AudioSource coinAudioSource;
	AudioSource mouseUpAudioSource;
	AudioSource planCrashAudioSource;
    AudioSource mouseDownAudioSource;
    AudioSource explosionAudioSource;
    AudioSource enemyFiredAudioSource;
    AudioSource finishLevelAudioSource;
    AudioSource bulletStrickAudioSource;
    AudioSource bulletPowerUpAudioSource;

    AudioSource fireBallAlertAudioSource;
    AudioSource fireBallFiredAudioSource;

    AudioSource mainEnemyAlertAudioSource;
    AudioSource mainEnemyFiredAudioSource;
	// Use this for initialization
	void Start () {

        // Needs at least eleven AudioSource components, indices 0 to 10, or the indexing below
        // throws IndexOutOfRangeException.
        AudioSource[] allAudioSources = GetComponents<AudioSource>();

        coinAudioSource = allAudioSources[0];
        explosionAudioSource = allAudioSources[1];
        bulletPowerUpAudioSource = allAudioSources[2];
        bulletStrickAudioSource = allAudioSources[3];
		
		mouseUpAudioSource = allAudioSources[4];
        mouseDownAudioSource = allAudioSources[5];

        fireBallAlertAudioSource = allAudioSources[6];
        fireBallFiredAudioSource = allAudioSources[7];

        mainEnemyAlertAudioSource = allAudioSources[8];
        mainEnemyFiredAudioSource = allAudioSources[9];
        planCrashAudioSource = allAudioSources[10];

        // Index 10 serves both the plane crash and the enemy-fired sounds. Each method sets its
        // own clip before playing, so a later call cuts off an earlier one.
        enemyFiredAudioSource = allAudioSources[10];

	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void CoinSound_Method()
    {
        coinAudioSource.clip = coinSoundClip;

        coinAudioSource.Play();
    }

    public void ExplosionSound_Method()
    {
        explosionAudioSource.clip = explosionClip;

        explosionAudioSource.Play();
    }
	
	/// <summary>
	/// Scene-two click sounds on sources 4 and 5; SoundManagerSceneOne has its own click methods
	/// for the first scene.
	/// </summary>
	public void MouseUpSound_SceneTwo_Method()
	{
         mouseUpAudioSource.clip = mouseUpAudioClip2;

        mouseUpAudioSource.Play();
	}
	
	public void MouseDownSound_SceneTwo_Method()
	{
        mouseDownAudioSource.clip = mouseDownAudioClip2;

        mouseDownAudioSource.Play();
	}

    public void EnemyDestory_Sound_Method()
    {
        
    }


    public void BulletStrickSound_Method()
    {
        bulletStrickAudioSource.clip = bulletStrickClip;

        bulletStrickAudioSource.Play();
    }
	

    public void PowerUpSound_Method()
    {
        bulletPowerUpAudioSource.clip = bulletPowerUpClip;

        bulletPowerUpAudioSource.Play();
    }

    public void FireBallAlertSound_Method()
    {
        fireBallAlertAudioSource.clip = fireBallAlertAudioClip;

        fireBallAlertAudioSource.Play();
    }

    public void FireBall_FiredSound_Method()
    {
        fireBallFiredAudioSource.clip = fireBallFiredAudioClip;

        fireBallFiredAudioSource.Play();
    }

    public void EnemyFired_Sound_Method()
    {
        enemyFiredAudioSource.clip = enemyFiredAudioClip;
        enemyFiredAudioSource.Play();
    }


    public void MainEnemyAlert_Sound_Method()
    {
        mainEnemyAlertAudioSource.clip = mainEnemyAlertAudioClip;

        mainEnemyAlertAudioSource.Play();
    }

    public void MainEnemyFired_Sound_Method()
    {
        mainEnemyFiredAudioSource.clip = mainEnemyFiredAudioClip;
        mainEnemyFiredAudioSource.Play();
    }

    /// <summary>
    /// Called from PlayerController.GameOver through PlanCrashInstance.
    /// </summary>
    public void PlanCrash_Sound_Method()
    {
        planCrashAudioSource.clip = planCrashClip;
        planCrashAudioSource.Play();
    }
}
