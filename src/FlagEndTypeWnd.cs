/*
 * Opens the flag-battle result window and passes its two texts and the win flag to the window's
 * component.
 */
using UnityEngine;
using CALNEREN.Patterns;
using SanGuo.DB;
using SanGuo.Protocol;

public class FlagEndTypeWnd : BaseWnd
{
	public new static string NAME = "FlagEndTypeWnd";
	public FlagEndTypeWndComponent mFlagEndComp;

	public FlagEndTypeWnd()
		: base(NAME)
	{
	}

	protected override void OnOpen(object transData)
	{
		base.OnOpen(transData);
		mFlagEndComp = WndRootGameobject.GetComponent<FlagEndTypeWndComponent>();
		if(mFlagEndComp !=null)
		{
			// transData must be a FlagEndData, because any other type makes the cast throw. The
			// embattle window is closed only when data came with the open call.
			if(transData !=null)
			{
				Game.GetUIManager().CloseWnd(AttackEmbattleWnd.NAME);

				FlagEndData tempFlagEndData;
				tempFlagEndData = (FlagEndData)transData;
				mFlagEndComp.ShowLeagueEnd(tempFlagEndData.GetTest,tempFlagEndData.GetTips,tempFlagEndData.GetWin);
			}
		}
	}

	/// <summary>
	/// Carries the result. Values are set through methods and read through the Get properties, and
	/// unset strings stay empty.
	/// </summary>
	public class FlagEndData
	{
		private string test = string.Empty;
		private string tips = string.Empty;
		private bool win;
		public FlagEndData()
		{
		}

		public void SetTips(string value)
		{
			tips = value;
		}

		public string GetTips 
		{
			get { return tips; }
		}

		public void SetTest(string value)
		{
			test = value;
		}

		public void SetWin(bool value)
		{
			win = value;
		}
		public string GetTest
		{
			get { return test; }
		}
		public bool GetWin
		{
			get { return win; }
		}
	}
}
