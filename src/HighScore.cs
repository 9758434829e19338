/*
 * High-score panel. Start splits the stored comma-separated list into integers and writes each to
 * a label in order. No rebuilds the main menu under Canvas and removes this panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class HighScore : MonoBehaviour
{
    public Text[] lbl_Highscore;
    int[] highScore;
    private string highSc;
    private SoundManager _refSoundManager;


    void Awake()
    {
        _refSoundManager = FindObjectOfType<SoundManager>();
    }

    void Start()
    {

        highSc = GameConstants.HighScore;
        highScore = System.Array.ConvertAll(highSc.Split(','), int.Parse);
        // The loop runs once per stored value, so lbl_Highscore needs at least that many labels,
        // five with the default string.
        for (int i = 0; i < highScore.Length; i++)
        {

            lbl_Highscore[i].text = highScore[i].ToString();
        }
    }

    void Update()
    {

    }

    public void Btn_No()
    {
        if (_refSoundManager != null)
        {
            _refSoundManager.ButtonClick();
        }

        GameObject obj = Instantiate(Resources.Load("UI/MainMenu"), Vector3.zero, Quaternion.Euler(Vector3.zero)) as GameObject;
        obj.transform.parent = GameObject.Find("Canvas").transform;
        obj.transform.localPosition = Vector3.zero;
        obj.transform.localScale = Vector3.one;
        Destroy(this.gameObject);
    }
}
