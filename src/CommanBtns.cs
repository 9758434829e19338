/*
 * Button handlers for the pause and end-of-level menus. Each handler plays the click sound if a
 * SoundManager exists. Next, Restart and Home may show an interstitial through AdsManager before
 * loading a scene. Resume clears the pause flag and removes the menu.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CommanBtns : MonoBehaviour
{
    private SoundManager _refSoundManager;

    void Awake()
    {
        _refSoundManager = FindObjectOfType<SoundManager>();
    }

    void Start()
    {
    }

    void Update()
    {

    }

    public void Btn_Resume()
    {
        if (_refSoundManager != null)
        {
            _refSoundManager.ButtonClick();
        }

        // The pause flag stays set for 0.1 s after the click, and then ResetFlagsWithDelay clears
        // it and destroys this menu object.
        Invoke("ResetFlagsWithDelay", 0.1f);
    }

    void ResetFlagsWithDelay()
    {
        GameConstants.isGamePaused = false;
        Destroy(this.gameObject);
    }


    public void Btn_Next()
    {
        if (_refSoundManager != null)
        {
            _refSoundManager.ButtonClick();
        }

		// The interstitial is skipped only when adCounter is exactly 5. The end screens and the
		// pause button advance that counter.
		if(GameConstants.adCounter != 5)
		{
			if (FindObjectOfType<AdsManager>())
			{
				FindObjectOfType<AdsManager>().Show_Chartboostinterstitial();
			}
		}

        // LevelSelected stops at indexCount, so pressing Next on the last level reloads that same
        // level.
        if(GameConstants.LevelSelected < GameConstants.indexCount )
		{
			GameConstants.LevelSelected++;
		}
        
        SceneManager.LoadScene("GamePlay");
    }

    public void Btn_Restart()
    {
        if (_refSoundManager != null)
        {
            _refSoundManager.ButtonClick();
        }

		if(GameConstants.adCounter != 5)
		{
			if (FindObjectOfType<AdsManager>())
			{
				FindObjectOfType<AdsManager>().Show_Chartboostinterstitial();
			}
		}

        SceneManager.LoadScene("GamePlay");
    }

    public void Btn_Home()
    {
        if (_refSoundManager != null)
        {
            _refSoundManager.ButtonClick();
        }

		if(GameConstants.adCounter != 5)
		{
			if (FindObjectOfType<AdsManager>())
			{
				FindObjectOfType<AdsManager>().Show_Chartboostinterstitial();
			}
		}

        SceneManager.LoadScene("MainMenu");
    }
}
