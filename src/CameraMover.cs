/*
 * Slides this object sideways at speed units per second, driven by the arrow keys or by the value
 * that Move stores.
 */
using UnityEngine;

public class CameraMover : MonoBehaviour
{
	public float speed;
	private float value = 0.5f;


	void Update ()
	{
		if (Input.GetKey(KeyCode.LeftArrow))
		{
			transform.position += Vector3.left * speed * Time.deltaTime;
		}
		else if (Input.GetKey(KeyCode.RightArrow))
		{
			transform.position += Vector3.right * speed * Time.deltaTime;
		}
		// 0 moves left and 1 moves right; the starting 0.5 or any other value adds nothing, and
		// this movement adds to any arrow-key movement.
		if (value == 0)
		{
			transform.position += Vector3.left * speed * Time.deltaTime;
		}
		else if (value == 1)
		{
			transform.position += Vector3.right * speed * Time.deltaTime;
		}
	}

	public void Move(float val)
	{
		value = val;
	}

	public void MoveLeft()
	{
		transform.position += Vector3.left * speed * Time.deltaTime;
	}

	public void MoveRight()
	{
		transform.position += Vector3.right * speed * Time.deltaTime;
	}
}
