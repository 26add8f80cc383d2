/*
 * Spins m_rotBackT about its local back axis at m_initSpeed degrees per second each frame.
 */
using UnityEngine;

public class BattleUIRotate : MonoBehaviour {
    public Transform m_rotBackT; //UI v骟转的物体
    public float m_initSpeed = 0f;
    public bool m_ignoreTimeScale;
    float m_currSpeed = 0f;
    Vector3 mTmpBackVec3 = Vector3.back;

    void Update () {
        if (m_ignoreTimeScale)
        {
            if (Time.timeScale != 0)
            {
                // Speed 90 at timeScale 0.5 becomes 180, and scaled deltaTime halves it back to 90
                // per real second.
                m_currSpeed = m_initSpeed / Time.timeScale;
            }
        }
        else
        {
            m_currSpeed = m_initSpeed;
        }
        m_rotBackT.Rotate(mTmpBackVec3, m_currSpeed * Time.deltaTime, Space.Self);
    }
}
