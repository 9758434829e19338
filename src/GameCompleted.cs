/*
 * Level-complete screen. On Start it plays the completion clip, scores the level and merges that
 * score into the persisted top-five list. It then shows the level and score, unlocks the next
 * level and advances the shared ad counter.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameCompleted : MonoBehaviour
{
    public Text lbl_level;
    public Text lbl_score;

    private int thisScore;
    string topFiveScores = string.Empty;
    string tempTopFiveScores = string.Empty;

    int[] highScore;

    private SoundManager _refSoundManager;

    void Awake()
    {
        _refSoundManager = FindObjectOfType<SoundManager>();
    }

    void Start()
    {
        if (_refSoundManager != null)
        {
            _refSoundManager.GameCompleted_Clip();
        }

        // Random.Range with ints excludes the upper bound, so the multiplier is 80 to 99; level 3
        // scores 240 to 297.
        thisScore = GameConstants.LevelSelected * Random.Range(80, 100);
        Debug.Log("GameConstants.LevelSelected " + GameConstants.LevelSelected);
        Debug.Log("thisScore" + thisScore);

        topFiveScores = GameConstants.HighScore;
        Debug.Log("topFiveScores" + topFiveScores);

        // The stored string must hold at least five comma-separated integers: fewer entries throw
        // on indexing, and a non-number throws in int.Parse.
        highScore = System.Array.ConvertAll(topFiveScores.Split(','), int.Parse);
        tempTopFiveScores = highScore[0] + "," + highScore[1] + "," + highScore[2] + "," + highScore[3] + "," + highScore[4] + "," + thisScore;


        Debug.Log("topFiveScores" + topFiveScores);
        // These are six values, the old five plus this score. They are sorted ascending, then
        // reversed, and the first five are kept; for example, 500,300,200,100,0 plus 250 keeps
        // 500,300,250,200,100.
        highScore = System.Array.ConvertAll(tempTopFiveScores.Split(','), int.Parse);
        Debug.Log("highScore" + highScore);
        System.Array.Sort(highScore);
        System.Array.Reverse(highScore);
        tempTopFiveScores = highScore[0] + "," + highScore[1] + "," + highScore[2] + "," + highScore[3] + "," + highScore[4];
        Debug.Log ("tempTopFiveScores" + tempTopFiveScores);
        
    GameConstants.HighScore = tempTopFiveScores;
        Debug.Log ("GameConstants.HighScore"+ GameConstants.HighScore);

        lbl_level.text = GameConstants.LevelSelected.ToString();
        lbl_score.text = thisScore.ToString();

        // Only finishing the highest unlocked level raises UnlockedLevel; replaying an earlier
        // level leaves it unchanged.
        if (GameConstants.LevelSelected == GameConstants.UnlockedLevel)
        {
            GameConstants.UnlockedLevel++;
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
