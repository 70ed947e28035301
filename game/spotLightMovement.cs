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
		float newX = initPos.x + Mathf.PingPong(Time.time * spotLightSpeed, spotLightWiggle.x);
		Vector3 position = transform.position;
		position.x = newX;
		transform.position = position;
		float newZ = initPos.z + Mathf.PingPong(Time.time * spotLightSpeed, spotLightWiggle.y);
		Vector3 position2 = transform.position;
		position2.z = newZ;
		transform.position = position2;
	}

	public virtual void Main()
	{
	}
}
