/*
 * Loads bubble layouts from a text asset into char grids. Load runs once, either directly or on
 * the first GetLevel call. It reads blocks of rowsInData lines, each block followed by one
 * separator line, into rows-by-cols grids prefilled with '-'.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One level's layout indexed [row, col]; each cell holds a character from the data file, or '-'
/// when the file does not supply it.
/// </summary>
public class LevelData
{
    public char[,] data;
}

/// <summary>
/// Simple object to hold data about levels
/// </summary>
public class Levels : Singleton<Levels>
{
	public TextAsset data;

	List<LevelData> _levels;

	bool _loaded;

	public int current { get; set; }

	public int Count
	{
		get
		{
			if (_levels == null)
			{
				return 0;
			}

			return _levels.Count;
		}
	}

	void Start()
	{
		DontDestroyOnLoad(this);
	}

	public LevelData GetLevel(int number)
	{
		if (!_loaded)
		{
			Load();
		}

		// number is a zero-based index, and values at or past Count return null.
		if (_levels == null || number >= _levels.Count)
		{
			return null;
		}

		return _levels[number];
	}

	public void Load()
	{
		if (_loaded)
		{
			return;
		}

		_levels = new List<LevelData>();

		// The inspector-assigned asset is used if set, otherwise the "leveldata" resource. With
		// neither, Load returns with an empty list and _loaded still false, so later calls try
		// again.
		if (data == null)
		{
			data = Resources.Load("leveldata", typeof(TextAsset)) as TextAsset;

			if (data == null)
			{
				return;
			}
		}

		using (FastStringReader reader = new FastStringReader(data.text))
		{
			bool endOfData = false;

			while (!endOfData)
			{
				LevelData levelData = new LevelData();

				levelData.data = new char[BoardConfig.rows, BoardConfig.cols];

                for (int i = 0; i < BoardConfig.rows; i++)
                {
                    for (int j = 0; j < BoardConfig.cols; j++)
                    {
                        levelData.data[i, j] = '-';
                    }
                }


                for (int i = 0; i < BoardConfig.rowsInData; i++)
                {
                    string line = reader.ReadLine();

                    if (line == null)
                    {
                        endOfData = true;
                        break;
                    }

                    // Spaces are removed before copying, so "1 2 3" fills columns 0 to 2. A row
                    // longer than cols after this throws.
                    line = line.Trim().Replace (" ", System.String.Empty);
                    

                    for (int j = 0; j < line.Length; j++)
                    {
                        levelData.data[i, j] = line[j];
                    }
                }


                // A block cut short by the end of the text is dropped. A full block with no
                // separator after it is kept, and loading stops.
                if (!endOfData)
                {
                    _levels.Add(levelData);

                    string lineToSkip = reader.ReadLine();

                    if (lineToSkip == null)
                    {
                        endOfData = true;
                    }
                } 
			}
		}

		_loaded = true;
	}
}
