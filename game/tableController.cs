/*
 * Keeps the table layout: tableGrid1 lists ten slot positions and usedCarteLocations marks, index
 * for index, which slots hold a card. putThe4CartesOnTable deals the opening four cards from
 * deckController.Deck, and setOneCarteOnTable places a played card in a slot. getMakla captures
 * matching runs by retagging them "Makla" and freeing their slots. The remaining checks read the
 * cards tagged "Table".
 */
using System;
using UnityEngine;

[Serializable]
public class tableController : MonoBehaviour
{
	[NonSerialized]
	public static UnityScript.Lang.Array tableGrid1 = new UnityScript.Lang.Array(new object[]
	{
		new Vector3(-0.2f, 0.5f, 0.125f),
		new Vector3(0.2f, 0.5f, 0.125f),
		new Vector3(-0.2f, 0.5f, -0.175f),
		new Vector3(0.2f, 0.5f, -0.175f),
		new Vector3(0.3f, 0.6f, 0f),
		new Vector3(-0.1f, 0.6f, -0.225f),
		new Vector3(-0.1f, 0.6f, 0.2f),
		new Vector3(0.1f, 0.4f, 0.2f),
		new Vector3(0.1f, 0.4f, -0.225f),
		new Vector3(-0.3f, 0.4f, 0f)
	});
	
	[NonSerialized]
	public static UnityScript.Lang.Array usedCarteLocations = new UnityScript.Lang.Array();

	public virtual void Awake()
	{
		// Every slot starts free; this runs in Awake so the flags are set before any card is dealt
		// or placed.
		for (int i = 0; i <= tableGrid1.length - 1; i++)
		{
			usedCarteLocations[i] = false;
		}
	}

	public virtual void putThe4CartesOnTable()
	{
		bool isDuplicate = true;
		int[] values = new int[]
		{
			-1,
			-1,
			-1,
			-1
		};
		int carteValue = default(int);
		bool isSuite = false;
		GameObject carte = null;
		GameObject.Find("Deck").GetComponent<deckController>().Dmess();
		int deckIndex = 0;
		for (int i = 0; i < 4; i++)
		{
			deckIndex = 0;
			// Each pick rescans the deck from its start and skips cards whose value is already in
			// values, so the opening cards get distinct values.
			for (;;)
			{
				carte = deckController.Deck[deckIndex];
				isDuplicate = false;
				carteValue = carte.GetComponent<carteController>().carteValue;
				for (int k = 0; k < 4; k++)
				{
					if (values[k] == carteValue)
					{
						isDuplicate = true;
					}
				}
				if (!isDuplicate)
				{
					values[i] = carteValue;
					if (i == 3)
					{
						UnityScript.Lang.Array sorted = new UnityScript.Lang.Array(values);
						sorted.Sort();
						// The run is checked on a sorted copy, so values keeps the dealt cards;
						// only the fourth card is checked, so values 3, 4, 5, 6 are rejected and
						// the search goes on.
						int[] sortedValues = (int[])sorted.ToBuiltin(typeof(int));
						isSuite = true;
						for (int k = 0; k < 3; k++)
						{
							if (sortedValues[k + 1] != sortedValues[k] + 1)
							{
								isSuite = false;
							}
						}
					}
					if (!isSuite)
					{
						break;
					}
				}
				deckIndex++;
			}
			// Card i takes slot i, so the opening cards occupy slots 0 to 3 and their flags are
			// set to match.
			carte.gameObject.layer = LayerMask.NameToLayer("Default");
			carte.tag = "Table";
			usedCarteLocations[i] = true;
			carte.transform.position = (Vector3)tableGrid1[i];
			carte.transform.localScale = new Vector3(0.1875f, 0.1f, 0.3f);
			carte.GetComponent<carteController>().carteLocationOnTable = i;
		}
	}

