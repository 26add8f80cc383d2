using UnityEngine;

/// <summary>
/// The "more opponents" part of the arena window; the window holds it by reference only.
/// </summary>
public class ArenaSingleMatchMore : MonoBehaviour
{
}
