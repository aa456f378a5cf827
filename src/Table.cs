using System;

/// <summary>
/// A board size: x columns by y rows. Its text, e.g. "5x5", names the game on the scores page and
/// keys its scores.
/// </summary>
[Serializable]
public class Table
{
	public int x;
	public int y;

	public Table(int x, int y)
	{
		this.x = x;
		this.y = y;
	}

	public override string ToString()
	{
		return x + "x" + y;
	}
}
