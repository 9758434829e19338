/*
 * Central audio player. The first instance survives scene loads, and later copies destroy
 * themselves. Each clip method plays its clip once through _sound when sound is enabled. Update
 * sets the music volume from the music setting every frame.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    public AudioSource _music;
    public AudioSource _sound;

    public AudioClip btnClick;
    public AudioClip gameOver;
    public AudioClip gameComplete;
    public AudioClip destroyGroupClip;
    public AudioClip hurryClip;
    public AudioClip launchClip;
    public AudioClip loseClip;
    public AudioClip newRootSoloClip;
    public AudioClip nohClip;
    public AudioClip reboundClip;
    public AudioClip stickClip;

    /// <summary>
    /// This flag is static, so it stays true for the whole process, and a SoundManager in a newly
    /// loaded scene is destroyed while the first one persists.
    /// </summary>
    static bool soundManager_instance = false;

    void Awake()
    {
        if (!soundManager_instance)
        {
            DontDestroyOnLoad(this.gameObject);
            soundManager_instance = true;
        }
        else
        {
            Destroy(this.gameObject);
        }

        // This runs for every instance, kept or destroyed, and keeps the screen from dimming while
        // the game runs.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }

    public void ButtonClick()
    {
        // SoundEnabled reads PlayerPrefs on each call, so a settings toggle applies to the very
        // next clip. PlayOneShot lets clips overlap on the single _sound source.
        if (GameConstants.SoundEnabled)
        {
            _sound.PlayOneShot(btnClick);
        }
    }

    public void GameOver_Clip()
    {
        if (GameConstants.SoundEnabled)
        {
            _sound.PlayOneShot(gameOver);
        }
    }

    public void GameCompleted_Clip()
    {
        if (GameConstants.SoundEnabled)
        {
            _sound.PlayOneShot(gameComplete);
        }
    }

    public void DestroyGroup_Clip()
    {
        if (GameConstants.SoundEnabled)
        {
            _sound.PlayOneShot(destroyGroupClip);
        }
    }

    public void Hurry_Clip()
    {
        if (GameConstants.SoundEnabled)
        {
            _sound.PlayOneShot(hurryClip);
        }
    }

    public void Launch_Clip()
    {
        if (GameConstants.SoundEnabled)
        {
            _sound.PlayOneShot(launchClip);
        }
    }

    public void Lose_Clip()
    {
        if (GameConstants.SoundEnabled)
        {
            _sound.PlayOneShot(loseClip);
        }
    }

    public void NewRootSolo_Clip()
    {
        if (GameConstants.SoundEnabled)
        {
            _sound.PlayOneShot(newRootSoloClip);
        }
    }

    public void Noh_Clip()
    {
        if (GameConstants.SoundEnabled)
        {
            _sound.PlayOneShot(nohClip);
        }
    }

    public void Rebound_Clip()
    {
        if (GameConstants.SoundEnabled)
        {
            _sound.PlayOneShot(reboundClip);
        }
    }

    public void Stick_Clip()
    {
        if (GameConstants.SoundEnabled)
        {
            _sound.PlayOneShot(stickClip);
        }
    }




    void Update()
    {
        // Disabled music keeps playing at volume 0, and a toggle takes effect on the next frame.
        if (GameConstants.MusicEnabled)
        {
            _music.volume = 1;
        }
        else if (!GameConstants.MusicEnabled)
        {
            _music.volume = 0;
        }
    }

}
