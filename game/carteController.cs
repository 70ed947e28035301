/*
 * Per-card handlers for touch gestures. A drag keeps the card under the finger at a fixed offset.
 * On release the card is clamped and sorted by its tag: it is registered on the table, handed to
 * gameController as a played card, or set back into a resting pose. A tap on a score area plays a
 * click and asks gameController to show the matching pile. Each handler first checks that the
 * gesture's picked object is this card's own GameObject.
 */
using UnityEngine;

[System.Serializable]
public class carteController : MonoBehaviour
{
//-----VARIABLES-------------VARIABLES---------------VARIABLES-----
    public int carteValue; 
    /// <summary>
    /// Table slot index, set to -1 in Awake until a slot is assigned.
    /// </summary>
    public int carteLocationOnTable;
    //VARIABLES FOR MOVING
	private Vector3 deltaPosition;
	private GameObject focusObj;
	private Vector3 oldPosition;
	private bool moveEnded;
	
	
//-----UNITY-FUNCTIONS-------UNITY-FUNCTIONS-----UNITY-FUNCTIONS-----
	
	public virtual void Awake()
    {
        carteLocationOnTable = -1;
		moveEnded=true;
    }
	
	public virtual void Update()
    {      
	}
	
	//-----TOUCH-FUNCTIONS--------TOUCH-FUNCTIONS--------TOUCH-FUNCTIONS-----
		
	public virtual void On_DragStart(Gesture gesture)
	{
            focusObj = gesture.pickObject;
            if (focusObj == gameObject)
            {
                // Objects under a parent named "3dText" are never dragged; the same guard repeats
                // in On_Drag and On_DragEnd.
                if (focusObj.transform.parent.name == "3dText")
                    return;

                Vector3 pos = gesture.GetTouchToWordlPoint(10);
                if (moveEnded)
                {
                    oldPosition = pos;
                    moveEnded = false;
                }
                // The offset between the touch point, projected 10 units into the world, and the
                // card is what On_Drag subtracts, so the card does not jump its centre onto the
                // finger.
                deltaPosition = pos - transform.position;
            }
	}
	
	public virtual void On_Drag(Gesture gesture)
	{
            focusObj = gesture.pickObject;
            if (focusObj == gameObject)
            {
                if(focusObj.transform.parent.name=="3dText")
                    return;
                Vector3 screen = gesture.GetTouchToWordlPoint(10); 
			    transform.position = screen - deltaPosition;
            }
	}
	
	public virtual void On_DragEnd(Gesture gesture)
	{
		focusObj= gesture.pickObject;
        if (focusObj != gameObject)
            return;
        if(focusObj.transform.parent.name=="3dText")
            return;
		Vector3 position = transform.position;
		// Only the dropped card's own handler goes on: its x is clamped to -0.3..0.3.
		position.x = Mathf.Clamp(position.x, -0.3f, 0.3f);
		transform.position=position;
        if (focusObj.tag == "Table" || focusObj.tag == "Hand1")
        {
            Vector3 focusPosition = focusObj.transform.position;
            focusPosition.x = Mathf.Clamp(focusPosition.x, -0.3f, 0.3f);
            focusObj.transform.position = focusPosition;
            if (focusObj.tag == "Table")
            {
                focusPosition = focusObj.transform.position;
                focusPosition.z = Mathf.Clamp(focusPosition.z, -0.3f, 0.3f);
                focusObj.transform.position = focusPosition;
                // Table cards get z clamped to -0.3..0.3 and are then passed to tableController to
                // register.
                GameObject.Find("Table").GetComponent<tableController>().setOneCarteOnTable(focusObj);
            }
            else
            {
                focusPosition = focusObj.transform.position;
                focusPosition.z = Mathf.Clamp(focusPosition.z, -0.8f, 0.5f);
                focusObj.transform.position = focusPosition;
                // Hand1 cards count as played when dropped above z = -0.55 while
                // gameController.canPlay is set. Dropping at z = 0.7 clamps to 0.5 and plays;
                // dropping at z = -0.7 stays below the line and snaps back to z = -0.6.
                if (focusObj.transform.position.z > -0.55f && gameController.canPlay==true)
                {
                    StartCoroutine(GameObject.Find("Game").GetComponent<gameController>().CartePlayed(focusObj));
                    focusObj=null;
                    // Returning here skips the resting-pose step and the final reset, leaving the
                    // card to the CartePlayed coroutine.
                    return;
                }
                else
                {
                    focusPosition = focusObj.transform.position;
                    focusPosition.z = -0.6f;
                    focusObj.transform.position = focusPosition;
                }
            }
        }
        // Makla and Qaa cards go back into a resting pose: z 0.46, y 0.12 and the smaller 0.125 ×
        // 0.2 footprint.
        if (focusObj.tag == "Makla" || focusObj.tag == "Qaa0" || focusObj.tag == "Qaa1")
        {
            Vector3 focusPosition = focusObj.transform.position;
            focusPosition.z = 0.46f;
            focusObj.transform.position = focusPosition;
            focusObj.transform.localScale=new Vector3(0.125f,0.1f,0.2f);
            focusPosition = focusObj.transform.position;
            focusPosition.y=0.12f;
            focusObj.transform.position = focusPosition;
        }
        focusObj = null;
	}
    public virtual void On_SimpleTap(Gesture gesture)
    {
		focusObj = gesture.pickObject;
		if (focusObj != gameObject)
			return;
		// Matching is by object name rather than tag, so only the two score-area objects react;
		// each shows the pile for its own side.
		if(focusObj.name=="ScoreArea0")
		{
			StartCoroutine(GameObject.Find("Game").GetComponent<gameController>().playAudio("click"));
	        GameObject.Find("Game").GetComponent<gameController>().showLastMakla("Qaa0");
		}
		if(focusObj.name=="ScoreArea1")
		{
			StartCoroutine(GameObject.Find("Game").GetComponent<gameController>().playAudio("click"));
	        GameObject.Find("Game").GetComponent<gameController>().showLastMakla("Qaa1");
		}
		focusObj=null;
    }	
}
