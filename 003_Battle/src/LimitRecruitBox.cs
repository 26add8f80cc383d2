using UnityEngine;

/// <summary>
/// The reward box part of the limited recruit window; the window holds it by reference only.
/// </summary>
public class LimitRecruitBox : MonoBehaviour
{
}
