/*
 * Describes one gem socket on a hero. InitGem sets the socket's gem ID, open flag, position and
 * cell type from the tables and computes the gem's properties. It also flags whether the bag holds
 * a gem that fits the socket. SetGem swaps in another gem, and RefreshGem recomputes the bag flag
 * after the bag changes.
 */
using System.Collections.Generic;
using CALNEREN.Patterns;
using SanGuo.DB;
using Assets.Scripts.View.UI.Hero;

public class Gem : GemBasis
{
	public Gem(int tid, bool bl, int pos, int cellID)
	{
		InitGem(tid, bl, pos, cellID);
	}

	public Gem()
	{
	}

	public void InitGem(int tid, bool bl, int pos, int cellID)
	{
		GemID = tid;
		OpenGem = bl;
		Pos = pos;
		CellID = cellID;

		// An ID missing from the table keeps the existing GemDB, so GemProperty below is computed
		// from that object.
		if (DBStore.instance.GemDic().ContainsKey(GemID))
		{
			GemDB = DBStore.instance.getGem(GemID);
		}

		if (DBStore.instance.GemCellTypeDic().ContainsKey(CellID))
		{
			CellTypeDB = DBStore.instance.getGemCellType(CellID);
		}
		if (GemDB != null)
		{
			CalculateProperty cp = new CalculateProperty();
			GemProperty = cp.GemProperty(GemDB);
		}

		HaveGem = JudgeBagGem(); 
	}

	public void SetGem(int tid)
	{
		GemID = tid;
		// Unlike InitGem, there is no table check here. When getGem returns null, GemProperty
		// keeps its previous value.
		GemDB = DBStore.instance.getGem(GemID);
		if (GemDB != null)
		{
			CalculateProperty cp = new CalculateProperty();
			GemProperty = cp.GemProperty(GemDB);
		}

		HaveGem = JudgeBagGem();
	}
	//判断宝石孔是否可镶嵌该宝石
	public  bool JudgeSuitable(int gemID)
	{
		SanGuo.DB.Gem gem = DBStore.instance.getGem(gemID);
		// A gem fits only when its PropID is listed in this cell type's AvailableGem.
		if (gem != null && CellTypeDB != null && CellTypeDB.AvailableGem.Contains(gem.PropID))
		{
			return true;
		}

		return false;
	}

	public void RefreshGem()
	{
		HaveGem = JudgeBagGem(); 
	}

	private bool JudgeBagGem() 
	{
		PlayerBagProxy playbag = Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
		List<PlayerBagProxy.PackItem> packList = new List<PlayerBagProxy.PackItem>(playbag.packItems.Values);
		// The bag is searched only when GemID is 0 and the player level unlocks the gem feature;
		// any other socket yields false.
		if (GemID == 0 && CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UP_NEWEQUIP_GEM, 0) && packList.Count > 0)
		{
			for (int i = 0; i < packList.Count; i++) 
			{
				// A bag entry counts when it is a gem item, its PropID fits this cell and at least
				// one is held.
				if (packList[i].clientInfo.ItemType == (uint)PlayerBagProxy.BagItemType.GEM
				    && CellTypeDB != null && CellTypeDB.AvailableGem.Contains(DBStore.instance.getGem(packList[i].clientInfo.ItemID).PropID)
				    && packList[i].serverInfo.count > 0)
				{
					return true;
				}
			}
		}
		return false;
	}

}
