/*
 * Fills one reusable ranking row from one of four data shapes and opens the ranked role's profile
 * when its avatar is clicked. ShowItem takes guild-battle data and a ranktype, while
 * showItemGetStar, showItemGuildDamage and showItemGetSnow each take an event rank record plus a
 * leader flag, and ShowItemLoad turns the row into a loading placeholder. All show methods apply
 * the same rank display: ranks 1 to 3 get a medal sprite and a tinted name, 0 shows "--", and any
 * other rank shows its number. Guild display goes through ShowPlayerGuild and avatars through
 * ShowIcon, which keeps one clickable icon under m_icon. The show methods set roleID, and
 * OnClickIcon reads it later.
 */
using UnityEngine;
using System.Collections.Generic;
using SanGuo.Protocol;
using CALNEREN.Patterns;

/// <summary>
/// Each show method sets only some widgets, so any widget a call does not touch keeps whatever an
/// earlier call left on this row. For example, ShowItem never touches m_layer, m_damage or m_jifen.
/// </summary>
public class GuildWarRankItem : MonoBehaviour {
	public UILabel m_rank;
	public UILabel m_norank;
	public UILabel m_name;
	public UILabel m_guild;
	public UILabel m_nullLabel;
	public UILabel m_score;
	public GameObject m_icon;
	public UISprite m_rankspr;
	public GameObject m_flagIcon;
	/// <summary>
	/// These four lists are filled once by InitData from comma-separated guild config values.
	/// </summary>
	private List<string> mFlagShapes = new List<string>();
	private List<string> mFlagBadge = new List<string>();
	private List<string> mFlagColors = new List<string>();
	private List<string> mFlagBadgeColors = new List<string>();

	/// <summary>
	/// Set from the row data by each show method, or to the player's own id by the
	/// leader-without-data branches; OnClickIcon sends it.
	/// </summary>
	private uint roleID;
	
	/// <summary>
	/// Stops InitData from loading the config lists more than once per instance.
	/// </summary>
	private bool init = false;
	
	public UILabel m_layer;

	public UILabel m_jifen = null;
	
	public UILabel m_damage ;

	public UILabel playerGuild;

