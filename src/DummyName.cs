/*
 * Mutable data holder pairing a name, score, rank and Texture, all set by the constructor and
 * changed through unchecked read-write properties.
 */
using UnityEngine;

public class DummyName
{
	private string name;
	private int score;
	private int rank;
	private Texture texture;

	/// <summary>
	/// Parameter order places the texture before the rank.
	/// </summary>
	public DummyName(string name,int score,Texture texture,int rank)
	{
		this.name=name;
		this.score=score;
		this.texture=texture;
		this.rank=rank;
	}

	public string Name{
		get{ return name;}
		set{ name=value;}
	}

	public int Score{
		get{ return score;}
		set{ score=value;}
	}

	public Texture Texture{
		get{ return texture;}
		set{ texture=value;}
	}

	public int Rank{
		get{ return rank;}
		set{ rank=value;}
	}
}
