/*
 * Paged level picker with nine levels per page. OnEnable opens the page holding the highest
 * unlocked level. SetLevelsUI redraws the buttons, labels and arrows for screenCounter, and each
 * arrow handler changes the page before redrawing. LevelClicked converts a slot to a level number
 * and loads GamePlay only for unlocked levels.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelSelection : MonoBehaviour
{
    private SoundManager _refSoundManager;

    public Button[] lvlBtns;
    public Text[] lvlTexts;

    public Sprite locked;
    public Sprite unlocked;

    /// <summary>
    /// Zero-based page index; page p shows levels 9p+1 to 9p+9.
    /// </summary>
    int screenCounter;
    int maxScreenCounter;

    public GameObject btnLeft;
    public GameObject btnRight;
    public GameObject btnUp;
    public GameObject btnDown;

    void Awake()
    {
        _refSoundManager = FindObjectOfType<SoundManager>();
    }

    void OnEnable()
    {
        // Last page index: with indexCount 7200 this is 7199 / 9 = 799, and that page ends at
        // level 7200.
        maxScreenCounter = (GameConstants.indexCount - 1) / 9;
        // Opens on the page of the highest unlocked level, (UnlockedLevel - 1) / 9. For example, 12
        // unlocked gives page 1, which shows levels 10 to 18.
        screenCounter = (GameConstants.UnlockedLevel - 1) / 9;
        SetLevelsUI();
    }

    void SetLevelsUI()
    {
        // Up is hidden only on page 0. Down is hidden only on the page holding UnlockedLevel, so
        // when every unlocked level fits on page 0 both stay hidden.
        if (screenCounter == 0 && (GameConstants.UnlockedLevel - 1) / 9 == 0)
        {
            btnUp.SetActive(false);
            btnDown.SetActive(false);
        }
        else if (screenCounter == 0 && (GameConstants.UnlockedLevel - 1) / 9 > 0)
        {
            btnUp.SetActive(false);
            btnDown.SetActive(true);
        }
        else if (screenCounter == (GameConstants.UnlockedLevel - 1) / 9)
        {
            btnUp.SetActive(true);
            btnDown.SetActive(false);
        }
        else
        {
            btnUp.SetActive(true);
            btnDown.SetActive(true);
        }

        // The loop starts at 1, so element 0 of lvlBtns and lvlTexts is never changed. Slot i
        // shows level i + 9 * screenCounter and is locked when that level is above UnlockedLevel;
        // for example, slot 4 on page 2 is level 22.
        for (int i = 1; i < lvlBtns.Length; i++)
        {
            if ((i + (screenCounter * 9)) > GameConstants.UnlockedLevel)
            {
                lvlBtns[i].image.sprite = locked;
                lvlBtns[i].interactable = false;
            }
            else
            {
                lvlBtns[i].image.sprite = unlocked;
                lvlBtns[i].interactable = true;
            }


            lvlTexts[i].text = (i + (screenCounter * 9)).ToString();

            // Left is hidden on page 0 and Right on the last page; both are set on each loop pass.
            if (screenCounter == 0)
            {
                btnLeft.SetActive(false);
            }
            else
            {
                btnLeft.SetActive(true);
            }

            if (screenCounter == maxScreenCounter)
            {
                btnRight.SetActive(false);
            }
            else
            {
                btnRight.SetActive(true);
            }
        }
    }

    public void Btn_Left()
    {
        if (_refSoundManager != null)
        {
            _refSoundManager.ButtonClick();
        }

        // On page 0 the click still plays, but the page stays.
        if (screenCounter > 0)
        {
            screenCounter--;
            SetLevelsUI();
        }
        else
        {
            
        }
    }

    public void Btn_Right()
    {
        if (_refSoundManager != null)
        {
            _refSoundManager.ButtonClick();
        }

        if (screenCounter < maxScreenCounter)
        {
            screenCounter++;
            SetLevelsUI();
        }
        else
        {
            
        }
    }

    public void Btn_Up()
    {
        if (_refSoundManager != null)
        {
            _refSoundManager.ButtonClick();
        }

        screenCounter = 0;
        SetLevelsUI();
    }

    public void Btn_Down()
    {
        if (_refSoundManager != null)
        {
            _refSoundManager.ButtonClick();
        }

        // Jumps to the page holding UnlockedLevel, the same page that OnEnable opens.
        screenCounter = (GameConstants.UnlockedLevel - 1) / 9;
        SetLevelsUI();
    }

    public void Btn_Back()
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

    public void LevelClicked(int levelIndex)
    {
        if (_refSoundManager != null)
        {
            _refSoundManager.ButtonClick();
        }


        // The slot plus the page offset gives the level, for example slot 4 on page 2 selects
        // level 22. A locked level only plays the click.
        if ((levelIndex + (screenCounter * 9)) <= GameConstants.UnlockedLevel)
        {
            GameConstants.LevelSelected = (levelIndex + (screenCounter * 9));
            SceneManager.LoadScene("GamePlay");
        }
        else
        {

        }


    }



}
