/*
 * Holds the objects tagged "Deck" in a static array that each method refreshes from the scene.
 * Deals are made by shuffling that array and retagging cards as table or hand cards.
 */
using UnityEngine;

[System.Serializable]
public class deckController : MonoBehaviour
{
	[System.NonSerializedAttribute]
	public static GameObject[] Deck;

    public virtual void simulateFirstPlay()
    {
        Deck = GameObject.FindGameObjectsWithTag("Deck");
        // Deck[3]..Deck[6] fill table grid slots 0..3, and each slot is marked used and recorded
        // on its card. At least 31 "Deck" objects must exist because index 30 is read below.
        for (int j = 3; j <= 6; j++)
        {
            Deck[j].tag = "Table";
            Deck[j].transform.position = (Vector3)tableController.tableGrid1[j - 3];
            Deck[j].transform.localScale=new Vector3(0.1875f,0.1f,0.3f);
            tableController.usedCarteLocations[j - 3] = true;
            Deck[j].GetComponent<carteController>().carteLocationOnTable = j - 3;
        }
        Deck[8].tag = "Hand0";
        Deck[30].tag = "Hand0";
        Deck[25].tag = "Hand0";

        Deck[0].tag = "Hand1";
        Deck[9].tag = "Hand1";
        Deck[21].tag = "Hand1";
        GameObject.Find("Player").GetComponent<playerController>().setCartesOnHand();
        GameObject.Find("Server").GetComponent<serverController>().resetCartesOnHand();
    }
	public virtual void Dmess()
    {
       GameObject temp = null;
        Deck = GameObject.FindGameObjectsWithTag("Deck");
        for (int i = 0; i <= Deck.Length - 1; i++)
        {
            // Swapping with a random index from i to the end is a Fisher–Yates shuffle, which
            // gives each order an equal chance.
            int y = UnityEngine.Random.Range(i, Deck.Length);
            temp = Deck[i];
            Deck[i] = Deck[y];
            Deck[y] = temp;
        }
	}
    public virtual int deckLength()
    {
        Deck = GameObject.FindGameObjectsWithTag("Deck");
        return Deck.Length;
    }
    
    public virtual void getCartes(string destination, int numb)
    {
		Dmess();
		// Retagged cards drop out of the next "Deck" query, so later deals draw from what remains;
		// a numb above the deck size throws IndexOutOfRangeException.
		for(int i=0; i<numb; i++)
			Deck[i].tag = destination;
    }
}
