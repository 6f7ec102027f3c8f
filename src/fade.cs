using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class fade : MonoBehaviour {

    public Material mat;




	// Use this for initialization
	void Start () {

        mat = GetComponent<Renderer>().material;

	}
	
	// Update is called once per frame
	void Update () {
	
	}


    public static IEnumerator LerpAlpha(float newAlphaValue, float time, GameObject gameObjectToFade)
    {
        newAlphaValue = Mathf.Clamp01(newAlphaValue);

        Color col = new Color();
        col.a = 1;

        Component[] renderer;
        renderer = gameObjectToFade.GetComponentsInChildren(typeof(MeshRenderer));

        // Each frame until the time is up lowers alpha by that frame's share of the way from 1.
        for (float elapsed = 0; elapsed < time; elapsed += Time.deltaTime)
        {
            foreach (Renderer rend in renderer)
            {
                // materials returns per-renderer instances, so shared materials elsewhere stay
                // unchanged.
                foreach (Material mat in rend.materials)
                {
                    col = mat.color;
                    // Fading to 0 over 2 s at deltaTime 0.02 lowers alpha by 0.01 a frame, down to
                    // the new value.
                    col.a = Mathf.Max(col.a - (1 - newAlphaValue) / time * Time.deltaTime, newAlphaValue);
                    mat.color = col;
                }
            }

            yield return 0;
        }
        yield return 0;
    }
}
