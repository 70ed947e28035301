// Stand-in for the tween library (iTween): no animation, each call sets its end value on the
// object's transform at once.
using System.Collections;
using UnityEngine;

public class iTween
{
	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args) { target.transform.position = (Vector3)args["position"]; }
	public static void RotateTo(GameObject target, Vector3 rotation, float time) { target.transform.eulerAngles = rotation; }
	public static void ScaleTo(GameObject target, Vector3 scale, float time) { target.transform.localScale = scale; }

	/// <summary>The amount is in whole turns.</summary>
	public static void RotateBy(GameObject target, Hashtable args)
	{
		target.transform.eulerAngles = target.transform.eulerAngles + (Vector3)args["amount"] * 360;
	}
}
