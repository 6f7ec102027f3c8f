using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game scene's HUD: the coin count, the fail reason and the fail panel.
/// </summary>
public class MenuScript : MonoBehaviour {
	// FuelController fills it to 1 on each pickup.
	public static float fuelAmount;
	public Text coinsText;
	public Text reasonText;
	public GameObject failPanel;

	public void UpdateCoins ()
	{
		coinsText.text = CoinsController.GetCoinCount ().ToString ();
	}

	public void SetFailReason (string reason)
	{
		reasonText.text = reason;
	}

	public void OpenFailPanel ()
	{
		failPanel.SetActive (true);
	}
}
