/*
 * The postman model on the main city gate. It shows its mail mark while unread mail waits
 * (isOpen, kept across scene loads) and its snowman mark while the snowman quiz has an answer
 * pending. The live instance registers itself on Awake; GetMajorPostManHandle is null when the
 * main city is not loaded.
 */
using UnityEngine;

public class MajorPostManHandle : MonoBehaviour
{
	public static bool isOpen = false;

	private static MajorPostManHandle instance = null;

	//邮件提示
	public GameObject m_postMark;
	//雪人答题提示
	public GameObject m_snowManMark;

	public static MajorPostManHandle GetMajorPostManHandle()
	{
		return instance;
	}

	void Awake()
	{
		instance = this;
	}

	void Start()
	{
		if (isOpen)
			OpenPost();
		else
			ClosePost();
	}

	void OnDestroy()
	{
		if (instance == this)
			instance = null;
	}

	public void OpenPost()
	{
		if (m_postMark != null)
			m_postMark.SetActive(true);
	}

	public void ClosePost()
	{
		if (m_postMark != null)
			m_postMark.SetActive(false);
	}

	public void SnowManState(bool haveAns)
	{
		if (m_snowManMark != null)
			m_snowManMark.SetActive(haveAns);
	}
}
