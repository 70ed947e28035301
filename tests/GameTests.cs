/*
 * Tests that play the main scene through text commands and check card state by tag: Table, Hand1
 * and Hand0 for the two hands, Hand0Dorso for the computer's face-down cards, Deck for the pool,
 * and Qaa0 and Qaa1 for the computer's and the player's captures. Forty cards start as 4 on the
 * table, 3 in each hand and 30 in the deck. Play's helpers are imported statically; its Run takes
 * one or more commands, and the outputs of Run and Turn are searched for printed lines such as
 * "sound click" and "scene home".
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

public class GameTests
{
	static int Value(GameObject carte) { return carte.GetComponent<carteController>().carteValue; }
	static string Names(string tag) { return string.Join(" ", Tagged(tag).Select(c => c.name)); }
	/// <summary>
	/// Builds a "touch" command over the object's world x and z.
	/// </summary>
	static string Over(GameObject o) { return FormattableString.Invariant($"touch {o.transform.position.x} {o.transform.position.z}"); }

	static void AssertTableDealt()
	{
		// Four distinct values that are not a run: sorted 4, 5, 6, 7 fails because 4 + 3 equals 7.
		int[] values = Tagged("Table").Select(Value).OrderBy(v => v).ToArray();
		Assert.Equal(4, values.Distinct().Count());
		Assert.NotEqual(values[0] + 3, values[3]);
	}

	/// <summary>Plays turns until a side has captured; the side that captured last.</summary>
	static string PlayUntilCapture()
	{
		Run("load main");
		while (Tagged("Qaa0").Length + Tagged("Qaa1").Length == 0)
			Turn();
		// maklaArray holds the last capture shown, so its first card's tag names the side that
		// made it.
		return gameController.maklaArray[0].tag;
	}

	[Fact]
	public void StartDealsFourTableCardsAndThreeToEachHand()
	{
		Run("load main");
		// 4 + 3 + 3 + 30 = 40 cards; Hand0Dorso counts the three face-down cards standing for the
		// computer's hand.
		Assert.Equal((4, 3, 3, 3, 30, 30), (Tagged("Table").Length, Tagged("Hand1").Length, Tagged("Hand0").Length, Tagged("Hand0Dorso").Length, Tagged("Deck").Length, gameController.leftInDeckInt));
		AssertTableDealt();
		// The player's hand row lies at z -0.6 and the face-down row at z 0.67.
		Assert.All(Tagged("Hand1"), c => Near(-0.6f, c.transform.position.z));
		Assert.All(Tagged("Hand0Dorso"), c => Near(0.67f, c.transform.position.z));
		Assert.True(gameController.canPlay);
	}

	[Fact]
	public void DealNeverShowsFourConsecutiveOrTwoEqualValues()
	{
		Run("load main");
		tableController table = GameObject.Find("Table").GetComponent<tableController>();
		// Deals are random, so many redeals are checked; retagging the table cards to Deck returns
		// them to the pool first.
		for (int i = 0; i < 5000; i++)
		{
			foreach (GameObject carte in Tagged("Table"))
				carte.tag = "Deck";
			table.putThe4CartesOnTable();
			AssertTableDealt();
		}
	}

	[Fact]
	public void DroppedHandCardPlaysOneTurnOfEachSide()
	{
		Run("load main");
		GameObject carte = Tagged("Hand1")[0];
		Run("drag " + carte.name + " 0 0");
		// StartCoroutine runs CartePlayed to its first wait at once, so play is locked before any
		// frame.
		Assert.False(gameController.canPlay);
		// Covers CartePlayed's two one-second waits.
		Run("wait 2.5");
		Assert.Contains(carte.tag, new[] { "Table", "Qaa1", "Qaa0" });
		// The two played cards join the first four table cards wherever they went: 4 + 2 = 6.
		Assert.Equal((2, 2, 2, 1, 6), (Tagged("Hand1").Length, Tagged("Hand0").Length, Tagged("Hand0Dorso").Length, Tagged("DorsoInUse").Length, Tagged("Table").Length + Tagged("Qaa0").Length + Tagged("Qaa1").Length));
		Assert.True(gameController.canPlay);
	}

	[Fact]
	public void DragsThatPlayNothingPutTheCardBack()
	{
		Run("load main");
		GameObject[] hand = Tagged("Hand1");
		// A drop at z -0.7 stays by the hand, so the card goes back to its row and no turn starts.
		Run("drag " + hand[0].name + " 0 -0.7");
		Near(-0.6f, hand[0].transform.position.z);
		Assert.True(gameController.canPlay);
		// The second drop comes while the first turn is still waiting, so that card stays in the
		// hand.
		Run("drag " + hand[1].name + " 0 0", "drag " + hand[2].name + " 0 0");
		Assert.Equal("Hand1", hand[2].tag);
		Near(-0.6f, hand[2].transform.position.z);
		Run("wait 2.5");
		Assert.Equal(2, Tagged("Hand1").Length);

		carteController onTable = Tagged("Table")[0].GetComponent<carteController>();
		int slot = onTable.carteLocationOnTable;
		// A table card dropped elsewhere takes another tableGrid1 slot and frees its old one.
		Run("drag " + onTable.name + " 0.25 0.25");
		Assert.NotEqual(slot, onTable.carteLocationOnTable);
		Assert.Equal((Vector3)tableController.tableGrid1[onTable.carteLocationOnTable], onTable.transform.position);
		Assert.False((bool)tableController.usedCarteLocations[slot]);

		PlayUntilCapture();
		GameObject captured = gameController.maklaArray[0];
		// A short drop that reaches every card carrying the handler moves only the dropped card.
		GameObject dropped = Tagged("Hand1")[0];
		dropped.transform.position = new Vector3(0.1f, 0.7f, -0.7f);
		foreach (GameObject o in GameObject.All())
			o.SendMessage("On_DragEnd", new Gesture { pickObject = dropped });
		Near(-0.6f, dropped.transform.position.z);
		// -0.32 is the first place on the capture row, which the broadcast drop must leave alone.
		Near(-0.32f, captured.transform.position.x);
		Run("drag " + captured.name + " 0.1 -0.2");
		// x follows the drop while the card keeps the capture row's height of 0.12; compared as
		// text to three decimals.
		Assert.Equal(new Vector3(0.1f, 0.12f, 0.46f).ToString(), captured.transform.position.ToString());
	}

	[Fact]
	public void RawTouchesPlayReturnFaceDownCardsAndOpenTheLastCapture()
	{
		Run("load main");
		GameObject dorso = Tagged("Hand0Dorso")[0];
		Vector3 rest = dorso.transform.position;
		// A move of 100 and -200 pixels over a face-down card lifts it to y 0.4; release puts it
		// back.
		Run(Over(dorso), "move 100 -200");
		Near(0.4f, dorso.transform.position.y);
		Run("release");
		Assert.Equal(rest, dorso.transform.position);

		GameObject carte = Tagged("Hand1")[0];
		// A 20-pixel move, 0.04 in world z, leaves the card in the hand; 200 pixels, 0.4, plays
		// it.
		Run(Over(carte), "move 0 20", "release");
		Near(-0.6f, carte.transform.position.z);
		Assert.True(gameController.canPlay);
		Run(Over(carte), "move 0 200", "release");
		Assert.False(gameController.canPlay);

		// "Qaa0" becomes "0", the digit shared with the ScoreArea and 3dTextScore names.
		string side = PlayUntilCapture().Substring(3);
		GameObject label = Tagged("3dTextScore" + side)[0];
		Vector3 labelRest = label.transform.position;
		// Shows the other side's capture first, so touching the label must switch the row to this
		// side.
		Run("tap ScoreArea" + (side == "0" ? "1" : "0"));
		Assert.Contains("sound click", Run(Over(label), "move 40 40", "release"));
		Assert.Equal(labelRest, label.transform.position);
		Assert.All(gameController.maklaArray, c => Assert.Equal("Qaa" + side, c.tag));
		Near(0.12f, gameController.maklaArray[0].transform.position.y);
	}

	[Fact]
	public void TapOnAScoreAreaLaysThatSidesLastCaptureOnTheRow()
	{
		PlayUntilCapture();
		// A tap on no object reaches the handlers with nothing picked.
		GameObject.Find("ScoreArea0").SendMessage("On_SimpleTap", new Gesture());
		foreach (string qaa in new[] { "Qaa0", "Qaa1" })
		{
			// ScoreArea0 opens Qaa0's capture and ScoreArea1 Qaa1's; the wait runs frames after
			// the tap.
			Assert.Contains("sound click", Run("tap ScoreArea" + qaa.Substring(3), "wait 1"));
			GameObject[] shown = Tagged("Qaa0").Concat(Tagged("Qaa1")).Where(c => c.transform.position.y > 0).ToArray();
			// A side with no capture shows no card, and the marker stays below the table at y -1.
			if (Tagged(qaa).Length == 0)
			{
				Assert.Empty(shown);
				Near(-1, At("animCard").y);
				continue;
			}
			Assert.Equal(shown, gameController.maklaArray);
			// A capture holds the played card and at least one taken card.
			Assert.True(shown.Length >= 2);
			for (int i = 0; i < shown.Length; i++)
			{
				Assert.Equal(qaa, shown[i].tag);
				// Compared as text because -0.32 + i * 0.075 carries float rounding.
				Assert.Equal(new Vector3(-0.32f + i * 0.075f, 0.12f, 0.48f).ToString(), shown[i].transform.position.ToString());
				Assert.Equal(new Vector3(0.125f, 0.1f, 0.2f), shown[i].transform.localScale);
			}
			// The marker stands at y 0.2 over one of the shown cards.
			Near(0.2f, At("animCard").y);
			Assert.Contains(At("animCard").x, shown.Select(c => c.transform.position.x));
		}
	}

	[Fact]
	public void EmptyHandsAreDealtAgainUntilTheDeckEndsTheRound()
	{
		Run("load main");
		// Each turn plays one card per side, so the 36 cards left after the table's four last 18
		// turns; each redeal every third turn takes six from the deck (turn 9 leaves 30 - 18 =
		// 12), and the last turn loads home.
		for (int turn = 1; turn <= 18; turn++)
		{
			string output = Turn();
			Assert.Equal(turn == 18, output.Contains("scene home"));
			if (turn % 3 == 0 && turn < 18)
				Assert.Equal((3, 3, 3, 30 - turn * 2), (Tagged("Hand1").Length, Tagged("Hand0").Length, Tagged("Hand0Dorso").Length, gameController.leftInDeckInt));
		}
	}

	[Fact]
	public void FirstPlayDoublonAndMaklaChecksWorkOnTheMainScene()
	{
		Run("load main");
		Transform deck = GameObject.Find("Deck").transform;
		// Every card goes back to the Deck tag before the fixed deal.
		for (int i = 0; i < deck.childCount; i++)
			deck.GetChild(i).gameObject.tag = "Deck";
		GameObject.Find("Deck").GetComponent<deckController>().simulateFirstPlay();
		// The fixed deal lays the run 4 to 7 that random deals never show.
		Assert.Equal("card_clubs_4 card_clubs_5 card_clubs_6 card_clubs_7", Names("Table"));
		Assert.Equal((Vector3)tableController.tableGrid1[3], At("card_clubs_7"));
		Assert.Equal("card_clubs_1 card_clubs_10 card_golds_2", Names("Hand1"));
		Assert.Equal("card_clubs_9 card_golds_6 card_swords_1", Names("Hand0"));
		Assert.Equal(3, Tagged("Hand0Dorso").Length);

		tableController table = GameObject.Find("Table").GetComponent<tableController>();
		// A 5 matches the table's 5; no 8 is on the table.
		Assert.True(table.kaynaMakla(GameObject.Find("card_cups_5")));
		Assert.False(table.kaynaMakla(GameObject.Find("card_cups_8")));
		// 4, 5, 6, 7 hold no equal pair; neither do 1, 2, 3, 4 until a second 2 arrives.
		Assert.False(table.checkForDoublon());
		foreach (GameObject carte in Tagged("Table"))
			carte.tag = "Deck";
		foreach (string name in new[] { "card_clubs_1", "card_clubs_2", "card_clubs_3", "card_cups_4" })
			table.setOneCarteOnTable(GameObject.Find(name));
		Assert.False(table.checkForDoublon());
		table.setOneCarteOnTable(GameObject.Find("card_cups_2"));
		Assert.True(table.checkForDoublon());
	}
}
