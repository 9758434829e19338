/*
 * Handles the mode selection panel. Back reloads the main menu prefab, and the Time Trail and
 * Classic buttons both load the same level selection prefab. Each of these instantiates from
 * Resources/UI, parents the new panel under Canvas, resets its local position and scale, and
 * destroys this panel. No ads are shown here.
 */
using UnityEngine;

public class ModeSelection : MonoBehaviour
{
    SoundManager _refSoundManager;

    void Awake()
    {
        _refSoundManager = GameObject.FindObjectOfType<SoundManager>();
    }

    void Update()
    {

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

    /// <summary>
    /// Loads the same prefab as Btn_ClassicMode, and nothing here records which mode was picked.
    /// </summary>
    public void Btn_TimeTrail()
    {
        if (_refSoundManager != null)
        {
            _refSoundManager.ButtonClick();
        }
        GameObject t_levelSelection = Instantiate(Resources.Load("UI/LevelSelection"), Vector3.zero, Quaternion.Euler(Vector3.zero)) as GameObject;
        t_levelSelection.transform.parent = GameObject.Find("Canvas").transform;
        t_levelSelection.transform.localPosition = Vector3.zero;
        t_levelSelection.transform.localScale = Vector3.one;
        Destroy(gameObject);
    }

    /// <summary>
    /// Only plays the click; the panel stays open and no prefab loads.
    /// </summary>
    public void Btn_SurvivalMode()
    {
        if (_refSoundManager != null)
        {
            _refSoundManager.ButtonClick();
        }
    }

    public void Btn_ClassicMode()
    {
        if (_refSoundManager != null)
        {
            _refSoundManager.ButtonClick();
        }
        GameObject t_levelSelection = Instantiate(Resources.Load("UI/LevelSelection"), Vector3.zero, Quaternion.Euler(Vector3.zero)) as GameObject;
        t_levelSelection.transform.parent = GameObject.Find("Canvas").transform;
        t_levelSelection.transform.localPosition = Vector3.zero;
        t_levelSelection.transform.localScale = Vector3.one;
        Destroy(gameObject);
    }
}
