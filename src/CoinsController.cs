/*
 * Counts the coins gathered in one run, writes the count and its double to three texts every
 * frame, and adds the run's total to GameData.CoinsData when AddCurrCoins is called.
 */
using UnityEngine;
using UnityEngine.UI;

public class CoinsController : MonoBehaviour
{
	private static CoinsController _instance;
	public static CoinsController instance { get { return _instance; } }

	public Text gamePanelT, endGameT, endGameDoubleT;

	private int coins;
	private bool multiplyX2;


	void Awake ()
	{
		_instance = this;
	}

	void Update ()
	{
		gamePanelT.text = coins.ToString();
		endGameT.text = coins.ToString();
		endGameDoubleT.text = (coins * 2).ToString();
	}

	/// <summary>
	/// Resets the run's count and caches the result of CoinsData's Myltiply, which Multiply then
	/// returns.
	/// </summary>
	public void Init ()
	{
		coins = 0;
		if (GameData.CoinsData.instance.Myltiply ())
		{
			multiplyX2 = true;
		}
		else
		{
			multiplyX2 = false;
		}
	}

	public void AddCurrCoins()
	{
		GameData.CoinsData.instance.AddCoins(_instance.coins);
	}

	public void IncreaseCoins (int value)
	{
		coins += value;
	}

	public bool Multiply ()
	{
		return multiplyX2;
	}

	public void GetSomeCoins (Text t)
	{
		t.text = GameData.CoinsData.instance.GetCoins ().ToString ();
	}
}
