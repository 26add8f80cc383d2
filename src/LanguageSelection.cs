/*
 * Keeps the attached popup list in sync with Localization by filling it with the known languages
 * and selecting the current one, and writes the user's choice back to Localization.language.
 */
using UnityEngine;

/// <summary>
/// Attaching this script to a GameObject and linking it to a popup list will automatically update its selection to the current language used by Localization.
/// Changing the selection inside the list will similarly update the language used by Localization.
/// </summary>

[RequireComponent(typeof(UIPopupList))]
[AddComponentMenu("NGUI/Interaction/Language Selection")]
public class LanguageSelection : MonoBehaviour
{
	UIPopupList mList;

	void Awake ()
	{
		mList = GetComponent<UIPopupList>();
		// Filled in Awake, so the list already has its items by the time any Start runs.
		Refresh();
	}

	/// <summary>
	/// UIPopupList.current is the list that raised onChange, so its value is the item just chosen.
	/// </summary>
	void Start() { EventDelegate.Add(mList.onChange, delegate() { Localization.language = UIPopupList.current.value; }); }

	public void Refresh ()
	{
		if (mList != null && Localization.knownLanguages != null)
		{
			mList.Clear();
			for (int i = 0, imax = Localization.knownLanguages.Length; i < imax; ++i) mList.items.Add(Localization.knownLanguages[i]);
			mList.value = Localization.language;
		}
	}
}
