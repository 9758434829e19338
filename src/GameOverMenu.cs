/*
 * Game-over screen: on Start it plays the game-over clip and advances the shared ad counter,
 * resetting it and showing a video through AdsManager once it reaches 5.
 */
using UnityEngine;

public class GameOverMenu : MonoBehaviour
{
    private SoundManager _refSoundManager;

    void Awake()
    {
        _refSoundManager = FindObjectOfType<SoundManager>();
    }

    void Start()
    {
        if (_refSoundManager != null)
        {
            _refSoundManager.GameOver_Clip();
        }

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
