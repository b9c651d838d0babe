/*
 * Plays the first scene's background music and button click sounds. Start binds three AudioSource
 * components by array position and starts the music at once.
 */
using UnityEngine;

public class SoundManagerSceneOne : MonoBehaviour {

    public AudioClip mouseUpAudioClip1;
    public AudioClip mouseDownAudioClip1;
    public AudioClip backGroundAudioClip;
    AudioSource mouseUpAudioSource;
    AudioSource mouseDownAudioSource;
    AudioSource backGroundAudioSource;
	// Use this for initialization
	void Start () {

        // Needs at least three AudioSource components, in this order: background, press, release.
        AudioSource[] allAudioSources = GetComponents<AudioSource>();

        backGroundAudioSource = allAudioSources[0];
        mouseDownAudioSource = allAudioSources[1];
        mouseUpAudioSource = allAudioSources[2];

        BackGroundSound_Method();
    }
	
	// Update is called once per frame
    void Update()
    {

    }
    

    void BackGroundSound_Method()
    {
        backGroundAudioSource.clip = backGroundAudioClip;
        // With loop set, the music repeats without further calls until the source is stopped.
        backGroundAudioSource.loop = true;
        backGroundAudioSource.Play();
    }
	
	
	public void MouseUpSound_SceneOne_Method()
	{
         mouseUpAudioSource.clip = mouseUpAudioClip1;
        mouseUpAudioSource.Play();
	}
	
	public void MouseDownSound_SceneOne_Method()
	{
        mouseDownAudioSource.clip = mouseDownAudioClip1;
        mouseDownAudioSource.Play();
	
	}
}
