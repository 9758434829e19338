/*
 * Shows and toggles the sound and music flags held in GameConstants. Awake caches the SoundManager
 * and calls SetStates, which picks each button's sprite from its current flag. Btn_Sound and
 * Btn_Music flip their flag and call SetStates again so the icon matches. Btn_Back swaps this
 * panel for the main menu prefab under Canvas.
 */
using UnityEngine;
using UnityEngine.UI;

public class SettingMenu : MonoBehaviour
{


    /// <summary>
    /// These sprites and buttons are set in the Inspector; SetStates changes the Image on each
    /// button.
    /// </summary>
    public Sprite sound_on;
    public Sprite sound_off;
    public Button soundBtn;

    public Sprite music_on;
    public Sprite music_off;
    public Button musicBtn;

    SoundManager _refSoundManager;

    void Awake()
    {
        _refSoundManager = GameObject.FindObjectOfType<SoundManager>();
        // Called in Awake so the icons match the current flags before the panel is first drawn.
        SetStates();
    }

    void SetStates()
    {
        if (GameConstants.SoundEnabled)
        {
		soundBtn.GetComponent<Image>().sprite = sound_on;
	}else if(!GameConstants.SoundEnabled)
                {
		soundBtn.GetComponent<Image>().sprite = sound_off;
                }

	if (GameConstants.MusicEnabled)
        {
		musicBtn.GetComponent<Image>().sprite = music_on;
	}else if (!GameConstants.MusicEnabled)
                {
		musicBtn.GetComponent<Image>().sprite = music_off;
	}

}

    public void Btn_Sound()
    {
        if (_refSoundManager != null)
        {
            _refSoundManager.ButtonClick();
        }
        // The else-if covers the only other case, so each press flips the flag exactly once.
        if (GameConstants.SoundEnabled)
        {
            GameConstants.SoundEnabled = false;
        }
        else if (!GameConstants.SoundEnabled)
        {
            GameConstants.SoundEnabled = true;
        }
        SetStates();
    }

    public void Btn_Music()
    {
        if (_refSoundManager != null)
        {
            _refSoundManager.ButtonClick();
        }
        if (GameConstants.MusicEnabled)
        {
            GameConstants.MusicEnabled = false;
        }
        else if (!GameConstants.MusicEnabled)
        {
            GameConstants.MusicEnabled = true;
        }
        SetStates();
    }

    public void Btn_Back()
    {
        if (_refSoundManager != null)
        {
            _refSoundManager.ButtonClick();
        }
        GameObject t_mainMenu = Instantiate(Resources.Load("UI/MainMenu"), Vector3.zero, Quaternion.Euler(Vector3.zero)) as GameObject;
        t_mainMenu.transform.parent = GameObject.Find("Canvas").transform;
        t_mainMenu.transform.localPosition = Vector3.zero;
        t_mainMenu.transform.localScale = Vector3.one;
        Destroy(gameObject);
    }
}
