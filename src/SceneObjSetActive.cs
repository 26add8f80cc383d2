/*
 * Each frame, hides this object's renderer when its bounds lie outside the main camera's frustum,
 * and shows it again once they come back into view.
 */
using UnityEngine;

public class SceneObjSetActive : MonoBehaviour
{
	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
        // Objects without a renderer, or scenes with no camera tagged as main, are left unchanged.
        if (GetComponent<Renderer>() != null && Camera.main != null)
        {
            if (!GetComponent<Renderer>().IsVisibleFrom(Camera.main))
            {
                if (GetComponent<Renderer>().enabled == true)
                {
                    GetComponent<Renderer>().enabled = false;
                }
            }
            else
            {
                if (GetComponent<Renderer>().enabled == false)
                {
                    GetComponent<Renderer>().enabled = true;
                }
            }
        }
	}
}
