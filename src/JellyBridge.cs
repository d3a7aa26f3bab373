/*
 * Pins one horizontal row of a grid-style JellySprite in place by making that row's
 * reference-point bodies kinematic, once, on the first Update.
 */
using UnityEngine;

[RequireComponent (typeof(JellySprite))]
public class JellyBridge : MonoBehaviour
{
	public float fixedRowFraction = 0.5f;

	bool isFirstUpdate = true;		//have we had a chance to update once yet?

	void Update()
	{
		if (isFirstUpdate)
		{
			JellySprite sprite = GetComponent<JellySprite>();

			if (sprite.m_Style == JellySprite.PhysicsStyle.Grid)
			{
				// The fraction is truncated to a row index, e.g. 5 rows at 0.5 gives row 2.
				int fixedRow = (int)(sprite.m_GridRows * fixedRowFraction);

				for (int i = 0; i < sprite.m_GridColumns; i ++)
				{
					// Reference points are stored row by row.
					int j = fixedRow * sprite.m_GridColumns + i;

					if (sprite.ReferencePoints[j].GameObject)
					{
						if (sprite.ReferencePoints[j].Body3D)
							sprite.ReferencePoints[j].Body3D.isKinematic = true;

						if (sprite.ReferencePoints[j].Body2D)
							sprite.ReferencePoints[j].Body2D.isKinematic = true;
					}
			}
			}
			else
				Debug.LogWarning("JellyBridges can only be used on JellySprites using a Grid style configuration");

			isFirstUpdate = false;
			}
	}
}
