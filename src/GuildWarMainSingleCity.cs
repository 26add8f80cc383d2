/*
 * Shows one city entry: Init writes a fixed bold name, and Start binds the entry's own click to a
 * handler with an empty body.
 */
using SanGuo.Protocol;
using UnityEngine;

public class GuildWarMainSingleCity : MonoBehaviour
{
	public UILabel m_cityname;

	private void Start()
	{
		UIEventListener.Get(base.gameObject).onClick = onclickcity;
	}

	public void Init()
	{
		m_cityname.text = "[b]天下第一城";
	}

	private void onclickcity(GameObject obj)
	{
	}
}
