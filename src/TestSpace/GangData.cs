/*
 * Plain data holder for a gang's id, name, level, times, costs and counts.
 */
namespace  TestSpace{
	public class GangData
	{
		public int Id;
		public string Name;
		public int Lv;
		public int LessTime;
		public int OpenMoney;
		public int Consumption;
		public int LessNum;
	}
}
