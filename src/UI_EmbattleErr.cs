/*
 * The formation error tip panel that UI_HeroExceed holds a reference to; the screen only keeps it.
 */
using UnityEngine;

public class UI_EmbattleErr : MonoBehaviour
{
}
