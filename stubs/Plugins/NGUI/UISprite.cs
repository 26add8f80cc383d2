// Stand-in for NGUI's sprite widgets (UIBasicSprite, UISprite, UITexture) and the atlas they
// draw from (UIAtlas, UISpriteData). They keep the sprite name, atlas, texture and layout the
// client sets; nothing renders.
using System.Collections.Generic;
using UnityEngine;

public abstract class UIBasicSprite : UIWidget
{
	public enum Type
	{
		Simple,
		Sliced,
		Tiled,
		Filled,
		Advanced,
	}

	public enum AdvancedType
	{
		Invisible,
		Sliced,
		Tiled,
	}

	public enum Flip
	{
		Nothing,
		Horizontally,
		Vertically,
		Both,
	}

	public Type type = Type.Simple;
	public Flip flip = Flip.Nothing;
	public AdvancedType centerType = AdvancedType.Sliced;
}

/// <summary>One sprite of an atlas: its name and size in the atlas texture.</summary>
[System.Serializable]
public class UISpriteData
{
	public string name = "Sprite";
	public int width = 0;
	public int height = 0;
}

/// <summary>An atlas: a named list of sprites over one material.</summary>
public class UIAtlas : MonoBehaviour
{
	public Material spriteMaterial;
	public List<UISpriteData> spriteList = new List<UISpriteData>();

	public UISpriteData GetSprite(string name)
	{
		if (string.IsNullOrEmpty(name)) return null;
		for (int i = 0, imax = spriteList.Count; i < imax; ++i)
		{
			UISpriteData s = spriteList[i];
			if (s != null && s.name == name) return s;
		}
		return null;
	}
}

public class UISprite : UIBasicSprite
{
	/// <summary>Centre and size of the clip area the client sets on some sprites.</summary>
	public Vector2 mClipCenterPos = Vector2.zero;
	public Vector2 mClipCenterSize = Vector2.zero;

	public UIAtlas atlas;
	public string spriteName;

	/// <summary>The atlas entry for the current sprite name, or null when there is none.</summary>
	public UISpriteData GetAtlasSprite()
	{
		if (atlas == null) return null;
		return atlas.GetSprite(spriteName);
	}

	/// <summary>A simple sprite also takes the size of its atlas entry, rounded up to even.</summary>
	public override void MakePixelPerfect()
	{
		base.MakePixelPerfect();
		if (type != Type.Simple && type != Type.Filled) return;
		UISpriteData sp = GetAtlasSprite();
		if (sp == null) return;
		width = sp.width + (sp.width & 1);
		height = sp.height + (sp.height & 1);
	}
}

public class UITexture : UIBasicSprite
{
	public Texture mainTexture;

	/// <summary>Takes the size of the texture, rounded up to even.</summary>
	public override void MakePixelPerfect()
	{
		base.MakePixelPerfect();
		if (mainTexture == null) return;
		width = mainTexture.width + (mainTexture.width & 1);
		height = mainTexture.height + (mainTexture.height & 1);
	}
}