	/// <summary>
	/// ranktype 1 builds a member row with an avatar, 0 a guild row with a flag and leader name,
	/// and 2 a role row from showInfo. Any other value sets only rank, name and score. The isleader
	/// and guildname arguments are not read.
	/// </summary>
	public void ShowItem(int ranktype, LeagueFightProxy.RankInfoData roleInfo, string guildname, bool isleader = false)
	{
		m_nullLabel.text = string.Empty;
        m_score.gameObject.SetActive(true);
		roleID = roleInfo.dwId;
		int rank = (int)roleInfo.dwRank;
		// The medal shows only for ranks 1 to 3. Every other rank hides it and resets the name
		// color, so a reused row loses the medal and tint from earlier data.
		if(rank <= 3 && rank > 0)
		{
			m_rankspr.gameObject.SetActive(true);
			switch(rank)
			{
			case 1:
				m_rankspr.spriteName = "Sanguo_UI_Bleitai_nb1";
				m_name.color = new Color(1f,0.61f,0.01f,1f);
				break;
			case 2:
				m_rankspr.spriteName = "Sanguo_UI_Bleitai_nb2";
				m_name.color = new Color(1f,0.31f,0.01f,1f);
				break;
			case 3:
				m_rankspr.spriteName = "Sanguo_UI_Bleitai_nb3";
				m_name.color = new Color(0.66f,0.01f,0.0f,1f);
				break;
			}
		}
		else
		{
			m_rankspr.gameObject.SetActive(false);
			m_name.color = new Color(0.31f,0.21f,0.16f,1f);
		}
		// Rank 0 counts as unranked, and only one of m_norank and m_rank holds text at a time.
		if(rank == 0)
		{
			m_norank.text = "[b]--";
			m_rank.text = string.Empty;
		}
		else
		{
			m_norank.text = string.Empty;
			m_rank.text = "[b]" + rank.ToString();
		}
		// "[b]" is NGUI bold markup. An empty wName leaves exactly "[b]", which later branches
		// test to take the name from another source; for example, with ranktype 2 the name then
		// comes from showInfo.roleName.
		m_name.text = "[b]" + roleInfo.wName;
		m_score.text ="[b]" + roleInfo.dwScore;

		if(ranktype == 1)
		{
			m_flagIcon.SetActive(false);
			if(roleInfo.memberData != null)
			{
				m_icon.SetActive(true);
				if(roleInfo.memberData.serverInfo != null)
				{
					ShowIcon(m_icon, (int)roleInfo.memberData.serverInfo.iconID, IconType.HeroIcon, 0);
					m_guild.gameObject.SetActive(false);
					// The guild here comes from GuildProxy's lobbyGuildInfo, not from roleInfo, so
					// every row on this path shows the same guild.
					GuildProxy guildProxy = Facade.Instance.RetrieveProxy(GuildProxy.NAME) as GuildProxy;
					if(guildProxy != null && guildProxy.lobbyGuildInfo != null)
					{
						ShowPlayerGuild(guildProxy.lobbyGuildInfo.serverInfo.leagueFlag.shape, guildProxy.lobbyGuildInfo.serverInfo.name);
					}
					else
					{
						// An empty name shows the placeholder flag, and false selects the
						// GuildBattleTitle00070 text instead of IngameUI0024.
						ShowPlayerGuild(0, string.Empty, false);
					}
					playerGuild.gameObject.SetActive(true);
					if(m_name.text == "[b]")
						m_name.text = "[b]" + roleInfo.memberData.serverInfo.name;
					m_nullLabel.text = string.Empty;
				}
				else
				{
					// Without serverInfo, the score is forced to "0". ShowPlayerGuild receives an
					// empty name, so it ignores the leagueFlag it is given and shows the
					// placeholder.
					m_nullLabel.text = string.Empty;
					m_name.text = string.Format("[b]{0}", roleInfo.wName);
					m_score.text = "[b]" + "0";
					m_guild.gameObject.SetActive(false);	
					ShowPlayerGuild(roleInfo.showInfo.leagueFlag, string.Empty, false);
					playerGuild.gameObject.SetActive(true);
				}
			}
			else
			{
				m_nullLabel.text = string.Empty;
				m_name.text = string.Format("[b]{0}", roleInfo.wName);
				m_score.text = "[b]" + "0";
				m_guild.gameObject.SetActive(false);	
				ShowPlayerGuild(roleInfo.showInfo.leagueFlag, string.Empty, false);
				playerGuild.gameObject.SetActive(true);
			}
		}
		else if(ranktype == 0)
		{
			// Guild rows show the composed flag instead of an avatar.
			m_icon.SetActive(false);

			m_flagIcon.SetActive(true);
			
			if(roleInfo.lobbyInfo != null)
			{
				// NGUI color tags draw the localized caption in one color, and the [-] closes it
				// before the leader name in another.
				m_guild.text = "[887467]" + Game.GetLanguageByKey("GuildHallUI0039") + ": [-][513c4e]" + roleInfo.lobbyInfo.leaderName;
				m_guild.gameObject.SetActive(true);
				playerGuild.gameObject.SetActive(false);
				
				// InitData runs before the flag is drawn, and only on this path.
				InitData();
				
				ShowIconSprite(roleInfo.lobbyInfo.leagueFlag);
				m_nullLabel.text = string.Empty;
				if(m_name.text == "[b]")
					m_name.text = "[b]" + roleInfo.lobbyInfo.name;
			}
			else
			{
				// Without lobbyInfo, the row shows a localized placeholder in m_nullLabel, blanks
				// name and guild text, and sets the score to 0.
				m_nullLabel.text = Game.GetLanguageByKey("GuildBattleTitle00049");
				m_guild.text = string.Empty;
				m_name.text = string.Empty;
				m_score.text = "[b]" + "0";
				m_guild.gameObject.SetActive(true);
				playerGuild.gameObject.SetActive(false);
			}
		}
		else if(ranktype == 2)
		{
			m_flagIcon.SetActive(false);
			// A null showInfo leaves the avatar and guild widgets as an earlier call set them.
			if(roleInfo.showInfo != null)
			{
				m_icon.SetActive(true);
				ShowIcon(m_icon, (int)roleInfo.showInfo.avatarId, IconType.HeroIcon, 0);
				m_guild.gameObject.SetActive(false);
				
				ShowPlayerGuild(roleInfo.showInfo.leagueFlag, roleInfo.showInfo.leagueName);
				playerGuild.gameObject.SetActive(true);
				if(m_name.text == "[b]")
					m_name.text = "[b]" + roleInfo.showInfo.roleName;
			}
			m_nullLabel.text = string.Empty;
		}
	}

