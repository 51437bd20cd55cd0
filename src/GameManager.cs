using UnityEngine;

/// <summary>
/// Game-wide state. selectedvehicle is one-based like Upgrade's vehicle index; Coins are kept in
/// PlayerPrefs, so every change to them is saved.
/// </summary>
public class GameManager
{
	public static int selectedvehicle = 1;
	public static int selectedlevel = 1;

	public static int Coins
	{
		get { return PlayerPrefs.GetInt("Coins", 0); }
		set { PlayerPrefs.SetInt("Coins", value); }
	}

	public static void AddCoins(int coins)
	{
		Coins += coins;
	}
}
