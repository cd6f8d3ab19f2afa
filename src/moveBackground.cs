/*
 * Slides this object along local x from its starting position and snaps it back after maxDistance,
 * looping forever.
 */
using UnityEngine;

public class moveBackground : MonoBehaviour
{
	public float oPosX, speed, distance, maxDistance, fixdistance;
	public float left = 1;

	public void Mystart (float speed, float maxDistance, float left, float fixdistance)
	{
		enabled = false;
		this.speed = speed;
		oPosX = transform.localPosition.x;
		this.maxDistance = maxDistance;
		this.left = left;
		this.fixdistance = fixdistance;
		enabled = true;
	}

	void Update ()
	{
		distance += speed * Time.deltaTime * fixdistance;

		// The object moves only while the next step stays under maxDistance, and left sets the
		// direction; for example, speed 2, fixdistance 1 and maxDistance 10 loop about every five
		// seconds.
		if(distance + speed * Time.deltaTime * fixdistance < maxDistance)
		{
			transform.localPosition = new Vector3(distance * left + oPosX, transform.localPosition.y, transform.localPosition.z);
		}

		if(distance > maxDistance)
		{
			transform.localPosition = new Vector3(oPosX, transform.localPosition.y, transform.localPosition.z);
			distance = 0;
		}
	}
}
