using UnityEngine;

public class pFixUITexture : MonoBehaviour {

	// Use this for initialization
	void Start () {

        UITexture tbg = GetComponent<UITexture>();
        if (tbg != null)
        {
            Vector2 szScreen = Game.GetUIRootSize();
            int newHeight = (int)szScreen.y + 24;
            int newWidth = (int)szScreen.x + 4;

            tbg.SetDimensions(newWidth, newHeight);
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
