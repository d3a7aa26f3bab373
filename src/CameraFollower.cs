/*
 * Moves this object along with the target each frame, keeping the offset taken at Start but a
 * fixed height.
 */
using UnityEngine;

public class CameraFollower : MonoBehaviour
{
	public Transform target;
	private Vector3 delta;
	private float height;


	void Start ()
	{
		delta = transform.position - target.position;
		height = transform.position.y;
	}

	void Update ()
	{
		Vector3 position = target.position + delta;
		position.y = height;
		transform.position = position;
	}
}
