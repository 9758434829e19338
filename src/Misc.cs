/*
 * Hex-grid math for the bubble board: rows sit sqrt(3) * radius apart, and odd rows are shifted
 * right by one radius. Points inside bounds convert to row/column cells and back, and
 * GetNeighbours lists the six adjacent cells.
 */
using UnityEngine;

public static class Misc {

	public static Index PositionToIndex(LBRect bounds, Vector3 position )
	{
		float i = position.x - bounds.left;
		float j = position.y - bounds.bottom;

		// Adding half a row spacing rounds to the nearest row centre: row 0's centre, height -
		// radius above bounds.bottom, gives 0.5, which floors to 0.
		int row = Mathf.FloorToInt ((bounds.height - BoardConfig.radius - j + Mathf.Sqrt(3.0f) / 2 * BoardConfig.radius) / (Mathf.Sqrt(3.0f) * BoardConfig.radius));
		int col;

		if (row % 2 == 0) {
			if (i < 0) { 
				i = 0;
			}
			col = Mathf.FloorToInt (i / (2.0f * BoardConfig.radius));
		} else {
			if (i < BoardConfig.radius ) {
				i = BoardConfig.radius; 
			}

			col = Mathf.FloorToInt ((i - BoardConfig.radius) / (2.0f * BoardConfig.radius));
		
			// On odd rows the column is clamped to at most cols - 2.
			if (col >= BoardConfig.cols - 1) {
				col = BoardConfig.cols - 2;
			}
		}
		
		return new Index (row, col);
	}
	
	public static Vector3 IndexToPosition (LBRect bounds, Index idx, float z = -1.0f)
	{
		float x;

		if (idx.row % 2 == 0) {
			x = BoardConfig.radius + 2.0f * BoardConfig.radius * idx.col;
		} else {
			x = 2.0f * BoardConfig.radius + 2.0f * BoardConfig.radius * idx.col;
		}

		// With radius 27, row 1, col 0 sits at x = 54 and y = height - 27 - 27 * sqrt(3), about
		// height - 73.8.
		float y = bounds.height - BoardConfig.radius - Mathf.Sqrt (3.0f) * BoardConfig.radius * idx.row;
		
		return new Vector3 (x + bounds.left, y + bounds.bottom, z);
	}

	public static Index[] GetNeighbours (Index current)
	{
		int row = current.row;
		int col = current.col;
		
		// Returned cells may be off the grid, with negative or too-large indices, so callers must
		// discard those.
		if (row % 2 == 0) {
			return new Index[] {
				new Index (row - 1, col - 1), 
				new Index (row - 1, col), 
				new Index (row, col - 1), 
				new Index (row, col + 1), 
				new Index (row + 1, col - 1), 
				new Index (row + 1, col)
			};
		}
		
		return new Index[] {
			new Index (row - 1, col), 
			new Index (row - 1, col + 1), 
			new Index (row, col - 1), 
			new Index (row, col + 1), 
			new Index (row + 1, col), 
			new Index (row + 1, col + 1)
		};
	}

}
