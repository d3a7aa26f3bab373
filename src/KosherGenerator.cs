/*
 * Splits the run between locationStart and locationEnd into blocksCount equal blocks and reuses
 * them in a ring. Awake creates the block objects, Initialize empties every block and fills block
 * 0, and each ZahuyaritBloki call empties the block behind the current one and fills the one
 * ahead. Blocks are filled by calling back into GetShit, which draws from pooled obstacles, coin
 * packs and bonuses using the spawn weights.
 */
using UnityEngine;
using Facebook.Unity;

public class KosherGenerator : MonoBehaviour
{
    static KosherGenerator _instance;
    public static KosherGenerator instance { get { return _instance; } }

    public Transform locationStart;
    public Transform locationEnd;
    /// <summary>
    /// The centre of the current ring slot. Initialize sets currentBlockNumber to blocksCount, so
    /// this starts at block 0.
    /// </summary>
    public float CurrentBlockCenter { get { return blocks[currentBlockNumber % blocksCount].transform.position.x + blockLenght / 2f;}}

    public float minObstacleDelta;
    public float maxObstacleDelta;

    public int blocksCount;
    int currentBlockNumber;
    LocationBlock[] blocks;
    float blockLenght;

    public int obstacleSpawnRate;
    public int coinsSpawnRate;
    public int bonusSpawnRate;

    private void Awake()
    {
        if (_instance == null)
        {
            _instance = this;
        }

        // For example, start x 0, end x 300 and 3 blocks give a length of 100, with blocks placed
        // at x 0, 100 and 200.
        blockLenght = (locationEnd.transform.position.x - locationStart.transform.position.x) / blocksCount;
        blocks = new LocationBlock[blocksCount];

        for (int i = 0; i < blocksCount; i++)
        {
            var temp = new GameObject().AddComponent<LocationBlock>();
            temp.blockLength = blockLenght;
            temp.transform.position = locationStart.position + Vector3.right * i * blockLenght;
            temp.name = "Block " + i;
            temp.transform.parent = transform;
            blocks[i] = temp;
        }

        // Seeds Unity's random generator with a value derived from the current time, so layouts
        // differ between runs.
        Random.InitState((int)Utilities.TotalSeconds(System.DateTime.Now));
    }

    public void Initialize ()
    {
        // Starting at blocksCount instead of 0 keeps (currentBlockNumber - 1) % blocksCount
        // non-negative in the first advance.
        currentBlockNumber = blocksCount;
        foreach (LocationBlock block in blocks)
        {
            block.UtilizeShit();
        }
        GenerateBlock(0);
    }

    public float GetObstacleDelta ()
    {
        return Random.Range(minObstacleDelta, maxObstacleDelta);
    }

    public Transform GetObstaclec ()
    {
        return PoolManager.GetPoolByName("Obstacle").GetFromPool();
    }
    
    public Transform GetNishtyak()
    {
        return PoolManager.GetPoolByName("Bonus").GetFromPool();
    }

    public Transform GetCoinsPack ()
    {
        Transform pack= PoolManager.GetPoolByName("Coinspack").GetFromPool();
        pack.GetComponent<CoinPattern>().FillWithCoins();
        return pack;
    }

    /// <summary>
    /// The weights become cumulative thresholds. With obstacle 6, coins 3 and bonus 1 the total is
    /// 10, the thresholds are 0.6 and 0.9, and a roll of 0.75 returns a coin pack.
    /// </summary>
    public Transform GetShit()
    {
        float fullWeight = obstacleSpawnRate + bonusSpawnRate + coinsSpawnRate;

        float obstacleChance = obstacleSpawnRate / fullWeight;
        float coinsChance = coinsSpawnRate / fullWeight + obstacleChance;

        float rand = Random.value;

        if (rand < obstacleChance)
        {
            return GetObstaclec();
        }
        else if (rand < coinsChance)
        {
            return GetCoinsPack();
        }
        else
        {
            return GetNishtyak();
        }
    }

    public void GenerateBlock (int blockNumber)
    {
        blocks[blockNumber].GenerateShit();
    }

    public void UtilizeBlock (int blockNumber)
    {
        blocks[blockNumber].UtilizeShit();
    }

    /// <summary>
    /// With 3 blocks and a counter of 3, this empties block 2, fills block 1 and moves the counter
    /// to 4, which makes block 1 the current block.
    /// </summary>
    public void ZahuyaritBloki ()
    {
        UtilizeBlock((currentBlockNumber - 1) % blocksCount);
        GenerateBlock((currentBlockNumber + 1) % blocksCount);
        currentBlockNumber++;
    }
}
