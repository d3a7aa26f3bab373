/*
 * Moves this object onto the followed sprite's first reference point each frame while keeping its
 * own z depth.
 */
using UnityEngine;

public class JellyCameraFollow : MonoBehaviour
{
	public JellySprite m_FollowSprite;

	void Update()
	{
		if (m_FollowSprite.ReferencePoints != null)
		{
			Vector3 pos = m_FollowSprite.ReferencePoints[0].GameObject.transform.position;
			pos.z = transform.position.z;

			transform.position = pos;
		}
	}
}
