/*
 * Rocks the attached transform in a loop: it swings on Z between 0 and m_shake degrees for
 * m_shakeTime seconds, then rests at zero for m_stopTime seconds. m_currTime is reset only when a
 * new shake begins, so the rest check compares against the sum of both times.
 */
using UnityEngine;

public class GuildBeastShake : MonoBehaviour {

	bool isShake = false;
	Transform m_thisT;
	float m_currTime = 0;

	public float m_shakeTime = 0.5f;
	public float m_stopTime = 2f;
	public float m_shake = 2;

	void Start () {
		m_thisT = gameObject.transform;
	}

	void Update () {

		m_currTime += Time.deltaTime;

		if (isShake)
		{
			if (m_currTime >= m_shakeTime)
			{
				isShake = false;
				m_thisT.localEulerAngles = Vector3.zero;
				return;
			}

			// PingPong on Time.time * 1000 oscillates very fast, so the icon jitters rather than
			// swings.
			m_thisT.localEulerAngles = new Vector3(0, 0, Mathf.PingPong(Time.time * 1000, m_shake));
		}
		else
		{
			if (m_currTime >= m_shakeTime + m_stopTime)
			{
				m_currTime = 0;
				isShake = true;
				m_thisT.localEulerAngles = Vector3.zero;
			}
		}
	}
}
