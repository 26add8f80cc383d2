/*
 * A skill icon of the hero breakthrough panel (UI_HeroExceed); the panel opens the skill's details
 * when it is clicked.
 */
using UnityEngine;

public class UI_SkillUpgrade : MonoBehaviour
{
}