	/// <summary>
	/// The guild name alone decides the display, and flagID is used only when the name is
	/// non-empty. The sprite name is the flag id plus one, padded to three digits, so 0 gives
	/// "Flag001" and 12 gives "Flag013". With an empty name, bl picks which localized text replaces
	/// the name.
	/// </summary>
	private void ShowPlayerGuild(int flagID, string guildName, bool bl = true)
	{
		// Both children are looked up under playerGuild by local path on every call.
		UISprite flag = PublicFunction.GetComponentByLocalPath<UISprite>(playerGuild.gameObject, "Sprite");
		UISprite nullflag = PublicFunction.GetComponentByLocalPath<UISprite>(playerGuild.gameObject, "bg");
		if(!string.IsNullOrEmpty(guildName))
		{
			nullflag.gameObject.SetActive(false);
			flag.gameObject.SetActive(true);
			flag.spriteName = string.Format("Flag{0:000}", flagID + 1);
			playerGuild.text = "[b]" + guildName;
		}
		else
		{
			nullflag.gameObject.SetActive(true);
			flag.gameObject.SetActive(false);
			if(bl)
				playerGuild.text = Game.GetLanguageByKey("IngameUI0024");
			else
				playerGuild.text = Game.GetLanguageByKey("GuildBattleTitle00070");
		}
	}

	/// <summary>
	/// Reads four guild config entries by id and splits each entry's Value on commas into its list.
	/// The init flag makes later calls do nothing.
	/// </summary>
	private void InitData()
	{
		if (!init)
		{
			SanGuo.DB.GuildBase mFlagColorBase = SanGuo.DB.DBStore.instance.getGuildBase(23);
			CommonFunc.StringSplitListValue(mFlagColorBase.Value, mFlagColors, ',');
			
			SanGuo.DB.GuildBase mFlagShapeBase = SanGuo.DB.DBStore.instance.getGuildBase(24);
			CommonFunc.StringSplitListValue(mFlagShapeBase.Value, mFlagShapes, ',');
			
			SanGuo.DB.GuildBase mFlagBadgeBase = SanGuo.DB.DBStore.instance.getGuildBase(25);
			CommonFunc.StringSplitListValue(mFlagBadgeBase.Value, mFlagBadge, ',');
			
			SanGuo.DB.GuildBase mFlagBadgeColorBase = SanGuo.DB.DBStore.instance.getGuildBase(46);
			CommonFunc.StringSplitListValue(mFlagBadgeColorBase.Value, mFlagBadgeColors, ',');
			
			init = true;
		}
	}
	
	/// <summary>
	/// Draws the flag shape with the same "Flag" plus three-digit naming as ShowPlayerGuild, so
	/// shape 4 gives "Flag005", and hides the badge sprite.
	/// </summary>
	public void ShowIconSprite(NGTLeagueFlagInfo info)
	{
		UISprite shapeSprite = PublicFunction.FindChildByNameInTager(m_flagIcon, "shapeSprite").GetComponent<UISprite>();
		UISprite badgeSprite = PublicFunction.FindChildByNameInTager(m_flagIcon, "badgeSprite").GetComponent<UISprite>();
		
		shapeSprite.spriteName = string.Format("Flag{0:000}", info.shape + 1);
		// MakePixelPerfect resets the sprite to its native size, so the 0.6 scale on the next line
		// always applies to that size rather than piling onto an earlier scale.
		shapeSprite.MakePixelPerfect();
		shapeSprite.transform.localScale = Vector3.one * 0.6f;

		{
			badgeSprite.gameObject.SetActive(false);
		}
		
		Vector3 transv3 = badgeSprite.transform.localPosition;
	}
	
