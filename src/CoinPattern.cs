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
        // Every child is expected to carry a PoolHelper.
        for(int i = 0; i < transform.childCount; i++)
        {
            transform.GetChild(i).GetComponent<PoolHelper>().Utilize();
        }
    }
}
