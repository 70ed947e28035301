/*
 * Moves the first three objects tagged "Hand1" to the fixed slots in hand1Grid with a 0.5 second
 * iTween ease and resizes each one; it needs at least three such objects, since it reads array[0]
 * to array[2].
 */
using System;
using UnityEngine;

[Serializable]
public class playerController : MonoBehaviour
{
	private UnityScript.Lang.Array hand1Grid = new UnityScript.Lang.Array(new object[]
	{
		new Vector3(-0.25f, 0.7f, -0.6f),
		new Vector3(0f, 0.7f, -0.6f),
		new Vector3(0.25f, 0.7f, -0.6f)
	});

	public virtual void setCartesOnHand()
	{
		GameObject[] array = null;
		array = GameObject.FindGameObjectsWithTag("Hand1");
		for (int i = 0; i < 3; i++)
		{
			GameObject carte = array[i];
			Boo.Lang.Hash hash = new Boo.Lang.Hash();
			hash.Add("position", hand1Grid[i]);
			hash.Add("transition", "easeInOutBack");
			hash.Add("time", 0.5f);
			iTween.MoveTo(carte, hash);
			array[i].transform.localScale = new Vector3(0.25f, 0.1f, 0.4f);
		}
	}

	public virtual void Main()
	{
	}
}
