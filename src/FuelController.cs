using UnityEngine;


//Like coins. OnTriggerFunction is working when we get touch the Fuel. İt is upleaded fuel amount with fuelamount. fuelamount is static variable.

//*MenuScript and BikeController Script is taking fuelamount from FuelController and FuelController from MenuScript
// fuelAmount variable using for when our fuel amount is zero, bike is closing engine.
public class FuelController : MonoBehaviour {



	void Start () 
	{
	
	}
	
	//rotating of fuel in scene
	void Update () 
	{
		// Spins 50 degrees a second around the vertical axis.
		transform.Rotate(Vector3.up * Time.deltaTime * 50);
	}

	//if bike get touch the fuel, fuel Amount is uleaded.
	private void OnTriggerEnter(Collider other) 
	{
		// Sets the shared fuel to 1 rather than adding to it, so every pickup gives the same
		// level.
		MenuScript.fuelAmount = 1;
		
		Destroy(gameObject);
		
	}
}
