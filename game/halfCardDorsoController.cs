/*
 * Holds a card value and a hand position that defaults to height 0.3; its Unity callbacks are
 * empty.
 */
using UnityEngine;

[System.Serializable]
public class halfCardDorsoController:MonoBehaviour {
	public Vector3 carteLocationOnHand;
	public int carteValue;
			
	public halfCardDorsoController() {
		carteLocationOnHand = new Vector3(0, 0.3f, 0);
	}

	public void Awake() {
	}
	
	public void Update() {
	}
	
	public void Main() {
	}
}
