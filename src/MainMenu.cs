/*
 * Drives the main menu panel. Each navigation button plays a click when a SoundManager was found
 * and shows an interstitial ad when an AdsManager exists. It then loads a panel prefab from
 * Resources/UI, parents it under the object named Canvas, resets its local position and scale, and
 * destroys this menu. The two link buttons only click and open a URL from GameConstants, so the
 * menu stays open.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour
{
    SoundManager _refSoundManager;

    void Awake()
    {

        // The SoundManager is cached once here; if none exists at wake time, the buttons on this
        // panel stay silent for its whole lifetime.
        _refSoundManager = GameObject.FindObjectOfType<SoundManager>();
    }

    void Start()
    {

    }
    void Update()
    {

    }
    public void Btn_Play()
    {
        if (_refSoundManager != null)
        {
            _refSoundManager.ButtonClick();
        }
        // The null check uses UnityEngine.Object's bool conversion, so the ad is skipped when no
        // AdsManager is in the scene.
        if (FindObjectOfType<AdsManager>())
        {
            FindObjectOfType<AdsManager>().Show_AdmobInterstitial();
        }
        GameObject t_modeSelection = Instantiate(Resources.Load("UI/ModeSelection"), Vector3.zero, Quaternion.Euler(Vector3.zero)) as GameObject;
        // Assigning parent keeps the world transform, so the next two lines reset local position
        // and scale to center the panel at unit size inside Canvas.
        t_modeSelection.transform.parent = GameObject.Find("Canvas").transform;
        t_modeSelection.transform.localPosition = Vector3.zero;
        t_modeSelection.transform.localScale = Vector3.one;
        // Destroying this menu after the new panel is in place completes the swap from the main
        // menu to the new panel.
        Destroy(gameObject);

    }

    public void Btn_Settings()
    {
        if (_refSoundManager != null)
        {
            _refSoundManager.ButtonClick();
        }
        if (FindObjectOfType<AdsManager>())
        {
            FindObjectOfType<AdsManager>().Show_AdmobInterstitial();
        }
        GameObject t_settingsMenu = Instantiate(Resources.Load("UI/SettingsMenu"), Vector3.zero, Quaternion.Euler(Vector3.zero)) as GameObject;
        t_settingsMenu.transform.parent = GameObject.Find("Canvas").transform;
        t_settingsMenu.transform.localPosition = Vector3.zero;
        t_settingsMenu.transform.localScale = Vector3.one;
        Destroy(gameObject);
    }

    public void Btn_HighScore()
    {
        if (_refSoundManager != null)
        {
            _refSoundManager.ButtonClick();
        }
        if (FindObjectOfType<AdsManager>())
        {
            FindObjectOfType<AdsManager>().Show_AdmobInterstitial();
        }
        GameObject t_highScore = Instantiate(Resources.Load("UI/HighScore"), Vector3.zero, Quaternion.Euler(Vector3.zero)) as GameObject;
        t_highScore.transform.parent = GameObject.Find("Canvas").transform;
        t_highScore.transform.localPosition = Vector3.zero;
        t_highScore.transform.localScale = Vector3.one;
        Destroy(gameObject);
    }


    public void Btn_Exit()
    {
        if (_refSoundManager != null)
        {
            _refSoundManager.ButtonClick();
        }
        if (FindObjectOfType<AdsManager>())
        {
            FindObjectOfType<AdsManager>().Show_AdmobInterstitial();
        }
        GameObject t_exitMenu = Instantiate(Resources.Load("UI/ExitMenu"), Vector3.zero, Quaternion.Euler(Vector3.zero)) as GameObject;
        t_exitMenu.transform.parent = GameObject.Find("Canvas").transform;
        t_exitMenu.transform.localPosition = Vector3.zero;
        t_exitMenu.transform.localScale = Vector3.one;
        Destroy(gameObject);
    }

    public void Btn_RateUs()
    {
        if (_refSoundManager != null)
        {
            _refSoundManager.ButtonClick();
        }
        // No ad and no panel change here; only the click sound and the URL from GameConstants.
        Application.OpenURL(GameConstants.rateUs);
    }
    public void Btn_MoreGames()
    {
        if (_refSoundManager != null)
        {
            _refSoundManager.ButtonClick();
        }
        Application.OpenURL(GameConstants.moreGames);

    }
}
