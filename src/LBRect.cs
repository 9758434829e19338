/// <summary>
/// The board's rectangle, given by its left-bottom corner and its height.
/// </summary>
public struct LBRect
{
	public float left;
	public float bottom;
	public float height;

	public LBRect(float left, float bottom, float height)
	{
		this.left = left;
		this.bottom = bottom;
		this.height = height;
	}
}
