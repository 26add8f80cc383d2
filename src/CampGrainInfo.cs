/*
 * Plain data holder for a player's grain-raiding counters; with no methods, other code reads and
 * writes its public fields directly.
 */
using UnityEngine;

/// <summary>
/// Every field, status included, is an unsigned uint.
/// </summary>
public class CampGrainInfo
{
	/// <summary>
	/// 已抢夺次数
	/// </summary>
	public uint robCount;
	
	/// <summary>
	/// 刷新次数
	/// </summary>
	public uint refleshCount;
	
	/// <summary>
	/// 是否开启
	/// </summary>
	public uint status;
	
	/// <summary>
	/// 已被抢夺的次数
	/// </summary>
	public uint robbedCount;

	/// <summary>
	/// 剩余粮草
	/// </summary>
	public uint remainCount;

	/// <summary>
	/// 已购买数量
	/// </summary>
	public uint buycount;
}
