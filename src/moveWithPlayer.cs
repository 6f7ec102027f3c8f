using UnityEngine;

/// <summary>
/// Follows the "fork" object, which is looked up shortly after Start.
/// </summary>
public class moveWithPlayer : MonoBehaviour {
	private Transform player;

	//we need Invoke , because created car objects which is plus in scene takes time. after that we take center of created car 
	void Start () 
	{
		Invoke ("Ali", 0.01f);	
	}

	void Ali (){
		player = GameObject.FindGameObjectWithTag ("fork").transform;
	}
	// Update is called once per frame
	void Update () {
		if (player == null)
			return;
		// Only x and z track the fork, so the camera keeps its own height.
		transform.position = new Vector3(player.position.x,transform.position.y,player.position.z);
	}
}
