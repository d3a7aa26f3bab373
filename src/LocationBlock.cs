/*
 * One segment of the run. GenerateShit scatters pooled objects across its length at random gaps
 * taken from KosherGenerator, and UtilizeShit hands every child back to its pool.
 */
using UnityEngine;

public class LocationBlock : MonoBehaviour
{
    public float blockLength;

    public void GenerateShit ()
    {
        float counter = transform.position.x + KosherGenerator.instance.GetObstacleDelta();

        // The first placement lands about two gaps in, because a gap is added before the loop and
        // again before each placement. The last object can lie up to one gap past the block's end.
        while (counter < transform.position.x + blockLength)
        {
            counter += KosherGenerator.instance.GetObstacleDelta();

            var temp = KosherGenerator.instance.GetShit();
            // Only x is overwritten, so each pooled object keeps its own y and z. Parenting it
            // under the block lets UtilizeShit find it later.
            Vector3 pos = temp.position;
            pos.x = counter;
            temp.position = pos;
            temp.parent = transform;
        }
    }

    public void UtilizeShit ()
    {
        // Looping from the last child keeps the remaining indexes valid even if Utilize detaches
        // the child.
        for(int i=transform.childCount-1;i>=0;i--)
        {
            transform.GetChild(i).GetComponent<PoolHelper>().Utilize();
        }
    }
}
