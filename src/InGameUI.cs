/*
 * Pause button on the gameplay screen: it sets the pause flag and spawns the UI/PausedMenu prefab
 * under Canvas; CommanBtns clears the flag on resume.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class InGameUI : MonoBehaviour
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

    public void Btn_Pause()
    {
        // Pausing requires a started game that is not already paused, over or completed; otherwise
        // the press only counts toward the ad.
        if (GameConstants.isGameStarts)
        {
            if (GameConstants.isGamePaused == false && GameConstants.isGameOver == false && GameConstants.isGameCompleted == false)
            {
                if (_refSoundManager != null)
                {
                    _refSoundManager.ButtonClick();
                }

                GameConstants.isGamePaused = true;
                GameObject obj = Instantiate(Resources.Load("UI/PausedMenu"), Vector3.zero, Quaternion.Euler(Vector3.zero)) as GameObject;
                obj.transform.parent = GameObject.Find("Canvas").transform;
                obj.transform.localPosition = Vector3.zero;
                obj.transform.localScale = Vector3.one;
            }
        }

        // This runs on every press, including refused ones, and reaching 5 shows a video and
        // resets the counter.
        GameConstants.adCounter++;
        if (GameConstants.adCounter >= 5)
        {
            GameConstants.adCounter = 0;
            if (FindObjectOfType<AdsManager>())
            {
                FindObjectOfType<AdsManager>().Show_UnityVideo();
            }
        }
    }
}
