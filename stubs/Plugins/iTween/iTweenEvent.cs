// Stand-in for the iTween visual editor components: iTweenEvent (a named tween set up on an
// object, played on enable or on Play) and iTweenPath (a named list of path nodes).
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTweenEvent : MonoBehaviour
{
	public enum TweenType
	{
		MoveTo,
		ScaleTo,
		RotateTo,
		FadeTo,
		ColorTo,
		ValueTo,
		ShakePosition,
		ShakeRotation,
	}

	public string tweenName = "";
	public TweenType type = TweenType.MoveTo;
	public bool playAutomatically = true;
	public float delay = 0f;
	/// <summary>The tween's arguments, as for iTween.Hash.</summary>
	public Hashtable values = new Hashtable();

	void OnEnable()
	{
		if (playAutomatically) Play();
	}

	/// <summary>Starts the tween on this object, replacing a running one of the same name.</summary>
	public void Play()
	{
		Stop();
		Hashtable args = new Hashtable(values);
		args["name"] = tweenName;
		if (delay > 0f && !args.ContainsKey("delay")) args["delay"] = delay;
		switch (type)
		{
			case TweenType.MoveTo: iTween.MoveTo(gameObject, args); break;
			case TweenType.ScaleTo: iTween.ScaleTo(gameObject, args); break;
			case TweenType.RotateTo: iTween.RotateTo(gameObject, args); break;
			case TweenType.FadeTo: iTween.FadeTo(gameObject, args); break;
			case TweenType.ColorTo: iTween.ColorTo(gameObject, args); break;
			case TweenType.ValueTo: iTween.ValueTo(gameObject, args); break;
			case TweenType.ShakePosition: iTween.ShakePosition(gameObject, args); break;
			case TweenType.ShakeRotation: iTween.ShakeRotation(gameObject, args); break;
		}
	}

	public void Stop() { iTween.StopByName(gameObject, tweenName); }
}

public class iTweenPath : MonoBehaviour
{
	static readonly Dictionary<string, iTweenPath> paths = new Dictionary<string, iTweenPath>();

	public string pathName = "";
	public List<Vector3> nodes = new List<Vector3>() { Vector3.zero, Vector3.zero };

	public int nodeCount { get { return nodes.Count; } }

	void OnEnable()
	{
		if (!string.IsNullOrEmpty(pathName)) paths[pathName.ToLowerInvariant()] = this;
	}

	void OnDisable()
	{
		iTweenPath registered;
		if (!string.IsNullOrEmpty(pathName) && paths.TryGetValue(pathName.ToLowerInvariant(), out registered) && registered == this)
			paths.Remove(pathName.ToLowerInvariant());
	}

	/// <summary>The nodes of the enabled path with that name, or null when there is none.</summary>
	public static Vector3[] GetPath(string requestedName)
	{
		iTweenPath path;
		if (requestedName != null && paths.TryGetValue(requestedName.ToLowerInvariant(), out path) && path != null)
			return path.nodes.ToArray();
		Debug.LogWarning("iTweenPath: no enabled path named " + requestedName);
		return null;
	}
}
