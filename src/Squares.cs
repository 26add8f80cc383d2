/*
 * Lays out a nine-piece border frame of a given width and height in local units, and does so every
 * frame only while running inside the Unity editor. One mode places the background, the corners
 * and the middle edge pieces; the other places only the edges and resets rotations. Corner size is
 * read from l_u's scale, and the thickness of every edge comes from Line_Height. In player builds
 * Update exits at once and changes nothing.
 */
using UnityEngine;

[ExecuteInEditMode]
public class Squares : MonoBehaviour
{
    public int width=100;
    public int height= 50;
    public GameObject bg;
    public GameObject l_u;
    public GameObject u_m;
    public GameObject r_u;
    public GameObject r_m;
    public GameObject r_d;
    public GameObject d_m;
    public GameObject l_d;
    public GameObject l_m;
    public float Line_Height = 3;
    public bool bDifferentResource;
	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
	    if(Application.platform != RuntimePlatform.WindowsEditor && Application.platform != RuntimePlatform.OSXEditor)
	    {
	        return;
	    }
        // With bDifferentResource set, only the four edges are sized and placed, and all pieces
        // have their rotation reset; the positions of bg and the corners are left as they are.
        if(bDifferentResource)
        {
            Vector3 corner = l_u.transform.localScale;
            // Edges sit half a line inside the frame boundary and span the width minus both
            // corners. For example, width 100, height 50, corner 10 and Line_Height 3 put u_m at y
            // 23.5 with length 80.
            u_m.transform.localPosition = new Vector3(0, (height - Line_Height) / 2f, 0);
            u_m.transform.localScale = new Vector3(width-corner.x*2, Line_Height, 1);
            d_m.transform.localPosition = new Vector3(0, -(height - Line_Height) / 2f, 0);
            d_m.transform.localScale = new Vector3(width-corner.x*2, Line_Height, 1);
            l_m.transform.localPosition = new Vector3(-(width - Line_Height) / 2f, 0, 0);
            l_m.transform.localScale = new Vector3(Line_Height,height-2*corner.y, 1);
            l_m.transform.localEulerAngles = Vector3.zero;
            r_m.transform.localPosition = new Vector3((width - Line_Height) / 2f, 0, 0);
            r_m.transform.localScale = new Vector3(Line_Height, height - 2 * corner.y, 1);
            r_m.transform.localEulerAngles = Vector3.zero;
            l_d.transform.localEulerAngles = Vector3.zero;
            l_u.transform.localEulerAngles = Vector3.zero;
            r_d.transform.localEulerAngles = Vector3.zero;
            r_u.transform.localEulerAngles = Vector3.zero;
        }
        else
        {
            bg.transform.localScale = new Vector3(width, height, 1);
            Vector3 corner = l_u.transform.localScale;
            // Each corner's centre sits half its own size in from the frame edge, so with the same
            // numbers l_u lands at (-45, 20).
            l_u.transform.localPosition = new Vector3(-(width - corner.x) / 2f, (height - corner.y) / 2f, 0);
            r_u.transform.localPosition = new Vector3((width - corner.x) / 2f, (height - corner.y) / 2f, 0);
            l_d.transform.localPosition = new Vector3(-(width - corner.x) / 2f, -(height - corner.y) / 2f, 0);
            r_d.transform.localPosition = new Vector3((width - corner.x) / 2f, -(height - corner.y) / 2f, 0);
            u_m.transform.localPosition = new Vector3(0, (height - Line_Height) / 2f, 0);
            u_m.transform.localScale = new Vector3(width-corner.x*2, Line_Height, 1);
            d_m.transform.localPosition = new Vector3(0, -(height - Line_Height) / 2f, 0);
            d_m.transform.localScale = new Vector3(width-corner.x*2, Line_Height, 1);
            l_m.transform.localPosition = new Vector3(-(width - Line_Height) / 2f, 0, 0);
            // Here the side pieces take their length on x and their thickness on y, the reverse of
            // the other branch, and their rotation is not touched.
            l_m.transform.localScale = new Vector3(height-2*corner.y, Line_Height, 1);
            r_m.transform.localPosition = new Vector3((width - Line_Height) / 2f, 0, 0);
            r_m.transform.localScale = new Vector3(height - 2 * corner.y, Line_Height, 1);
        }
	}
}