	/// <summary>
	/// Reuses the child named "IconPrefab(Clone)" by handing it to GetIconByKey to refill, and
	/// destroys every other child of iconPar. If no such child exists, it requests a new icon, then
	/// re-parents, resets and renames whatever icon comes back.
	/// </summary>
	private void ShowIcon(GameObject iconPar, int heroId, IconType iconType, int count){
		GameObject icon = null;
		Transform iconPrefabTra = iconPar.transform;
		bool status = false;
		for(int i=iconPrefabTra.childCount-1; i>=0; i--){
			GameObject child = iconPrefabTra.GetChild(i).gameObject;
			if(child.name =="IconPrefab(Clone)"){
				icon = Game.GetResourceManager().GetIconByKey( child, heroId, iconType, 10, IconSize.Fine);
				status = true;
			}else{
				NGUITools.Destroy(child);
			}
		}
		// No reusable child was found, so null asks the resource manager to create a fresh icon.
		if(!status){
			icon = Game.GetResourceManager().GetIconByKey( null, heroId, iconType, 10, IconSize.Fine);
		}
		if(icon != null){
			// Enables the collider so NGUI can deliver the click to the icon.
			BoxCollider iconBoxCollider = icon.GetComponent<BoxCollider>();
			if(iconBoxCollider != null){
				iconBoxCollider.enabled = true;
			}
			// Assigning onClick replaces any earlier handler, so a reused icon never stacks
			// several OnClickIcon calls.
			UIEventListener.Get(icon).onClick = OnClickIcon;
			Transform iconTra = icon.transform;
			iconTra.parent = iconPar.transform;
			iconTra.localPosition = Vector3.zero;
			iconTra.localRotation = Quaternion.identity;
			iconTra.localScale = new Vector3(0.55f,0.55f,0.55f);
			// The fixed name lets the next ShowIcon call find and reuse this icon instead of
			// destroying it.
			icon.name = "IconPrefab(Clone)";
		}
	}
	
	/// <summary>
	/// Opens the profile window on the top UI layer, then requests chat info for the stored roleID.
	/// The clicked object itself is not used.
	/// </summary>
	private void OnClickIcon(GameObject obj)
	{
		Game.GetUIManager().OpenWnd(PlayerRPGWnd.NAME,true,false,null,EUILayer.MaxLayer);
		ChatProxy _ChatProxy = Facade.Instance.RetrieveProxy(ChatProxy.NAME) as ChatProxy;
		_ChatProxy.SendReqChatInfo(roleID);
	}
	
