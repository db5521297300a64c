/*
 * Shows a splash scene that starts looping menu music once and then moves on to the "theintro"
 * scene, either after 0.75 seconds or as soon as Fire1 is released. The music plays from a
 * GameObject named "MenuMusic" that survives scene loads. Awake looks up that name first, so
 * returning to this scene never starts a second copy. FixedUpdate turns the screen to whichever
 * landscape side the device reports.
 */
using System;
using UnityEngine;

[Serializable]
public class SplashScript : MonoBehaviour
{
    public AudioClip menumusic;
    [NonSerialized]
    public static int ScreenWidth = UnityEngine.Screen.width;

    [NonSerialized]
    public static int ScreenHeight = UnityEngine.Screen.height;

    public virtual void Awake()
    {

        GameObject oldMenuMusic = GameObject.Find("MenuMusic");

        if (oldMenuMusic)
        {

        }
        else
        {
            this.PlayClip(this.menumusic);
        }



    }

    public virtual void Start()
    {
        this.Invoke("AutoForward", 0.75f);

    }

    public virtual void Update()
    {

        if ((UnityEngine.Input.GetButtonUp("Fire1") == true))
        {
            UnityEngine.Application.LoadLevel("theintro");
        }
    }

    public virtual void AutoForward()
    {
        UnityEngine.Application.LoadLevel("theintro");
    }

    public virtual void FixedUpdate()
    {

        // Only the two landscape readings change anything; portrait, face-up and unknown readings
        // leave the current screen orientation as it is.
        if ((UnityEngine.Input.deviceOrientation == UnityEngine.DeviceOrientation.LandscapeLeft))
        {
            if ((UnityEngine.Screen.orientation != UnityEngine.ScreenOrientation.LandscapeLeft))
            {
                UnityEngine.Screen.orientation = UnityEngine.ScreenOrientation.LandscapeLeft;
            }
        }
        if ((UnityEngine.Input.deviceOrientation == UnityEngine.DeviceOrientation.LandscapeRight))
        {
            if ((UnityEngine.Screen.orientation != UnityEngine.ScreenOrientation.LandscapeRight))
            {
                UnityEngine.Screen.orientation = UnityEngine.ScreenOrientation.LandscapeRight;
            }
        }
    }

    public virtual void PlayClip(AudioClip sound)
    {
        // The name must stay "MenuMusic", because Awake here and in the level select finds the
        // object by that name to decide whether music is already playing.
        GameObject musicObject = new GameObject("MenuMusic");
        musicObject.AddComponent(typeof(AudioSource));
        AudioSource source = ((AudioSource)(musicObject.GetComponent(typeof(AudioSource))));
        source.clip = sound;
        source.priority = 1;
        source.volume = 0.33f;
        source.Play();
        source.loop = true;
        // This keeps the music object alive through LoadLevel, which lets the same track carry on
        // into later scenes.
        DontDestroyOnLoad(musicObject);
    }

    public virtual void Main()
    {
    }
}
