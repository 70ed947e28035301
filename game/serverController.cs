/*
 * Chooses and moves the computer opponent's cards. getBestCarteToPlay scores each card tagged
 * "Hand0" with three helpers that read the table, the deck and the other hand by tag, then picks
 * by capture size, rarity or level. The face-down children of "CardDorso" show that hand on
 * screen. removeOneCardFromHand hides one and remembers its slot, and putCardInHand must follow it
 * to place the played card there.
 */
using System;
using UnityEngine;

[Serializable]
public class serverController : MonoBehaviour
{
	private UnityScript.Lang.Array hand0Grid = new UnityScript.Lang.Array(new object[]
	{
		new Vector3(-0.18f, 0.7f, 0.67f),
		new Vector3(-0.02f, 0.7f, 0.67f),
		new Vector3(0.145f, 0.7f, 0.67f)
	});
	
	private Vector3 cardRemovedLocationOnHand;

	public virtual void Start()
	{
	}

	public virtual int getMaklaForThisCarte(GameObject carte)
	{
		// A card matching the last played value scores 100, above any run count the loop below can
		// reach, so the comparison in getBestCarteToPlay ranks it first.
		if (gameController.lastPlayedCarteValue == carte.GetComponent<carteController>().carteValue)
		{
			return 100;
		}
		int targetValue = default(int);
		int maklaCount = 0;
		bool searching = true;
		int offset = 0;
		GameObject[] array = null;
		array = GameObject.FindGameObjectsWithTag("Table");
		// Counts the run of consecutive values on the table from the card's own value without
		// retagging anything: with card 3 and table 3, 4, 6 it finds 3 and 4, misses 5 and returns
		// 2.
		while (searching)
		{
			searching = false;
			targetValue = carte.GetComponent<carteController>().carteValue + offset;
			offset++;
			for (int i = 0; i < array.Length; i++)
			{
				if (array[i].GetComponent<carteController>().carteValue == targetValue)
				{
					maklaCount++;
					searching = true;
					break;
				}
			}
		}
		return maklaCount;
	}

	public virtual int getCarteLeftOfThisCarte(GameObject carte)
	{
		int carteValue = default(int);
		int count = 0;
		GameObject[] array = null;
		array = GameObject.FindGameObjectsWithTag("Deck");
		for (int i = 0; i < array.Length; i++)
		{
			carteValue = carte.GetComponent<carteController>().carteValue;
			if (array[i].GetComponent<carteController>().carteValue == carteValue)
			{
				count++;
			}
		}
		return count;
	}

	public virtual bool getPossibleBwahedForThisCarte(GameObject carte)
	{
		int carteValue;
		bool result = default(bool);
		GameObject[] array = null;
		array = GameObject.FindGameObjectsWithTag("Hand1");
		carteValue = carte.GetComponent<carteController>().carteValue;
		// result ends true only when a same-value card is tagged "Hand1"; it stays false for an
		// empty hand.
		for (int i = 0; i < array.Length; i++)
		{
			if (array[i].GetComponent<carteController>().carteValue == carteValue)
			{
				result = true;
				break;
			}
			result = false;
		}
		return result;
	}

	public virtual GameObject getBestCarteToPlay()
	{
		int makla = default(int);
		int bestMakla = 0;
		int bestIndex = 0;
		int leftCount = 0;
		int minLeft = 5;
		int rarestIndex = 0;
		int noBwahedIndex = -1;
		GameObject[] array = null;
		array = GameObject.FindGameObjectsWithTag("Hand0");
		for (int i = 0; i < array.Length; i++)
		{
			makla = getMaklaForThisCarte(array[i]);
			// With the deck empty, a card of value 1 that does not match the last played value is
			// returned at once, ahead of any score.
			if (gameController.leftInDeckInt == 0 && array[i].GetComponent<carteController>().carteValue == 1 && makla < 100)
			{
				bestMakla = makla;
				bestIndex = i;
				return array[bestIndex];
			}
			if (makla > bestMakla)
			{
				bestMakla = makla;
				bestIndex = i;
			}
			leftCount = getCarteLeftOfThisCarte(array[i]);
			// minLeft starts at 5, so the first card with fewer than five copies in "Deck" becomes
			// the rarest; ties keep the earlier card, while noBwahedIndex keeps the last card with
			// no match in "Hand1".
			if (leftCount < minLeft)
			{
				minLeft = leftCount;
				rarestIndex = i;
			}
			if (!getPossibleBwahedForThisCarte(array[i]))
			{
				noBwahedIndex = i;
			}
		}
		// With no capture, the highest value wins, the >= giving the later card on ties; in the
		// pro version level index 1 plays the rarest card and level index 2 the card with no match
		// in "Hand1", when there is one.
		if (bestMakla == 0)
		{
			int highestValue = 0;
			for (int i = 0; i < array.Length; i++)
			{
				if (array[i].GetComponent<carteController>().carteValue >= highestValue)
				{
					highestValue = array[i].GetComponent<carteController>().carteValue;
					bestIndex = i;
				}
			}
			if (prefsController.rondaVersion == "pro")
			{
				if (prefsController.niveau == 1)
				{
					bestIndex = rarestIndex;
				}
				if (prefsController.niveau == 2 && noBwahedIndex > -1)
				{
					bestIndex = noBwahedIndex;
				}
			}
		}
		return array[bestIndex];
	}

	public virtual void resetCartesOnHand()
	{
		Transform cardDorso = GameObject.Find("CardDorso").transform;
		for (int i = 0; i < cardDorso.childCount; i++)
		{
			cardDorso.GetChild(i).gameObject.tag = "Hand0Dorso";
			cardDorso.GetChild(i).gameObject.GetComponent<halfCardDorsoController>().carteLocationOnHand = (Vector3)hand0Grid[i];
			GameObject carte = cardDorso.GetChild(i).gameObject;
			Boo.Lang.Hash hash = new Boo.Lang.Hash();
			hash.Add("position", hand0Grid[i]);
			hash.Add("transition", "easeInOutBack");
			hash.Add("time", 0.5f);
			iTween.MoveTo(carte, hash);
		}
	}

	public virtual void removeOneCardFromHand()
	{
		GameObject[] array = GameObject.FindGameObjectsWithTag("Hand0Dorso");
		if (array.Length > 0)
		{
			int index = UnityEngine.Random.Range(0, array.Length);
			array[index].transform.position = new Vector3(0.33f, -1f, 0.65f);
			array[index].tag = "DorsoInUse";
			cardRemovedLocationOnHand = array[index].GetComponent<halfCardDorsoController>().carteLocationOnHand;
		}
	}

	public virtual void putCardInHand(GameObject carte)
	{
		carte.transform.position = cardRemovedLocationOnHand;
	}

	public virtual void Main()
	{
	}
}
