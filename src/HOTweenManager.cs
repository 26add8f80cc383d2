/*
 * Endless back-and-forth moves the guide puts on its pointers: RepeatXTween swings an object along
 * x at a fixed y and z, RepeatYTween between two points that differ in x and y. Each call replaces
 * the object's previous move.
 */
using UnityEngine;

public static class HOTweenManager
{
	public static void RepeatXTween(GameObject go, float duration, float fromX, float toX, float y, float z)
	{
		RepeatTween(go, duration, new Vector3(fromX, y, z), new Vector3(toX, y, z));
	}

	public static void RepeatYTween(GameObject go, float duration, float fromX, float toX, float fromY, float toY, float z)
	{
		RepeatTween(go, duration, new Vector3(fromX, fromY, z), new Vector3(toX, toY, z));
	}

	private static void RepeatTween(GameObject go, float duration, Vector3 from, Vector3 to)
	{
		if (go == null)
		{
			return;
		}
		go.transform.localPosition = from;
		TweenPosition tween = TweenPosition.Begin(go, duration, to);
		tween.from = from;
		tween.to = to;
		tween.style = UITweener.Style.PingPong;
	}
}
