/*
 * Binds the settings buttons. Add and Minus step the Unity quality level up or down by one, and
 * close shuts the settings window by name.
 */
using UnityEngine;

public class SettingWndComponent : MonoBehaviour {

	public UIButton addBtn;
	public UIButton minusBtn;
	public UIButton closeBtn;
	// Use this for initialization
    void Start()
    {
        UIEventListener.Get(addBtn.gameObject).onClick = Add;
        UIEventListener.Get(minusBtn.gameObject).onClick = Minus;
        UIEventListener.Get(closeBtn.gameObject).onClick = Close;
    }


    public void Close(GameObject go)
    {
        Game.GetUIManager().CloseWnd(SettingWnd.NAME);
    }

    public void Add(GameObject go)
    {
        // QualitySettings.IncreaseLevel has no effect once the highest quality level is reached.
        QualitySettings.IncreaseLevel();
    }

    public void Minus(GameObject go)
    {
        QualitySettings.DecreaseLevel();
    }
	// Update is called once per frame
	void Update () {
	
	}
}
