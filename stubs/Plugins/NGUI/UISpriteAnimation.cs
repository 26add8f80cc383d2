// Stand-in for NGUI's UISpriteAnimation (with the PlayUIEff/mIsReversePlay the client calls):
// steps a UISprite through the atlas sprites whose names start with namePrefix, on the frame loop.
using System.Collections.Generic;
using UnityEngine;

public class UISpriteAnimation : MonoBehaviour
{
	public int framesPerSecond = 30;
	public string namePrefix = "";
	public bool loop = true;
	public bool isPlaying = true;
	/// <summary>Plays the frames from last to first.</summary>
	public bool mIsReversePlay = false;

	UISprite mSprite;
	/// <summary>Seconds since the first frame of the current run.</summary>
	float mElapsed = 0f;
	int mShown = -1;
	readonly List<string> mSpriteNames = new List<string>();

	void Start() { RebuildSpriteList(); }

	void Update()
	{
		if (!isPlaying || framesPerSecond <= 0) return;
		if (mSpriteNames.Count == 0) RebuildSpriteList();
		int count = mSpriteNames.Count;
		if (count < 2)
		{
			if (!loop) isPlaying = false;
			return;
		}
		mElapsed += Time.deltaTime;
		int frame = Mathf.FloorToInt(mElapsed * framesPerSecond);
		if (frame >= count)
		{
			if (loop) frame %= count;
			else
			{
				frame = count - 1;
				isPlaying = false;
			}
		}
		ShowFrame(frame);
	}

	void ShowFrame(int frame)
	{
		if (mSprite == null || mSpriteNames.Count == 0 || frame == mShown) return;
		mShown = frame;
		mSprite.spriteName = mSpriteNames[mIsReversePlay ? mSpriteNames.Count - 1 - frame : frame];
	}

	void RebuildSpriteList()
	{
		if (mSprite == null) mSprite = GetComponent<UISprite>();
		mSpriteNames.Clear();
		if (mSprite != null && mSprite.atlas != null)
		{
			List<UISpriteData> sprites = mSprite.atlas.spriteList;
			for (int i = 0, imax = sprites.Count; i < imax; ++i)
			{
				UISpriteData sprite = sprites[i];
				if (string.IsNullOrEmpty(namePrefix) || sprite.name.StartsWith(namePrefix)) mSpriteNames.Add(sprite.name);
			}
			mSpriteNames.Sort(System.StringComparer.Ordinal);
		}
	}

	/// <summary>Shows the object and plays the frames once from the first.</summary>
	public void PlayUIEff()
	{
		gameObject.SetActive(true);
		loop = false;
		RebuildSpriteList();
		isPlaying = true;
		mElapsed = 0f;
		mShown = -1;
		ShowFrame(0);
	}
}
