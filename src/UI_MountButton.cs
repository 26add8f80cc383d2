/*
 * Dims or restores a set of sprites to show a button's state.
 */
using UnityEngine;

public class UI_MountButton : MonoBehaviour {
    public UISprite[] sp;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// true sets every sprite's alpha to 0.3 and false sets it back to 1; an empty array changes
    /// nothing.
    /// </summary>
    public void SetButtonSp(bool bl)
    {
        if (bl == true)
        {
            for (int i = 0; i < sp.Length; i++)
            {
                sp[i].alpha = 0.3f;
            }
        }
        else
        {
            for (int i = 0; i < sp.Length; i++)
            {
                sp[i].alpha = 1f;
            }
        }

    }
}
