using UnityEngine;

namespace Battle
{
	//キャラクターモデルの相対的な座標
	public class AnimCurvePos
	{
		//アニメーションの時刻
		public float time;
		//表示位置
		public Vector3 pos;
	}
}
