using UnityEngine;

public class CoinPattern : MonoBehaviour
{
    public Vector3[] coinsLocalPositions;

    public void FillWithCoins()
    {
		// Clearing first returns earlier coins to the pool so refills don't stack.
		ClearFromCoins();

        for(int i = 0; i < coinsLocalPositions.Length; i++)
        {
            Transform coin = PoolManager.GetPoolByName("Coin").GetFromPool();
            coin.parent = this.transform;
            coin.localPosition = coinsLocalPositions[i];
        }
    }

    private void ClearFromCoins()
    {
        // Every child is expected to carry a PoolHelper. Utilize re-parents the child, so go from the end.
        for(int i = transform.childCount - 1; i >= 0; i--)
        {
            transform.GetChild(i).GetComponent<PoolHelper>().Utilize();
        }
    }
}
