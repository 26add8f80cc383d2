/*
 * Shows one language entry: "Chinese" is localized through the LanguageCN key, any other name is
 * shown bold as given, and the entry keeps its index.
 */
using UnityEngine;

public class LanguageSelectedComponent : MonoBehaviour {

	public UILabel language;
	public int curIndex = 0;
	public void ShowItemDetails(string item,int index)
    {
        curIndex = index;
		if(item =="Chinese")
		{
			language.text = Game.GetLanguageByKey("LanguageCN");
		}
		else
		{
			language.text = "[b]"+item;
		}
	}
	
}
