/*
 * Advances the block ring on every frame in which the player is within cullDelta of the current
 * block's centre. Each advance moves the centre to the next block, so one pass through a block
 * normally triggers one advance.
 */
using UnityEngine;

public class LocationsBlocksCuller : MonoBehaviour
{
    int current;
    int blocksCount;
    float BlockLenght;
    bool isProcessed = false;
    public float cullDelta;

    private void Update()
    {
        float playerPosX = PlayerController.instance.transform.position.x;
        float currentBlockCenter = KosherGenerator.instance.CurrentBlockCenter;

        float distToCenter = Mathf.Abs(playerPosX - currentBlockCenter);

        if (distToCenter < cullDelta)
        {
            KosherGenerator.instance.ZahuyaritBloki();
        }
    }
}
