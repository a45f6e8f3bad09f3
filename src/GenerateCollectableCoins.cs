/*
 * Spawns collectable pickups (XP, gold, menu coin or in-game coin) at a start position and
 * configures their MoveCollectable component with a target position and optional achievement or
 * mission identifiers. Each public entry method sets the shared isMenuHUD flag through the static
 * instance and starts one IntializeObjs coroutine with a fixed combination of flags. The coroutine
 * picks the prefab by precedence: XP first, then gold, then in-game coin, otherwise menu coin.
 * Entry methods read instance, so Start must already have run on some object.
 */
using UnityEngine;
using System.Collections;

public class GenerateCollectableCoins : MonoBehaviour {
	public Transform parentObj;
	public GameObject coinObj;
	public GameObject coinObjInGame;
	public GameObject goldObj;
	public GameObject xpObj;
	public GameObject coinObjFortuneWheel;
	public GameObject goldObjFortuneWheel;
	public Animator inGameHUDCoinAnimator;
	public Animator inMenuHUDCoinAnimator;
	public Animator inMenuHUDGoldAnimator;
	public Animator inMenuHUDXPAnimator;
	/// <summary>
	/// Set by the first object whose Start runs; later objects leave it unchanged, so entry methods
	/// write isMenuHUD on that first object, not on this.
	/// </summary>
	public static GenerateCollectableCoins instance;
	public bool isMenuHUD;

	void Start ()
	{
		if(instance == null)
		{
			instance = this;
		}
		isMenuHUD = false;
	}

	public void GenerateCoinsForAchievement(int size, Vector3 startPos, Vector3 targetPos, int id)
	{
		instance.isMenuHUD = true;
		StartCoroutine(IntializeObjs(size, startPos, targetPos, false, false, false, true, id, false, -1, -1));
	}

	public void GenerateXPForAchievement(int size, Vector3 startPos, Vector3 targetPos, int id)
	{
		instance.isMenuHUD = true;
		StartCoroutine(IntializeObjs(size, startPos, targetPos, false, true, false, true, id, false, -1, -1));
	}

	public void GenerateCoinsForMission(int size, Vector3 startPos, Vector3 targetPos, int missionSetId, int missionid)
	{
		instance.isMenuHUD = true;
		StartCoroutine(IntializeObjs(size, startPos, targetPos, false, false, false, false, -1, true, missionSetId, missionid));
	}

	public void GenerateXPForMission(int size, Vector3 startPos, Vector3 targetPos, int missionSetId, int missionid)
	{
		instance.isMenuHUD = true;
		StartCoroutine(IntializeObjs(size, startPos, targetPos, false, true, false, false, -1, true, missionSetId, missionid));
	}

	public void GenerateCoins(int size, Vector3 startPos, Vector3 targetPos)
	{
		instance.isMenuHUD = true;
		StartCoroutine(IntializeObjs(size, startPos, targetPos, false, false, false, false, -1, false, -1, -1));
	}

	public void GenerateCoinsInGame(int size, Vector3 startPos, Vector3 targetPos)
	{
		instance.isMenuHUD = false;
		StartCoroutine(IntializeObjs(size, startPos, targetPos, false, false, true, false, -1, false, -1, -1));
	}

	public void GenerateXP(int size, Vector3 startPos, Vector3 targetPos)
	{
		instance.isMenuHUD = true;
		StartCoroutine(IntializeObjs(size, startPos, targetPos, false, true, false, false, -1, false, -1, -1));
	}

	public void GenerateGolds(int size, Vector3 startPos, Vector3 targetPos)
	{
		instance.isMenuHUD = true;
		StartCoroutine(IntializeObjs(size, startPos, targetPos, true, false, false, false, -1, false, -1, -1));
	}

	IEnumerator IntializeObjs(int size, Vector3 startPos, Vector3 targetPos, bool isGold, bool isXP, bool isInGameCoin, bool isAchievement, int id, bool isMission, int setID, int missionId)
	{
		// Caps size at 1, so a call spawns at most one object; size 5 yields one, while zero or
		// negative skips the loop and spawns nothing.
		if(size > 1)
		{
			size = 1;
		}
		for(int i = 0; i < size; i++)
		{
			GameObject obj;
			// Only XP and menu coins set this, so gold and in-game coins never receive achievement
			// or mission ids.
			bool carriesReward = false;
			if(isXP)
			{
				obj = Instantiate<GameObject>(xpObj, startPos, Quaternion.identity);
				carriesReward = true;
			}
			else if(isGold)
			{
				obj = Instantiate<GameObject>(goldObj, startPos, Quaternion.identity);
			}
			else if(isInGameCoin)
			{
				obj = Instantiate<GameObject>(coinObjInGame, startPos, Quaternion.identity);
				// Only in-game coins are placed under parentObj.
				obj.transform.SetParent(parentObj);
			}
			else
			{
				obj = Instantiate<GameObject>(coinObj, startPos, Quaternion.identity);
				carriesReward = true;
			}

			// Every prefab used above must carry MoveCollectable, since its fields are set without
			// a check.
			MoveCollectable collectable = obj.GetComponent<MoveCollectable>();
			if(carriesReward)
			{
				// Callers pass -1 to mean no id, hence the greater-than-minus-one tests.
				if(isAchievement && id > -1)
				{
					collectable.achievementId = id;
				}
				if(isMission && setID > -1 && missionId > -1)
				{
					collectable.missionSetID = setID;
					collectable.missionID = missionId;
				}
			}
			if(isXP)
			{
				collectable.isXP = true;
			}
			collectable.targetPos = targetPos;
			// With size capped at 1, the single object is marked both first and last.
			if(i == 0)
			{
				collectable.isFirstCoinAdded = true;
			}
			if(i == size - 1)
			{
				collectable.isLastCoinAdded = true;
			}
			// Spawns at most one object per frame.
			yield return new WaitForEndOfFrame();
		}
	}
}
