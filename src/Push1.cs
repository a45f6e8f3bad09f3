/*
 * A serializable data holder of integer values and progress arrays, with no logic.
 */
using System;

[Serializable]
public class Push1
{
	public int gc;
	public int pc;
	public int[] progressLocation;
	public int[] progressLevel;
	public int playerLevel;
	public int xp;
}