	public virtual void setOneCarteOnTable(GameObject carte)
	{
		UnityScript.Lang.Array freeLocations = new UnityScript.Lang.Array();
		int freeCount = 0;
		// Collects the free slot indexes in ascending order; with all ten taken, the card is only
		// animated back to the slot it already records.
		for (int i = 0; i <= tableGrid1.length - 1; i++)
		{
			if (!Boo.Lang.Runtime.RuntimeServices.ToBool(usedCarteLocations[i]))
			{
				freeLocations[freeCount] = i;
				freeCount++;
			}
		}
		if (freeLocations.length == 0)
		{
			Boo.Lang.Hash hash = new Boo.Lang.Hash();
			hash.Add("position", tableGrid1[carte.GetComponent<carteController>().carteLocationOnTable]);
			hash.Add("transition", "easeInOutBack");
			hash.Add("time", 0.3f);
			iTween.MoveTo(carte, hash);
		}
		else
		{
			object location = freeLocations[0];
			// A card already on the table gives up its old slot. Any other card takes the last
			// free slot among 0 to 3, or the first free slot above them when none of those is
			// free. With slots 1 and 3 free, it goes to 3.
			if (carte.tag == "Table")
			{
				usedCarteLocations[carte.GetComponent<carteController>().carteLocationOnTable] = false;
			}
			else
			{
				for (int j = 0; j < 4; j++)
				{
					if (!Boo.Lang.Runtime.RuntimeServices.ToBool(usedCarteLocations[j]))
					{
						location = j;
					}
				}
			}
			carte.tag = "Table";
			usedCarteLocations[Boo.Lang.Runtime.RuntimeServices.UnboxInt32(location)] = true;
			carte.transform.localScale = new Vector3(0.1875f, 0.1f, 0.3f);
			Boo.Lang.Hash hash2 = new Boo.Lang.Hash();
			hash2.Add("position", tableGrid1[Boo.Lang.Runtime.RuntimeServices.UnboxInt32(location)]);
			hash2.Add("transition", "easeInOutBack");
			hash2.Add("time", 0.3f);
			iTween.MoveTo(carte, hash2);
			carte.GetComponent<carteController>().carteLocationOnTable = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(location);
			// Recorded so serverController.getMaklaForThisCarte can score a card of the same value
			// at 100.
			gameController.lastPlayedCarteValue = carte.GetComponent<carteController>().carteValue;
		}
	}

	public virtual bool getMakla(GameObject carte)
	{
		int targetValue = default(int);
		GameObject[] array = null;
		bool searching = true;
		bool found = false;
		int offset = 0;
		array = GameObject.FindGameObjectsWithTag("Table");
		// Captures the run upward from the played value: with a 5 played and table 5, 6, 8, the 5
		// and 6 are retagged "Makla" and their slots freed, and the search stops at 7.
		while (searching)
		{
			searching = false;
			targetValue = carte.GetComponent<carteController>().carteValue + offset;
			for (int i = 0; i < array.Length; i++)
			{
				if (array[i].GetComponent<carteController>().carteValue == targetValue)
				{
					if (offset == 0)
					{
						// Only the exact-value card's slot is stored in carteMoukoulaLocation.
						gameController.carteMoukoulaLocation = array[i].GetComponent<carteController>().carteLocationOnTable;
					}
					searching = true;
					found = true;
					array[i].tag = "Makla";
					usedCarteLocations[array[i].GetComponent<carteController>().carteLocationOnTable] = false;
					break;
				}
			}
			offset++;
		}
		// The played card joins the captured cards only when at least one table card was taken;
		// otherwise the result is false and no state changes.
		if (found)
		{
			putPlayedCarteToMakla(carte);
			gameController.QaaNotEmpty = true;
			return true;
		}
		return false;
	}

	public virtual void putPlayedCarteToMakla(GameObject carte)
	{
		carte.tag = "Makla";
		gameController.maklaArray = GameObject.FindGameObjectsWithTag("Makla");
	}

	public virtual bool kaynaMakla(GameObject carte)
	{
		GameObject[] array = null;
		array = GameObject.FindGameObjectsWithTag("Table");
		for (int i = 0; i < array.Length; i++)
		{
			// Only an exact value match counts here, unlike the run search in getMakla.
			if (array[i].GetComponent<carteController>().carteValue == carte.GetComponent<carteController>().carteValue)
			{
				return true;
			}
		}
		return false;
	}

	public virtual bool checkForDoublon()
	{
		GameObject[] array = null;
		array = GameObject.FindGameObjectsWithTag("Table");
		int[] values = new int[]
		{
			-1,
			-1,
			-1,
			-1
		};
		// Needs at least four cards tagged "Table" and reads only the first four returned; after
		// sorting, equal values sit next to each other, so one pass over neighbours finds a pair.
		for (int i = 0; i < 4; i++)
		{
			values[i] = array[i].GetComponent<carteController>().carteValue;
		}
		UnityScript.Lang.Array sorted = new UnityScript.Lang.Array(values);
		sorted.Sort();
		values = (int[])sorted.ToBuiltin(typeof(int));
		int previous = values[0];
		for (int j = 1; j < values.Length; j++)
		{
			if (values[j] == previous)
			{
				return true;
			}
			previous = values[j];
		}
		return false;
	}

	public virtual void Main()
	{
	}
}
