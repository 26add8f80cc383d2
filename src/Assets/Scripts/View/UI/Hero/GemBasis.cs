/*
 * Holds the per-socket state that Gem fills in: gem ID, open flag, position, cell ID, bag flag,
 * the gem and cell-type table rows and the gem property map. It is all public getters and setters
 * with no logic. The two table rows start as empty objects rather than null, so anything read
 * before Gem.InitGem runs sees defaults.
 */
using System.Collections.Generic;
using CALNEREN.Patterns;
using SanGuo.DB;
using Assets.Scripts.View.UI.Hero;
using UnityEngine;

namespace Assets.Scripts.View.UI.Hero
{
	public class GemBasis
	{
		/// <summary>
		/// Gem searches the bag for a fitting gem only when this is 0.
		/// </summary>
		int gemID;
		bool openGem;
		int pos;
		int cellID;
		bool haveGem;
		SanGuo.DB.Gem gemDB = new SanGuo.DB.Gem();
		GemCellType cellTypeDB = new GemCellType();
		Dictionary<CommonDefine.HeroProperty, CalculateProperty.HeroPropertyData> gemProperty = new Dictionary<CommonDefine.HeroProperty, CalculateProperty.HeroPropertyData>();
		public GemBasis()
		{

		}
		public SanGuo.DB.Gem GemDB
		{
			get { return gemDB; }
			set { gemDB = value; }
		}

		public GemCellType CellTypeDB
		{
			get { return cellTypeDB; }
			set { cellTypeDB = value; }
		}

		public int GemID
		{
			get { return gemID; }
			set { gemID = value; }
		}
		
		public bool OpenGem
		{
			get { return openGem; }
			set { openGem = value; }
		}
		
		public int Pos
		{
			get { return pos; }
			set { pos = value; }
		}
		
		public int CellID
		{
			get { return cellID; }
			set { cellID = value; }
		}
		
		public bool HaveGem
		{
			get { return haveGem; }
			set { haveGem = value; }
		}

		public Dictionary<CommonDefine.HeroProperty, CalculateProperty.HeroPropertyData> GemProperty
		{
			get { return gemProperty; }
			set { gemProperty = value; }
		}
	}
}
