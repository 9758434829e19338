// Stand-in for the scenes and prefabs made in the Unity editor: it builds what each holds, sets the
// fields the Inspector would set, and registers the prefabs with Resources and the scenes with
// SceneManager. Panels are named as their prefab path's last part, placeholders after the field
// they fill. Board stands in for the bubble board, which is not part of this code.
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    public static void Register()
    {
        Resources.prefabs["UI/MainMenu"] = () => Holder<MainMenu>("MainMenu").gameObject;
        Resources.prefabs["UI/ModeSelection"] = () => Holder<ModeSelection>("ModeSelection").gameObject;
        Resources.prefabs["UI/ExitMenu"] = () => Holder<ExitMenu>("ExitMenu").gameObject;
        Resources.prefabs["UI/PausedMenu"] = () => Holder<CommanBtns>("PausedMenu").gameObject;
        Resources.prefabs["UI/SettingsMenu"] = () =>
        {
            SettingMenu menu = Holder<SettingMenu>("SettingsMenu");
            menu.soundBtn = ButtonChild(menu, "soundBtn");
            menu.musicBtn = ButtonChild(menu, "musicBtn");
            return menu.gameObject;
        };
        Resources.prefabs["UI/HighScore"] = () =>
        {
            HighScore menu = Holder<HighScore>("HighScore");
            menu.lbl_Highscore = Enumerable.Range(0, 5).Select(i => Child(menu, "lbl_Highscore" + i).AddComponent<Text>()).ToArray();
            return menu.gameObject;
        };
        Resources.prefabs["UI/LevelSelection"] = () =>
        {
            LevelSelection menu = Holder<LevelSelection>("LevelSelection");
            menu.lvlBtns = Enumerable.Range(0, 10).Select(i => ButtonChild(menu, "Level" + i)).ToArray();
            menu.lvlTexts = menu.lvlBtns.Select(button => button.gameObject.AddComponent<Text>()).ToArray();
            for (int i = 0; i < menu.lvlBtns.Length; i++)
            {
                LevelIndex index = menu.lvlBtns[i].gameObject.AddComponent<LevelIndex>();
                typeof(LevelIndex).GetField("levelClicked", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(index, i);
            }
            menu.btnLeft = Child(menu, "Left");
            menu.btnRight = Child(menu, "Right");
            menu.btnUp = Child(menu, "Up");
            menu.btnDown = Child(menu, "Down");
            return menu.gameObject;
        };
        Resources.prefabs["UI/GameCompleted"] = () =>
        {
            GameCompleted panel = Holder<GameCompleted>("GameCompleted");
            panel.lbl_level = Child(panel, "lbl_level").AddComponent<Text>();
            panel.lbl_score = Child(panel, "lbl_score").AddComponent<Text>();
            panel.gameObject.AddComponent<CommanBtns>();
            return panel.gameObject;
        };
        Resources.prefabs["UI/GameOver"] = () =>
        {
            GameOverMenu panel = Holder<GameOverMenu>("GameOver");
            panel.gameObject.AddComponent<CommanBtns>();
            return panel.gameObject;
        };

        SceneManager.scenes["MainMenu"] = () => Resources.prefabs["UI/MainMenu"]().transform.parent = Common().transform;
        SceneManager.scenes["Loading"] = () =>
        {
            Common();
            new GameObject("LoadingScreen").AddComponent<LoadingScreen>();
        };
        SceneManager.scenes["GamePlay"] = () =>
        {
            Holder<InGameUI>("InGameUI").transform.parent = Common().transform;
            new GameObject("Board").AddComponent<Board>();
        };
    }

    // What every scene holds: a SoundManager, an AdsManager and the Canvas, which is returned.
    static GameObject Common()
    {
        SoundManager sounds = Holder<SoundManager>("SoundManager");
        sounds._music = sounds.gameObject.AddComponent<AudioSource>();
        sounds._sound = sounds.gameObject.AddComponent<AudioSource>();
        new GameObject("AdsManager").AddComponent<AdsManager>();
        // The Canvas here is only an empty object named Canvas with no Canvas component, unlike a
        // Unity UI canvas, which needs one to draw its children; code here reaches it only by that
        // name.
        return new GameObject("Canvas");
    }

    // An object named name holding a T, its Sprite and AudioClip fields filled with placeholders.
    static T Holder<T>(string name) where T : Component
    {
        T panel = new GameObject(name).AddComponent<T>();
        foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public))
        {
            if (field.FieldType == typeof(Sprite))
            {
                field.SetValue(panel, new Sprite { name = field.Name });
            }
            else if (field.FieldType == typeof(AudioClip))
            {
                field.SetValue(panel, new AudioClip { name = field.Name });
            }
        }
        return panel;
    }

    static GameObject Child(Component panel, string name)
    {
        GameObject child = new GameObject(name);
        child.transform.parent = panel.transform;
        return child;
    }

    static Button ButtonChild(Component panel, string name)
    {
        GameObject child = Child(panel, name);
        child.AddComponent<Image>();
        return child.AddComponent<Button>();
    }
}

/// <summary>
/// Stands in for the bubble board: the level starts, its rows are printed, and Win or Lose end it.
/// </summary>
public class Board : MonoBehaviour
{
    void Start()
    {
        GameConstants.isGameStarts = true;
        GameConstants.isGamePaused = false;
        GameConstants.isGameOver = false;
        GameConstants.isGameCompleted = false;

        LevelData level = Levels.instance.GetLevel(GameConstants.LevelSelected - 1);
        if (level == null)
        {
            Debug.Log("The level data has no level " + GameConstants.LevelSelected);
            return;
        }
        Debug.Log("Level " + GameConstants.LevelSelected);
        for (int i = 0; i < BoardConfig.rows; i++)
        {
            Debug.Log(new string(Enumerable.Range(0, BoardConfig.cols).Select(j => level.data[i, j]).ToArray()));
        }
    }

    public void Win()
    {
        GameConstants.isGameCompleted = true;
        Open("UI/GameCompleted");
    }

    public void Lose()
    {
        GameConstants.isGameOver = true;
        Open("UI/GameOver");
    }

    static void Open(string path)
    {
        GameObject panel = Instantiate(Resources.Load(path), Vector3.zero, Quaternion.Euler(Vector3.zero)) as GameObject;
        panel.transform.parent = GameObject.Find("Canvas").transform;
    }
}
