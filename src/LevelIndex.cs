/*
 * Level button on a selection page. levelClicked is the button's slot on the page, and it is
 * forwarded to the LevelSelection found at Start, which adds the page offset.
 */
using UnityEngine;

public class LevelIndex : MonoBehaviour
{
    [SerializeField]
    private int levelClicked;
    private LevelSelection _refLevelSelection;

    void Start()
    {
        _refLevelSelection = FindObjectOfType<LevelSelection>();
    }

    void Update()
    {

    }

    public void LevelClicked()
    {
        if (_refLevelSelection != null)
        {
            _refLevelSelection.LevelClicked(levelClicked);
        }
    }
}
