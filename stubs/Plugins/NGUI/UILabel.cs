// Stand-in for NGUI's text widget (UILabel), its font asset (UIFont) and the text helpers the
// client calls (NGUIText). The label keeps its text, style and size; printedSize is measured
// from the text with a plain fixed-width estimate. Nothing renders.
using System.Text;
using UnityEngine;

/// <summary>A bitmap font asset; labels only keep a reference to it.</summary>
public class UIFont : MonoBehaviour
{
}

public static class NGUIText
{
	public enum Alignment
	{
		Automatic,
		Left,
		Center,
		Right,
		Justified,
	}

	static int HexToDecimal(char ch)
	{
		if (ch >= '0' && ch <= '9') return ch - '0';
		if (ch >= 'a' && ch <= 'f') return ch - 'a' + 10;
		if (ch >= 'A' && ch <= 'F') return ch - 'A' + 10;
		return 0xF;
	}

	/// <summary>Reads six hex digits (RRGGBB) at offset into an opaque colour.</summary>
	public static Color ParseColor24(string text, int offset)
	{
		int r = (HexToDecimal(text[offset]) << 4) | HexToDecimal(text[offset + 1]);
		int g = (HexToDecimal(text[offset + 2]) << 4) | HexToDecimal(text[offset + 3]);
		int b = (HexToDecimal(text[offset + 4]) << 4) | HexToDecimal(text[offset + 5]);
		float f = 1f / 255f;
		return new Color(f * r, f * g, f * b);
	}

	/// <summary>Length of the markup tag ([rrggbb], [-], [b], [url=..] …) at index, or 0.</summary>
	internal static int ParseSymbol(string text, int index)
	{
		if (index >= text.Length || text[index] != '[') return 0;
		int close = text.IndexOf(']', index + 1);
		if (close < 0) return 0;
		string tag = text.Substring(index + 1, close - index - 1);
		if (tag.Length == 0 || tag.Length > 64 || tag.IndexOf('[') >= 0) return 0;
		return close - index + 1;
	}

	/// <summary>The text with its markup tags removed.</summary>
	public static string StripSymbols(string text)
	{
		if (string.IsNullOrEmpty(text)) return text;
		StringBuilder sb = new StringBuilder(text.Length);
		for (int i = 0; i < text.Length; )
		{
			int len = ParseSymbol(text, i);
			if (len > 0)
			{
				i += len;
				continue;
			}
			sb.Append(text[i]);
			++i;
		}
		return sb.ToString();
	}
}

public class UILabel : UIWidget
{
	public enum Effect
	{
		None,
		Shadow,
		Outline,
		Outline8,
	}

	public enum Overflow
	{
		ShrinkContent,
		ClampContent,
		ResizeFreely,
		ResizeHeight,
	}

	public enum Crispness
	{
		Never,
		OnDesktop,
		Always,
	}

	string mText = "";
	int mFontSize = 16;
	Overflow mOverflow = Overflow.ShrinkContent;

	public Crispness keepCrispWhenShrunk = Crispness.OnDesktop;
	public Font trueTypeFont;
	public UIFont bitmapFont;
	public Material material;
	public FontStyle fontStyle = FontStyle.Normal;
	public NGUIText.Alignment alignment = NGUIText.Alignment.Automatic;
	public bool applyGradient = false;
	public Color gradientTop = Color.white;
	public Color gradientBottom = new Color(0.7f, 0.7f, 0.7f);
	public Effect effectStyle = Effect.None;
	public Color effectColor = Color.black;
	public Vector2 effectDistance = Vector2.one;
	public int spacingX = 0;
	public int spacingY = 0;
	public int maxLineCount = 0;
	public bool supportEncoding = true;

	public string text
	{
		get { return mText; }
		set
		{
			mText = value ?? "";
			if (mOverflow == Overflow.ResizeFreely || mOverflow == Overflow.ResizeHeight) ResizeToText();
		}
	}

	public int fontSize
	{
		get { return mFontSize; }
		set { mFontSize = Mathf.Clamp(value, 0, 256); }
	}

	public Overflow overflowMethod
	{
		get { return mOverflow; }
		set { mOverflow = value; }
	}

	/// <summary>Width and height the text takes when printed.</summary>
	public Vector2 printedSize { get { return Measure(mOverflow == Overflow.ResizeFreely ? 0 : width); } }

	/// <summary>Width of one character: CJK glyphs take the full font size, others half.</summary>
	float CharWidth(char c)
	{
		return (c < 0x2E80 ? mFontSize * 0.5f : mFontSize) + spacingX;
	}

	Vector2 Measure(int wrapWidth)
	{
		string s = supportEncoding ? NGUIText.StripSymbols(mText) : mText;
		if (string.IsNullOrEmpty(s)) return Vector2.zero;
		float maxX = 0f;
		float x = 0f;
		int lines = 1;
		for (int i = 0; i < s.Length; ++i)
		{
			char c = s[i];
			if (c == '\n')
			{
				if (x > maxX) maxX = x;
				x = 0f;
				++lines;
				continue;
			}
			float cw = CharWidth(c);
			if (wrapWidth > 0 && x > 0f && x + cw > wrapWidth)
			{
				if (x > maxX) maxX = x;
				x = 0f;
				++lines;
			}
			x += cw;
		}
		if (x > maxX) maxX = x;
		if (maxLineCount > 0 && lines > maxLineCount) lines = maxLineCount;
		float h = lines * mFontSize + (lines - 1) * spacingY;
		return new Vector2(Mathf.Ceil(maxX), h);
	}

	void ResizeToText()
	{
		Vector2 size = Measure(mOverflow == Overflow.ResizeFreely ? 0 : width);
		if (mOverflow == Overflow.ResizeFreely) mWidth = Mathf.Max(2, Mathf.RoundToInt(size.x));
		mHeight = Mathf.Max(2, Mathf.RoundToInt(size.y));
	}

	public override void MarkAsChanged()
	{
		if (mOverflow == Overflow.ResizeFreely || mOverflow == Overflow.ResizeHeight) ResizeToText();
	}

	/// <summary>A label sized to its text.</summary>
	public override void MakePixelPerfect()
	{
		base.MakePixelPerfect();
		ResizeToText();
		if (mOverflow != Overflow.ResizeFreely)
		{
			Vector2 size = Measure(0);
			mWidth = Mathf.Max(2, Mathf.RoundToInt(size.x));
		}
	}

	/// <summary>The [url=…] link under the given world position; the first link in the text,
	/// as no glyph positions are kept.</summary>
	public string GetUrlAtPosition(Vector3 worldPos)
	{
		if (string.IsNullOrEmpty(mText)) return null;
		int start = mText.IndexOf("[url=");
		if (start < 0) return null;
		start += 5;
		int end = mText.IndexOf(']', start);
		if (end < 0) return null;
		return mText.Substring(start, end - start);
	}
}
