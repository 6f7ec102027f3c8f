using UnityEngine;

public class CoinsController : MonoBehaviour {
	public static int bonusMultiplier=1;
	private static int coinCount;


	
	
	
	void Start () 

	{
		// coinCount is static and shared by every coin, so each coin's Start resets it to zero.
		coinCount = 0;

	}
	
	//rotation process of the coin. we use Vector up for rotation
	void Update () 
	{
		// Scaling by deltaTime gives 50 degrees a second at any frame rate.
		transform.Rotate(Vector3.up * Time.deltaTime * 50);
		
		
	}
	//OnTriggerEnter function of our coin. we collect coin as object
	private void OnTriggerEnter(Collider other) 
	{
		CoinsController.coinCount++;

		// * Save Money
		PlayerPrefs.SetInt("score", PlayerPrefs.GetInt("score", 0) + 1);
		Destroy(gameObject);

		FindObjectOfType<MenuScript> ().UpdateCoins ();
	}
	//Called another script for return coinCount.
	public static int GetCoinCount()
	{
		return coinCount;
	}

	public static void AddFlipBonus()
	{
		// After a reset (100 coins), each further flip with lastFlip above zero adds one to the
		// multiplier: 200, then 300.
		if (BikeController.lastFlip > 0f) {
			CoinsController.bonusMultiplier ++;
		} else {
			CoinsController.bonusMultiplier = 1;
		}
			
		CoinsController.coinCount += 100 * CoinsController.bonusMultiplier;



		PlayerPrefs.SetInt("score", PlayerPrefs.GetInt("score", 0) + 100 * CoinsController.bonusMultiplier);
	}

}
