/*
 * Static board settings shared by the level loader and the hex-grid position math, all read
 * directly as static fields.
 */
using UnityEngine;



public class BoardConfig
{
	public static float width = 480f;
	public static float height = 800f;
	public static float radius = 27f;

	// Level dimension
	public static int rows = 15;
	public static int cols = 10; 

    /// <summary>
    /// Levels fills only these top rows from the data file, and the remaining rows of the
    /// rows-by-cols grid keep the empty marker '-'.
    /// </summary>
    public static int rowsInData = 10;
    public static int colsInData = 10; 

	// Others
	public static float shootingMinAngle = 15f; 
	public static float shootingMaxAngle = 165f; 

	public static float bubbleSpeed = 20f;


}
