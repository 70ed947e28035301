/*
 * Moves the object back and forth from where it starts: Start saves that position, and each Update
 * shifts x and z by PingPong amounts between zero and spotLightWiggle.
 */
using System;
using UnityEngine;

[Serializable]
public class spotLightMovement : MonoBehaviour
{
	public Vector3 initPos;
	
	public Vector2 spotLightWiggle;
	
	public float spotLightSpeed;

	public virtual void Start()
	{
		initPos = transform.position;
	}

	public virtual void Update()
	{
		Vector3 position = transform.position;
		// With speed 2 and wiggle.x 0.5, x reaches initPos.x + 0.5 at 0.25 seconds, then returns.
		position.x = initPos.x + Mathf.PingPong(Time.time * spotLightSpeed, spotLightWiggle.x);
		position.z = initPos.z + Mathf.PingPong(Time.time * spotLightSpeed, spotLightWiggle.y);
		transform.position = position;
	}

	public virtual void Main()
	{
	}
}
