using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Main scene controller: deals, runs each turn of the player against the computer, and shows the
/// last cards each side captured.
/// </summary>
[Serializable]
public class gameController : MonoBehaviour
{
	[NonSerialized]
	public static GameObject[] maklaArray = new GameObject[0];
	
	[NonSerialized]
	public static bool canPlay;
	
	[NonSerialized]
	public static int lastPlayedCarteValue;
	
	[NonSerialized]
	public static int leftInDeckInt;
	
	[NonSerialized]
	public static int carteMoukoulaLocation;
	
	[NonSerialized]
	public static bool QaaNotEmpty;
	
	/// <summary>
	/// The last capture of each side, by its tag: "Qaa0" the computer, "Qaa1" the player.
	/// </summary>
	private Dictionary<string, GameObject[]> lastMakla = new Dictionary<string, GameObject[]>();

	public virtual void Start()
	{
		// The statics outlive a scene, so each game starts them afresh.
		maklaArray = new GameObject[0];
		lastPlayedCarteValue = 0;
		carteMoukoulaLocation = 0;
		QaaNotEmpty = false;
		prefsController.getPrefs();
		GameObject.Find("Table").GetComponent<tableController>().putThe4CartesOnTable();
		dealHands();
		canPlay = true;
	}

	/// <summary>
	/// Three cards to each hand: the player's face up in its slots, the computer's shown by the
	/// face-down cards.
	/// </summary>
	private void dealHands()
	{
		deckController deck = GameObject.Find("Deck").GetComponent<deckController>();
		deck.getCartes("Hand1", 3);
		deck.getCartes("Hand0", 3);
		GameObject.Find("Player").GetComponent<playerController>().setCartesOnHand();
		GameObject.Find("Server").GetComponent<serverController>().resetCartesOnHand();
		leftInDeckInt = deck.deckLength();
	}

	/// <summary>
	/// One turn: the player's card, then the computer's, then a new deal or the end of the round
	/// once both hands are empty.
	/// </summary>
	public virtual IEnumerator CartePlayed(GameObject carte)
	{
		canPlay = false;
		playCarte(carte, "Qaa1");
		yield return new WaitForSeconds(1);
		serverController server = GameObject.Find("Server").GetComponent<serverController>();
		GameObject serverCarte = server.getBestCarteToPlay();
		// The computer's card shows face up where one of its face-down cards was.
		server.removeOneCardFromHand();
		server.putCardInHand(serverCarte);
		yield return new WaitForSeconds(1);
		playCarte(serverCarte, "Qaa0");
		if (GameObject.FindGameObjectsWithTag("Hand1").Length == 0 && GameObject.FindGameObjectsWithTag("Hand0").Length == 0)
		{
			if (leftInDeckInt > 0)
			{
				dealHands();
			}
			else
			{
				Application.LoadLevel("home");
			}
		}
		canPlay = true;
	}

	/// <summary>
	/// Captures the run of values from the card's own value for the side tagged qaa, or puts the
	/// card on the table when there is nothing to take.
	/// </summary>
	private void playCarte(GameObject carte, string qaa)
	{
		tableController table = GameObject.Find("Table").GetComponent<tableController>();
		if (!table.getMakla(carte))
		{
			table.setOneCarteOnTable(carte);
			return;
		}
		GameObject[] makla = GameObject.FindGameObjectsWithTag("Makla");
		for (int i = 0; i < makla.Length; i++)
		{
			makla[i].tag = qaa;
		}
		lastMakla[qaa] = makla;
		// The table holds no card waiting to be matched any more.
		lastPlayedCarteValue = 0;
		showLastMakla(qaa);
	}

	/// <summary>
	/// Hides every captured card below the table and lays the last capture of the side tagged qaa
	/// on the capture row, for the marker to walk.
	/// </summary>
	public virtual void showLastMakla(string qaa)
	{
		foreach (GameObject carte in GameObject.FindGameObjectsWithTag("Qaa0").Concat(GameObject.FindGameObjectsWithTag("Qaa1")))
		{
			carte.transform.position = new Vector3(carte.transform.position.x, -1f, carte.transform.position.z);
		}
		GameObject[] makla;
		if (!lastMakla.TryGetValue(qaa, out makla))
		{
			animCardMovement.visible = false;
			return;
		}
		for (int i = 0; i < makla.Length; i++)
		{
			makla[i].transform.position = new Vector3(-0.32f + i * 0.075f, 0.12f, 0.48f);
			makla[i].transform.localScale = new Vector3(0.125f, 0.1f, 0.2f);
		}
		maklaArray = makla;
		animCardMovement.visible = true;
	}

	public virtual IEnumerator playAudio(string sound)
	{
		GetComponent<AudioSource>().clip = (Resources.Load(sound) as AudioClip);
		GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(GetComponent<AudioSource>().clip.length);
	}
}
