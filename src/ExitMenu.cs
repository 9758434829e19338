/*
 * Quit confirmation dialog. Yes plays the click and quits the application. No rebuilds the main
 * menu from the UI/MainMenu resource under the object named Canvas and removes this dialog.
 */
using UnityEngine;

public class ExitMenu : MonoBehaviour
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

    public void Btn_Yes()
    {
        if (_refSoundManager != null)
        {
            _refSoundManager.ButtonClick();
        }

        Application.Quit();
    }

    public void Btn_No()
    {
        if (_refSoundManager != null)
        {
            _refSoundManager.ButtonClick();
        }

        GameObject obj = Instantiate(Resources.Load("UI/MainMenu"), Vector3.zero, Quaternion.Euler(Vector3.zero)) as GameObject;
        // Reparenting keeps the world transform, so local position and scale are reset to place
        // the menu at the canvas centre at unit scale.
        obj.transform.parent = GameObject.Find("Canvas").transform;
        obj.transform.localPosition = Vector3.zero;
        obj.transform.localScale = Vector3.one;
        Destroy(this.gameObject);
    }
}
