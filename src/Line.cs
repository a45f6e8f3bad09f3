/*
 * Keeps a strip of Tile components and advances it by one slot per roll. SetCombo stores a name
 * code; a non-linear RollCells first sorts tiles by name (ascending for idx 0, descending for idx
 * 2) and swaps a tile matching that code into slot 3. Every roll then rotates the array left by
 * one and tweens each tile to its new slot.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class Line : MonoBehaviour
{
	public int idx;
	public Tile[] items;

	string rewardSet = "NoCombo";
	List<int> possiblePositionNumbers = new List<int>{0, 1, 2, 3, 4, 5};

	public void RollCells(bool isLinear)
	{
		if(isLinear==false)
		{
			
			// Sort Cells
			if(idx == 0)
			{
				Array.Sort(items, delegate(Tile user1, Tile user2) {
				return user1.name.CompareTo(user2.name);
				});
			}
			else if(idx == 2)
			{
				Array.Sort(items, delegate(Tile user1, Tile user2) {
				return user2.name.CompareTo(user1.name);
				});
			}

			if(rewardSet != "NoCombo")
			{
				int newIndex = 0;
				for (int i = 0; i < items.Length ; i++)
				{
					// Keeps the last match, so the highest-indexed tile containing the code wins.
					if(items [i].name.Contains (rewardSet))
					{
						newIndex = i;
					}
				}

				Tile tempTile = new Tile();

				for (int j = 0; j < items.Length; j++)
				{
					// Acts as one swap of slot 3 with the matched tile, so at least four tiles are
					// needed.
					if(j == 3)
					{
						tempTile = items[j];
						items[j] = items[newIndex];
						items[newIndex] = tempTile;
					}
				}
			}
		}

		// Move last one to first
		List<Tile> list = new List<Tile>();
		var index = 0;
		var idxToMove = items.Length;
		for(var i = 1; i < items.Length; i ++)
		{
			list.Add(items[i]);
			items[i].idx = index ++;
		}
		for(var i = 0; i < 1; i ++)
		{
			list.Add(items[i]);
			items[i].idx = index ++;
			// The old first tile is placed one slot past the end, so it tweens in from beyond the
			// last slot.
			items[i].MoveTo(idxToMove ++);
		}
		// With six tiles, the tile swapped into slot 3 ends at slot 2.
		items = list.ToArray();
		for(var i = 0; i < items.Length; i ++) items[i].TweenMoveTo(i, isLinear);
	}

	public void SetCombo(ComboType combo)
	{
		switch(combo)
		{
		case ComboType.NoCombo:
			rewardSet = "NoCombo";
			break;
		case ComboType.SingleCoinChain:
			rewardSet = "1C";
			break;
		case ComboType.DoubleCoinChain:
			rewardSet = "2C";
			break;
		case ComboType.TripleCoinChain:
			rewardSet = "3C";
			break;
		case ComboType.SingleGemChain:
			rewardSet = "1G";
			break;
		case ComboType.DoubleGemChain:
			rewardSet = "2G";
			break;
		case ComboType.TripleGemChain:
			rewardSet = "3G";
			break;
		}
	}
}
