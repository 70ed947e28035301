/*
 * Raycast-based touch dragging driven from Update using the raw first touch. Began picks the
 * object hit by the ray, Moved slides it in the x–z plane by the finger delta, and Ended sorts it
 * by tag much as carteController does on drag end. Hand0Dorso cards and the score-text objects are
 * handled only here, and Hand0Dorso cards return to where the drag started. focusObj and moveEnded
 * carry state across frames, so a touch has effect only when its phases arrive in order.
 */
using UnityEngine;

[System.Serializable]
public class carteMovements : MonoBehaviour
{ 
	/// <summary>
	/// Divisor for touch delta pixels: at 500, a 50-pixel swipe moves the object 0.1 world units.
	/// </summary>
	public float carteSpeed = 500;
	public float minimumDistanceToMove = 1;
	private GameObject focusObj;
	private Vector3 oldPosition;
	private bool moveEnded;
	
//-----UNITY-FUNCTIONS-------UNITY-FUNCTIONS-----UNITY-FUNCTIONS-----
	public virtual void Awake()=>moveEnded=true;
	
	public virtual void Update()
    {
		if(Input.touchCount > 0)
            if (Input.GetTouch(0).phase == TouchPhase.Began)
            {
				// Cleared first, so a touch that misses or lands too close leaves nothing
				// selected, and the later phases do nothing.
				focusObj=null;
                Ray ray = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
                RaycastHit hit=new RaycastHit();
                if (Physics.Raycast(ray, out hit))
                { 
					float distance = (transform.position - hit.point).magnitude;
					// A hit within minimumDistanceToMove of this component's own position is
					// ignored, and Update returns for the frame.
					if(distance <= minimumDistanceToMove)
						return;
                    focusObj = hit.transform.gameObject;
					// oldPosition is captured only when no drag is in progress; moveEnded turns
					// back on at Ended.
					if(moveEnded)
					{
						oldPosition = focusObj.transform.position;
						moveEnded=false;
					}
                }
            }
			
		if(focusObj && Input.touchCount>0)
			if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {
				// Screen x maps to world x and screen y maps to world z; y changes only for the
				// lifted tags below.
				focusObj.transform.position=focusObj.transform.position+new Vector3(Input.GetTouch(0).deltaPosition.x/carteSpeed,0,Input.GetTouch(0).deltaPosition.y/carteSpeed);
                // Lifted objects rise to y 0.4 and scale to 1.5 times the resting 0.125 × 0.2
                // footprint in x and z.
                if (focusObj.tag == "Hand0Dorso" || focusObj.tag=="Makla" || focusObj.tag=="Qaa0" || focusObj.tag=="Qaa1")
                {
                    Vector3 focusPosition = focusObj.transform.position;
                    focusPosition.y=0.4f;
                    focusObj.transform.position=focusPosition;
                    focusObj.transform.localScale=new Vector3(0.1875f,0.1f,0.3f);
                }
			}
		if(focusObj && Input.touchCount>0)
			if (Input.GetTouch(0).phase == TouchPhase.Ended)
            {
				moveEnded=true;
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
                        GameObject.Find("Table").GetComponent<tableController>().setOneCarteOnTable(focusObj);
                    }
                    else
                    {
                        focusPosition = focusObj.transform.position;
                        focusPosition.z = Mathf.Clamp(focusPosition.z, -0.8f, 0.5f);
                        focusObj.transform.position = focusPosition;
                        // This uses the same play rule as carteController: above z = -0.55 with
                        // canPlay set, the card is played and the handler returns; otherwise it
                        // snaps to z = -0.6.
                        if (focusObj.transform.position.z > -0.55f && gameController.canPlay==true)
                        {
                            StartCoroutine(GameObject.Find("Game").GetComponent<gameController>().CartePlayed(focusObj));
                            focusObj=null;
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
                if (focusObj.tag == "Makla" || focusObj.tag == "Qaa0" || focusObj.tag == "Qaa1")
                {
                    Vector3 focusPosition = focusObj.transform.position;
                    // Resting pose for these tags: z 0.48, y 0.12, with the footprint back to
                    // 0.125 × 0.2.
                    focusPosition.z = 0.48f;
                    focusObj.transform.position = focusPosition;
                    focusObj.transform.localScale=new Vector3(0.125f,0.1f,0.2f);
                    focusPosition = focusObj.transform.position;
                    focusPosition.y=0.12f;
                    focusObj.transform.position = focusPosition;
                }
                if(focusObj.tag=="Hand0Dorso")
                {
                    // Hand0Dorso cards never land anywhere new; they return to the position
                    // recorded at Began and to resting scale.
                    focusObj.transform.position=oldPosition;
                    focusObj.transform.localScale=new Vector3(0.125f,0.1f,0.2f);
                }
                // Releasing a score text snaps it back to a fixed spot, plays a click and shows
                // that side's pile.
                if(focusObj.tag=="3dTextScore0")
                {
                    focusObj.transform.position = new Vector3(0.3537f, 0.5f, 0.235f);
                    StartCoroutine(GameObject.Find("Game").GetComponent<gameController>().playAudio("click"));
                    GameObject.Find("Game").GetComponent<gameController>().showLastMakla("Qaa0");
                }
                if(focusObj.tag=="3dTextScore1")
                {
                    focusObj.transform.position = new Vector3(-0.36f, 0.5f, -0.278f);
                    StartCoroutine(GameObject.Find("Game").GetComponent<gameController>().playAudio("click"));
                    GameObject.Find("Game").GetComponent<gameController>().showLastMakla("Qaa1");
                }
                focusObj=null;
			}
	}
}
