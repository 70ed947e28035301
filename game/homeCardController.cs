/*
 * Lets a home-screen card be dragged by touch gestures, keeping the offset between the touch point
 * and the card so the card does not jump under the finger. When a drag ends on one of the four
 * tagged cards, the card returns to where the drag began and the home GUI plays that card's sound.
 */
using UnityEngine;

[System.Serializable]
public class homeCardController:MonoBehaviour {
	Vector3 deltaPosition;
	GameObject focusObj;
	Vector3 oldPosition;
	bool moveEnded;
	
	public homeCardController() {
	}
	
	public void Awake() {
		moveEnded = true;
	}
	
	public void Update() {
	}
	
	public void On_DragStart(Gesture gesture) {
		focusObj = gesture.pickObject;
		if(focusObj == gameObject) {
			Vector3 newPosition = gesture.GetTouchToWordlPoint(10, false);
			// oldPosition is recorded only on the first drag start after an end, so repeated
			// starts keep the original spot.
			if(moveEnded) {
				oldPosition = transform.position;
				moveEnded = false;
			}
			deltaPosition = newPosition - transform.position;
		}
	}

	public void On_Drag(Gesture gesture) {
		transform.position = new Vector3(Mathf.Clamp(transform.position.x, -0.3f, 0.3f), transform.position.y, transform.position.z);
		focusObj = gesture.pickObject;
		if(focusObj == gameObject) {
			Vector3 newPosition = gesture.GetTouchToWordlPoint(10, false);
			transform.position = newPosition - deltaPosition;
		}
	}
	
	public void On_DragEnd(Gesture gesture) {
		moveEnded = true;
		focusObj = gesture.pickObject;
		if(focusObj.tag == "card_clubs_1" || focusObj.tag == "card_cups_1" || focusObj.tag == "card_golds_1" || focusObj.tag == "card_swords_1") {
			focusObj.transform.position = oldPosition;
			GameObject.Find("BackGroundImage").GetComponent<homeGUI>().CartePlayed(focusObj);
		}
		focusObj = null;
	}
	
	public void Main() {
	}
}