	/// <summary>
	/// Blanks every text field and hides the flag, damage and layer widgets while data loads. The
	/// medal is cleared by emptying its sprite name rather than by deactivating it.
	/// </summary>
	public void ShowItemLoad()
	{
		m_name.text = string.Empty;
		m_nullLabel.text = Game.GetLanguageByKey("Des0xDC02");
		m_rank.text = string.Empty;
		m_guild.text= string.Empty;
		m_norank.text= string.Empty;
		m_guild.gameObject.SetActive(true);
		playerGuild.gameObject.SetActive(false);
		m_score.text = string.Empty;
		m_rankspr.spriteName = string.Empty;
		// Unity's Object.Destroy takes effect at the end of the frame, so childCount stays
		// constant inside this loop and every child is reached.
		for (int i=0;i<m_icon.transform.childCount;i++)
		{
			UnityEngine.Object.Destroy(m_icon.transform.GetChild(i).gameObject);
		}
		m_flagIcon.SetActive(false);
		m_jifen.text = string.Empty;
		m_layer.gameObject.SetActive(false);
		m_damage.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// When data is null and isleader is set, the row is built from PlayerProxy's playerBaseInfo
	/// with rank "--" and no score. Otherwise it is filled from data.roleRank and data.roleform.
	/// </summary>
	public void showItemGetStar(GetStarProxy.GetStarRankInfo data, bool isleader)
	{
		m_nullLabel.text = string.Empty;
		if(data == null && isleader)
		{
			m_norank.text = "[b]--";
			m_rank.text = string.Empty;
			m_layer.text = string.Empty;
			PlayerProxy _PlayerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
			if(_PlayerProxy != null)
			{
				m_name.text = "[b]" + _PlayerProxy.playerBaseInfo.name;
				roleID = _PlayerProxy.playerBaseInfo.userID;
				ShowIcon(m_icon, (int)_PlayerProxy.playerBaseInfo.playerPicID, IconType.HeroIcon, 0);
				// A leagueID of 0 means no guild. Both placeholder calls pass an empty name, so
				// their flag ids 0 and 1 have no effect.
				if(_PlayerProxy.playerBaseInfo.leagueID != 0)
				{
					GuildProxy guildProxy = Facade.Instance.RetrieveProxy(GuildProxy.NAME) as GuildProxy;
					if(guildProxy != null && guildProxy.lobbyGuildInfo != null)
					{
						m_guild.gameObject.SetActive(false);
						ShowPlayerGuild(guildProxy.lobbyGuildInfo.serverInfo.leagueFlag.shape, guildProxy.lobbyGuildInfo.serverInfo.name);
						playerGuild.gameObject.SetActive(true);
					}
					else
					{
						m_guild.gameObject.SetActive(false);
						ShowPlayerGuild(0, string.Empty);
						playerGuild.gameObject.SetActive(true);
					}
				}
				else
				{
					m_guild.gameObject.SetActive(false);
					ShowPlayerGuild(1, string.Empty);
					playerGuild.gameObject.SetActive(true);
				}
			}
		}
		else 
		{
			roleID = data.roleRank.uid;
			int rank = (int)data.roleRank.rank;
			// m_layer carries this event's score and is shown only on ranked rows.
			m_layer.gameObject.SetActive(true);
			if(rank <= 3 && rank > 0)
			{
				m_rankspr.gameObject.SetActive(true);
				switch(rank)
				{
				case 1:
					m_rankspr.spriteName = "Sanguo_UI_Bleitai_nb1";
					m_name.color = new Color(1f,0.61f,0.01f,1f);
					break;
				case 2:
					m_rankspr.spriteName = "Sanguo_UI_Bleitai_nb2";
					m_name.color = new Color(1f,0.31f,0.01f,1f);
					break;
				case 3:
					m_rankspr.spriteName = "Sanguo_UI_Bleitai_nb3";
					m_name.color = new Color(0.66f,0.01f,0.0f,1f);
					break;
				}
			}
			else
			{
				m_rankspr.gameObject.SetActive(false);
				m_name.color = new Color(0.31f,0.21f,0.16f,1f);
			}
			if(rank == 0)
			{
				m_norank.text = "[b]--";
				m_rank.text = string.Empty;
			}
			else
			{
				m_norank.text = string.Empty;
				m_rank.text = "[b]" + rank.ToString();
			}
			m_layer.text =  "[b]" + data.roleRank.score;
			m_name.text = "[b]" + (data.roleform.showInfo != null ? data.roleform.showInfo.roleName : string.Empty);
			if(data.roleform.showInfo != null)
			{
				ShowIcon(m_icon, (int)data.roleform.showInfo.avatarId, IconType.HeroIcon, 0);
				m_guild.gameObject.SetActive(false);
				
				ShowPlayerGuild(data.roleform.showInfo.leagueFlag, data.roleform.showInfo.leagueName);
				playerGuild.gameObject.SetActive(true);
				if(m_name.text == "[b]")
					m_name.text = "[b]" + data.roleform.showInfo.roleName;
			}
		}
	}

	/// <summary>
	/// Follows showItemGetStar step for step, except that the score goes to m_damage and the guild
	/// display depends on the lobby guild.
	/// </summary>
	public void showItemGuildDamage(LegionCheckpointProxy.GetStarRankInfo data, bool isleader)
	{
		m_nullLabel.text = string.Empty;
		if(data == null && isleader)
		{
			m_norank.text = "[b]--";
			m_rank.text = string.Empty;
			m_damage.text = string.Empty;
			PlayerProxy _PlayerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
			if(_PlayerProxy != null)
			{
				m_name.text = "[b]" + _PlayerProxy.playerBaseInfo.name;
				roleID = _PlayerProxy.playerBaseInfo.userID;
				ShowIcon(m_icon, (int)_PlayerProxy.playerBaseInfo.playerPicID, IconType.HeroIcon, 0);
				if(_PlayerProxy.playerBaseInfo.leagueID != 0)
				{
					GuildProxy guildProxy = Facade.Instance.RetrieveProxy(GuildProxy.NAME) as GuildProxy;
					if(guildProxy != null && guildProxy.lobbyGuildInfo != null)
					{
						m_guild.gameObject.SetActive(false);
						ShowPlayerGuild(guildProxy.lobbyGuildInfo.serverInfo.leagueFlag.shape, guildProxy.lobbyGuildInfo.serverInfo.name);
						playerGuild.gameObject.SetActive(true);
					}
					else
					{
						m_guild.gameObject.SetActive(false);
						ShowPlayerGuild(0, string.Empty);
						playerGuild.gameObject.SetActive(true);
					}
				}
				else
				{
					m_guild.gameObject.SetActive(false);
					// With leagueID 0, the row shows the placeholder with the IngameUI0024 text.
					ShowPlayerGuild(0, string.Empty);
					playerGuild.gameObject.SetActive(true);
				}
			}
		}
		else 
		{
			roleID = data.roleRank.uid;
			int rank = (int)data.roleRank.rank;
			m_damage.gameObject.SetActive(true);
			if(rank <= 3 && rank > 0)
			{
				m_rankspr.gameObject.SetActive(true);
				switch(rank)
				{
				case 1:
					m_rankspr.spriteName = "Sanguo_UI_Bleitai_nb1";
					m_name.color = new Color(1f,0.61f,0.01f,1f);
					break;
				case 2:
					m_rankspr.spriteName = "Sanguo_UI_Bleitai_nb2";
					m_name.color = new Color(1f,0.31f,0.01f,1f);
					break;
				case 3:
					m_rankspr.spriteName = "Sanguo_UI_Bleitai_nb3";
					m_name.color = new Color(0.66f,0.01f,0.0f,1f);
					break;
				}
			}
			else
			{
				m_rankspr.gameObject.SetActive(false);
				m_name.color = new Color(0.31f,0.21f,0.16f,1f);
			}
			if(rank == 0)
			{
				m_norank.text = "[b]--";
				m_rank.text = string.Empty;
			}
			else
			{
				m_norank.text = string.Empty;
				m_rank.text = "[b]" + rank.ToString();
			}
			m_damage.text = "[b]" + data.roleRank.score;
			m_name.text = "[b]" + (data.roleform.showInfo != null ? data.roleform.showInfo.roleName : string.Empty);
			if(data.roleform.showInfo != null)
			{
				ShowIcon(m_icon, (int)data.roleform.showInfo.avatarId, IconType.HeroIcon, 0);

				// The role's guild shows only when its leagueId matches the lobby guild's id; any
				// other guild gets the placeholder with the GuildBattleTitle00070 text. Without a
				// GuildProxy or lobbyGuildInfo, playerGuild keeps its earlier content.
				GuildProxy guildProxy = Facade.Instance.RetrieveProxy(GuildProxy.NAME) as GuildProxy;
				if(guildProxy != null && guildProxy.lobbyGuildInfo != null)
				{
					if(data.roleform.showInfo.leagueId != guildProxy.lobbyGuildInfo.serverInfo.id)
					{
						ShowPlayerGuild(0, string.Empty, false);
					}
					else
					{
						ShowPlayerGuild(data.roleform.showInfo.leagueFlag, data.roleform.showInfo.leagueName);
					}
				}

				m_guild.gameObject.SetActive(false);
				
				playerGuild.gameObject.SetActive(true);
				if(m_name.text == "[b]")
					m_name.text = "[b]" + data.roleform.showInfo.roleName;
			}
		}
	}


	/// <summary>
	/// Follows the same structure as showItemGetStar, but the score goes to m_jifen and m_layer is
	/// always hidden.
	/// </summary>
	public void showItemGetSnow(SnowManProxy.GetStarRankInfo data, bool isleader)
	{
		m_nullLabel.text = string.Empty;
		m_layer.gameObject.SetActive(false);
		if(data == null && isleader)
		{
			m_norank.text = "[b]--";
			m_rank.text = string.Empty;
			m_jifen.text = string.Empty;
			PlayerProxy _PlayerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
			if(_PlayerProxy != null)
			{
				m_name.text = "[b]" + _PlayerProxy.playerBaseInfo.name;
				roleID = _PlayerProxy.playerBaseInfo.userID;
				ShowIcon(m_icon, (int)_PlayerProxy.playerBaseInfo.playerPicID, IconType.HeroIcon, 0);
				if(_PlayerProxy.playerBaseInfo.leagueID != 0)
				{
					GuildProxy guildProxy = Facade.Instance.RetrieveProxy(GuildProxy.NAME) as GuildProxy;
					if(guildProxy != null && guildProxy.lobbyGuildInfo != null)
					{
						m_guild.gameObject.SetActive(false);
						ShowPlayerGuild(guildProxy.lobbyGuildInfo.serverInfo.leagueFlag.shape, guildProxy.lobbyGuildInfo.serverInfo.name);
						playerGuild.gameObject.SetActive(true);
					}
					else
					{
						m_guild.gameObject.SetActive(false);
						ShowPlayerGuild(0, string.Empty);
						playerGuild.gameObject.SetActive(true);
					}
				}
				else
				{
					m_guild.gameObject.SetActive(false);
					ShowPlayerGuild(0, string.Empty);
					playerGuild.gameObject.SetActive(true);
				}
			}
		}
		else 
		{
			roleID = data.roleRank.uid;
			int rank = (int)data.roleRank.rank;
			if(rank <= 3 && rank > 0)
			{
				m_rankspr.gameObject.SetActive(true);
				switch(rank)
				{
				case 1:
					m_rankspr.spriteName = "Sanguo_UI_Bleitai_nb1";
					m_name.color = new Color(1f,0.61f,0.01f,1f);
					break;
				case 2:
					m_rankspr.spriteName = "Sanguo_UI_Bleitai_nb2";
					m_name.color = new Color(1f,0.31f,0.01f,1f);
					break;
				case 3:
					m_rankspr.spriteName = "Sanguo_UI_Bleitai_nb3";
					m_name.color = new Color(0.66f,0.01f,0.0f,1f);
					break;
				}
			}
			else
			{
				m_rankspr.gameObject.SetActive(false);
				m_name.color = new Color(0.31f,0.21f,0.16f,1f);
			}
			if(rank == 0)
			{
				m_norank.text = "[b]--";
				m_rank.text = string.Empty;
			}
			else
			{
				m_norank.text = string.Empty;
				m_rank.text = "[b]" + rank.ToString();
			}
			// For example, a score of 250 gives "[b][ff7e00]250 [-][4f392c]" followed by the
			// localized suffix, so the number and the suffix are drawn in different colors.
			m_jifen.text = string.Format("[b][ff7e00]{0} [-][4f392c]",data.roleRank.score)+Game.GetLanguageByKey("GuildBattleTitle00040");
			m_name.text = "[b]" + (data.roleform.showInfo != null ? data.roleform.showInfo.roleName : string.Empty);
			if(data.roleform.showInfo != null)
			{
				ShowIcon(m_icon, (int)data.roleform.showInfo.avatarId, IconType.HeroIcon, 0);

				m_guild.gameObject.SetActive(false);
				
				                   ShowPlayerGuild(data.roleform.showInfo.leagueFlag, data.roleform.showInfo.leagueName);
				playerGuild.gameObject.SetActive(true);
				if(m_name.text == "[b]")
					m_name.text = "[b]" + data.roleform.showInfo.roleName;
			}
		}
	}
}
