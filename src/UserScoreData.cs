using System;

/// <summary>
/// One ranking entry; index is the rank, from 1.
/// </summary>
[Serializable]
public class UserScoreData
{
	public string userId;
	public string name;
	public int score;
	public int index;
}
