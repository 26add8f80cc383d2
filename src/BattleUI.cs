using UnityEngine;

/// <summary>
/// The battle's speed panel: each speed button raises changeGameSpeedEvent with its speed (1, 2,
/// 3 …, in the order of speedBtns).
/// </summary>
public class BattleUI : MonoBehaviour
{
    public delegate void ChangeGameSpeedDelegate(int speed);
    public event ChangeGameSpeedDelegate changeGameSpeedEvent;

    public GameObject[] speedBtns;

    public void Init()
    {
        if (speedBtns == null)
        {
            return;
        }
        for (int i = 0; i < speedBtns.Length; i++)
        {
            int speed = i + 1;
            UIEventListener.Get(speedBtns[i]).onClick = delegate (GameObject go) { ChangeGameSpeed(speed); };
        }
    }

    public void Release()
    {
        changeGameSpeedEvent = null;
    }

    public void SetActive(bool active)
    {
        gameObject.SetActive(active);
    }

    public void ChangeGameSpeed(int speed)
    {
        if (changeGameSpeedEvent != null)
        {
            changeGameSpeedEvent(speed);
        }
    }
}
