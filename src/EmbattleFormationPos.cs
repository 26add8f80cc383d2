/*
 * One slot of a formation grid. pos is the slot number, item the hero card placed on it (null when
 * empty), noIcon the empty-slot marker. muid/mtid/playerID/heroType describe the placed hero the
 * same way the card does. EffOne shows the slot's effect for the given seconds.
 */
using UnityEngine;

public class EmbattleFormationPos : MonoBehaviour
{
	public int pos;

	public GameObject item;

	public GameObject noIcon;

	public GameObject eff;

	public ulong muid;

	public int mtid;

	public uint playerID;

	public EmbattleProxy.HeroType heroType = EmbattleProxy.HeroType.Mine;

	public void EffOne(float time)
	{
		if (eff == null)
		{
			return;
		}
		CancelInvoke("HideEff");
		eff.SetActive(false);
		eff.SetActive(true);
		Invoke("HideEff", time);
	}

	void HideEff()
	{
		if (eff != null)
		{
			eff.SetActive(false);
		}
	}
}
