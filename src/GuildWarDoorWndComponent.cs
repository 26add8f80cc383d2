/*
 * Holds the gate panel's references: the rank, return, chat and resurgence buttons, the city name,
 * state and countdown labels, and the gate health slider. Start binds click handlers to four of
 * the buttons, and m_resurgenceBtn is not bound there. Every handler, InitWnd and refresh have
 * empty bodies, so the panel does nothing beyond showing what the scene sets up.
 */
using SanGuo.DB;
using SanGuo.Protocol;
using UnityEngine;

public class GuildWarDoorWndComponent : MonoBehaviour
{
	public GameObject m_guildRank;

	public GameObject m_selfRank;

	public GameObject m_return;

	public GameObject m_chat;

	public UILabel m_cituName;

	public UILabel m_cityState;

	public UILabel m_countDown;

	public UISlider m_doorBlood;

	public GameObject m_guildList;

	public GameObject m_warMemberList;

	public GameObject m_resurgenceBtn;

	private void Start()
	{
		addEventLisener();
	}

	private void Update()
	{
	}

	public void InitWnd()
	{
	}

	private void refresh()
	{
	}

	private void onClickGuildRank(GameObject obj)
	{
	}

	private void onClickSelfRank(GameObject obj)
	{
	}

	private void onClickReturn(GameObject obj)
	{
	}

	private void onClickChat(GameObject obj)
	{
	}

	private void onClickResurgenceBtn(GameObject obj)
	{
	}

	/// <summary>
	/// The inspector references must be set before Start runs, because each UIEventListener.Get is
	/// called on them directly.
	/// </summary>
	private void addEventLisener()
	{
		UIEventListener.Get(m_guildRank).onClick = onClickGuildRank;
		UIEventListener.Get(m_selfRank).onClick = onClickSelfRank;
		UIEventListener.Get(m_return).onClick = onClickReturn;
		UIEventListener.Get(m_chat).onClick = onClickChat;
	}
}
