/*
 * One stat row of the level-up window. SetLvUpLableData writes the old and new values, and the
 * row's name, value labels and sprite are switched on when the row's own TweenPosition finishes.
 */
using UnityEngine;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using SanGuo.DB;

public class UI_LvUpLabel : MonoBehaviour 
{
    public UILabel name;
    public UILabel oldValue;
    public UILabel nextValue;
    public UISprite sp;
    private TweenPosition tweenposition;
	
    // Use this for initialization
	void Start () 
    {
        // Requires a TweenPosition on the same object, whose finish triggers MoveOver.
        tweenposition = GetComponent<TweenPosition>();
        tweenposition.SetOnFinished(MoveOver);
	}
	
	// Update is called once per frame
	void Update () 
    {
	}

    void MoveOver()
    {

        name.gameObject.SetActive(true);
        oldValue.gameObject.SetActive(true);
        nextValue.gameObject.SetActive(true);
        sp.gameObject.SetActive(true);
    }
    /// <summary>
    /// 设置UI显示数据
    /// </summary>
    /// <param name="value">旧值</param>
    /// <param name="nextValue">新值</param>
    public void SetLvUpLableData(int value, int nextValue)
    {
        // Values are wrapped in NGUI markup, so 35 is shown from the text "[b]35[-]".
        this.oldValue.text = string.Format("[b]{0}[-]", value);
        this.nextValue.text = string.Format("[b]{0}[-]", nextValue);


    }
}
