/*
 * Draws a 3D guild flag by changing textures and shader colours on the flag mesh material. The
 * first Show loads four comma-separated lists of colours, shapes, badges and badge colours from
 * guild base config rows 23, 24, 25 and 46, and it does this once. Change then maps the given
 * indices onto those lists. It loads the shape's diffuse and mask textures and the badge texture
 * from Resources, and pushes the two colours into the shader. Show must be called before Change,
 * because the lists are empty until then.
 */
using UnityEngine;
using System.Collections.Generic;
using SanGuo.DB;

public class GuildFlagComponent : MonoBehaviour {

    /// <summary>
    /// Stops the config lists from being re-read on later Show calls.
    /// </summary>
    private bool init = false;
    private int colorSelect = 0;
    private int shapeSelect = 0;
    private int badgeSelect = 0;
    private int badgeColorSelect = 0;

    public SkinnedMeshRenderer flagMeshRender;
    public Camera camera;
    public RenderTexture renderTexture;
    public GameObject flagMesh;

    List<string> mFlagShapes = new List<string>();
    List<string> mFlagBadge = new List<string>();
    List<string> mFlagColors = new List<string>();
    List<string> mFlagBadgeColors = new List<string>();

    public void Show(int color, int shape, int badge,  int badgeColor)
    {
        if (!init)
        {
            mFlagColors.Clear();
            GuildBase cfg = DBStore.instance.getGuildBase(23);
            CommonFunc.StringSplitListValue(cfg.Value, mFlagColors, ',');

            mFlagShapes.Clear();
			cfg = DBStore.instance.getGuildBase(24);
            CommonFunc.StringSplitListValue(cfg.Value, mFlagShapes, ',');

            mFlagBadge.Clear();
			cfg = DBStore.instance.getGuildBase(25);
            CommonFunc.StringSplitListValue(cfg.Value, mFlagBadge, ',');

            mFlagBadgeColors.Clear();
			cfg = DBStore.instance.getGuildBase(46);
			CommonFunc.StringSplitListValue(cfg.Value, mFlagBadgeColors, ',');
            init = true;
        }

        Change(color, shape, badge, badgeColor);
    }

    /// <summary>
    /// An index at or beyond its list length is ignored, and the previous choice stays. With five
    /// colours, color 7 leaves colorSelect unchanged.
    /// </summary>
    public void Change(int color, int shape, int badge, int badgeColor)
    {
        if (color < mFlagColors.Count)
        {
            colorSelect = color;
        }
        if (shape < mFlagShapes.Count)
        {
            shapeSelect = shape;
        }
        if (badge < mFlagBadge.Count)
        {
            badgeSelect = badge;
        }
        if (badgeColor < mFlagBadgeColors.Count)
        {
            badgeColorSelect = badgeColor;
        }


        flagMeshRender.gameObject.layer = LayerMask.NameToLayer("Player");
        // Renderer.material gives this renderer its own material instance, so other flags sharing
        // the asset are not changed.
        Material mat = flagMeshRender.material;

        // The shape name picks both its diffuse texture (suffix _D) and its mask texture (suffix
        // _M) under Textures.
        string Diffusetex = "Textures/" + mFlagShapes[shapeSelect] + "_D";
        string Covertex  = "Textures/" + mFlagShapes[shapeSelect] + "_M";
        string Badgetex = "Textures/" + mFlagBadge[badgeSelect];
         
        // Each colour string is parsed as a 24-bit NGUI colour and converted with RGB2HSL before
        // it goes to the shader.
        Color colorS = NGUIText.ParseColor24(mFlagColors[colorSelect], 0).RGB2HSL();
        Color badgeColorS = NGUIText.ParseColor24(mFlagBadgeColors[badgeColorSelect], 0).RGB2HSL();

        Texture2D DiffuseTex = Resources.Load(Diffusetex, (typeof(Texture2D))) as Texture2D;
        Texture2D CoverTex = Resources.Load(Covertex, (typeof(Texture2D))) as Texture2D;
        Texture2D BadgeTex = Resources.Load(Badgetex, (typeof(Texture2D))) as Texture2D;

        // A texture that fails to load leaves the previous one on that slot. mainTexture ends as
        // the last texture loaded.
        if (DiffuseTex != null)
        {
            mat.mainTexture = DiffuseTex;
            mat.SetTexture("_Diffuse", DiffuseTex);

        }
        if (CoverTex != null)
        {
            mat.mainTexture = CoverTex;
            mat.SetTexture("_CoverTex", CoverTex);

        }
        if (BadgeTex != null)
        {
            mat.mainTexture = BadgeTex;
            mat.SetTexture("_BadgeTex", BadgeTex);
        }

        mat.SetColor("_ChangeColor", colorS);
        mat.SetColor("_ChangeBadgeColor", badgeColorS);
    }


    public delegate void ReadIconCallBack(Texture2D tex);
}
