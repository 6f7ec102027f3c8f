using UnityEngine;


//When the bike arrive the finish line finish panel is opening.  This panel is show us finish all levels.
//We save user how many levels finish with PlayerPrefs.

// * In PlayerPrefs, we save our finish level as "Level1". (in this script we make this save).
// * In MenuScript script, we do control level numbers. If the level number is bigger than number of scene(We use method GetSceneCount.)  open panel appears "'Congratulations.., You have finish all levels !"
// 

using UnityEngine.SceneManagement;
using UnityEngine.UI;				//we add this library for using panels


public class FinishScript : MonoBehaviour
{
		public GameObject finishPanel;

		//OnTriggerEnter function.
		//when the bike arive the finish this panel open. we save our level to preferences as name of "Level"
		private void OnTriggerEnter (Collider other)
		{
				finishPanel.SetActive (true);
				// The rigidbody sits on a parent of the touching collider; making it kinematic
				// stops physics from moving the bike.
				other.gameObject.GetComponentInParent<Rigidbody>().isKinematic = true;
				// A time scale of zero freezes scaled time while the panel is shown.
				Time.timeScale = 0;
				//we save passed level for global use to preferences
				PlayerPrefs.SetInt ("Level"+ (SceneManager.GetActiveScene().buildIndex +1), 1);	
		}

		void Start ()
		{
		
		}
}
