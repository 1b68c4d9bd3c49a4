/*
 * Keeps the most recently awakened store controller in instance, beside its coin text.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameStoreController : MonoBehaviour
{
	public static GameStoreController instance;
	public Text CoinNumText;

	void Awake()
	{
		instance = this;
	}
}
