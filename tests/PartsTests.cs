/*
 * Tests for level loading, hex-grid maths, transform helpers, the sound manager, saved settings
 * and the logger, all built on the GameTest base. Unity objects are created directly, and frames
 * are advanced with Player.Run. Log and sound output is checked against the lines collected in
 * Printed.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class PartsTests : GameTest
{
    /// <summary>
    /// Reads one row as a string across all BoardConfig.cols columns, so a test can compare a whole
    /// row with one string.
    /// </summary>
    static string Row(LevelData level, int row) =>
        new string(Enumerable.Range(0, BoardConfig.cols).Select(col => level.data[row, col]).ToArray());

    [Fact]
    public void LevelsReturnTheShippedLayouts()
    {
        LevelData first = Levels.instance.GetLevel(0);

        // Row 3 of the first level is one cell short, so its last cell reads as a dash.
        Assert.Equal("rrggbbyyrr", Row(first, 0));
        Assert.Equal("bbyyrrggb-", Row(first, 3));
        Assert.Equal("yyyrrrbbbg", Row(Levels.instance.GetLevel(1), 0));
        Assert.Equal(3, Levels.instance.Count);
    }

    [Fact]
    public void LoadDropsSpacesFillsMissingCellsAndDropsABlockCutShort()
    {
        Levels levels = new GameObject("Levels").AddComponent<Levels>();
        // One level block: a spaced first line, then rowsInData - 1 lines of "d", then a blank
        // separator line.
        string[] block = new[] { " a b c " }.Concat(Enumerable.Repeat("d", BoardConfig.rowsInData - 1)).Append("").ToArray();
        // A second copy cut to its first three lines follows the full block. The loader must
        // discard that partial level.
        levels.data = new TextAsset(string.Join("\n", block.Concat(block.Take(3))));

        // The spaces are dropped, leaving "abc", and the seven missing cells are filled with
        // dashes.
        Assert.Equal("abc-------", Row(levels.GetLevel(0), 0));
        // Rows past the text lines of a block are all dashes.
        Assert.Equal("----------", Row(levels.GetLevel(0), BoardConfig.rowsInData));
        Assert.Equal(1, levels.Count);
        Assert.Null(levels.GetLevel(1));
    }

    [Fact]
    public void HexPositionsAndIndicesAgreeOnEvenAndOddRows()
    {
        LBRect bounds = new LBRect(10, 20, BoardConfig.height);
        Index even = new Index(2, 3);
        Index odd = new Index(3, 3);

        // In these numbers a cell is 54 wide. Row 2, column 3 lands at 10 + 27 + 162 = 199, and
        // row 3 sits half a cell further right at 226.
        Assert.Equal(10 + 27 + 54 * 3, Misc.IndexToPosition(bounds, even).x);
        Assert.Equal(10 + 54 + 54 * 3, Misc.IndexToPosition(bounds, odd).x);
        Assert.Equal(even, Misc.PositionToIndex(bounds, Misc.IndexToPosition(bounds, even)));
        Assert.Equal(odd, Misc.PositionToIndex(bounds, Misc.IndexToPosition(bounds, odd)));
    }

    [Fact]
    public void OddRowsClampTheirColumn()
    {
        LBRect bounds = new LBRect(0, 0, BoardConfig.height);
        // Column 20 is past the end of the board on purpose.
        Vector3 farRight = Misc.IndexToPosition(bounds, new Index(1, 20));

        // Converting back gives column cols - 2, so odd rows hold one column fewer.
        Assert.Equal(new Index(1, BoardConfig.cols - 2), Misc.PositionToIndex(bounds, farRight));
    }

    [Fact]
    public void NeighboursFollowTheRowParity()
    {
        // Neighbours come row by row. Even row 2 touches columns 2 and 3 above and below, while
        // odd row 3 touches columns 3 and 4.
        Assert.Equal(new[] { new Index(1, 2), new Index(1, 3), new Index(2, 2), new Index(2, 4), new Index(3, 2), new Index(3, 3) },
            Misc.GetNeighbours(new Index(2, 3)));
        Assert.Equal(new[] { new Index(2, 3), new Index(2, 4), new Index(3, 2), new Index(3, 4), new Index(4, 3), new Index(4, 4) },
            Misc.GetNeighbours(new Index(3, 3)));
    }

    [Fact]
    public void TransformHelpersMoveTheWorldPosition()
    {
        Transform parent = new GameObject("parent").transform;
        parent.position = new Vector3(10, 0, 0);
        Transform trans = new GameObject("trans").transform;
        trans.parent = parent;

        // Setting world x to 5 under a parent at 10 gives a local x of -5.
        trans.SetX(5);
        Assert.Equal(-5, trans.localPosition.x);
        trans.MoveBy(1, 2, 3);
        trans.MoveBy(new Vector3(1, 1, 1));
        trans.MoveBy(new Vector2(1, 1));
        // The moves add 3 to x (5 to 8), 4 to y, and 4 to z, since the Vector2 move leaves z
        // alone.
        Assert.Equal(new Vector3(8, 4, 4), trans.position);
    }

    [Fact]
    public void SoundManagerKeepsOneCopyAndFollowsTheFlags()
    {
        SoundManager kept = Find<SoundManager>();
        SoundManager copy = new GameObject("copy").AddComponent<SoundManager>();
        // After one frame the duplicate is gone, and Unity's bool check reports it as false.
        Player.Run(0.02f);
        Assert.False(copy);
        Assert.True(kept);

        GameConstants.SoundEnabled = false;
        // With sound off the click prints nothing, so only stickClip appears.
        kept.ButtonClick();
        GameConstants.SoundEnabled = true;
        kept.Stick_Clip();
        Assert.Equal(new[] { "Sound: stickClip" }, Printed);

        GameConstants.MusicEnabled = false;
        // Music volume follows MusicEnabled after a frame: 0 when off, 1 when on.
        Player.Run(0.02f);
        Assert.Equal(0, kept._music.volume);
        GameConstants.MusicEnabled = true;
        Player.Run(0.02f);
        Assert.Equal(1, kept._music.volume);
    }

    [Fact]
    public void SavedSettingsStartAtTheirDefaultsAndLast()
    {
        // A fresh test sees these defaults, and each setter then reads back its new value.
        Assert.True(GameConstants.SoundEnabled);
        Assert.True(GameConstants.MusicEnabled);
        Assert.Equal(1, GameConstants.UnlockedLevel);
        Assert.Equal(1, GameConstants.LevelSelected);
        Assert.Equal("0,0,0,0,0", GameConstants.HighScore);

        GameConstants.MusicEnabled = false;
        GameConstants.LevelSelected = 7;
        GameConstants.HighScore = "5,4,3,2,1";
        Assert.False(GameConstants.MusicEnabled);
        Assert.Equal(7, GameConstants.LevelSelected);
        Assert.Equal("5,4,3,2,1", GameConstants.HighScore);
    }

    [Fact]
    public void LoggerFormatsWarningsAndErrorsAndLogsFailedAsserts()
    {
        // The placeholders are filled from the arguments, as in string.Format.
        Logger.warn("{0} of {1}", 1, 2);
        Logger.error("level {0}", 3);
        Logger.assert(true, "kept", true);
        // A passing assert prints nothing. A failing one prints its message and then reports the
        // Debug.Break pause.
        Logger.assert(false, "board", true);

        Assert.Equal(new[] { "1 of 2", "level 3", "assert failed! board", "Debug.Break: play pauses" }, Printed);
    }
}
