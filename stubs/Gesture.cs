// Stand-in for the gesture plug-in's Gesture (EasyTouch): the data of one touch gesture, sent with
// the messages On_DragStart, On_Drag, On_DragEnd and On_SimpleTap to the picked object.
using UnityEngine;

public class Gesture
{
	public GameObject pickObject;
	/// <summary>Screen pixels from the bottom left.</summary>
	public Vector2 position;

	public Vector3 GetTouchToWordlPoint(float z, bool worldZ = false)
	{
		return Camera.main.ScreenToWorldPoint(new Vector3(position.x, position.y, z));
	}
}
