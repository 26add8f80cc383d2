/*
 * Small shared helpers of the client: constant vectors, a shared random source, reading vectors
 * from binary config, finding a child transform by name at any depth, and placing NGUI widgets
 * over a 3D object.
 */
using System.IO;
using UnityEngine;

public static class Util
{
    public static readonly Vector3 zeroVec3 = Vector3.zero;
    public static readonly Vector3 upVec3 = Vector3.up;
    public static readonly Quaternion indentityQuaternion = Quaternion.identity;
    /// <summary>
    /// An NGUI position far outside the screen, for widgets whose target is behind the camera.
    /// </summary>
    public static readonly Vector3 FarPoint = new Vector3(100000f, 100000f, 0f);
    public static readonly System.Random rand = new System.Random();

    public static Vector3 ReadVec3(BinaryReader br)
    {
        float x = br.ReadSingle();
        float y = br.ReadSingle();
        float z = br.ReadSingle();
        return new Vector3(x, y, z);
    }

    public static Quaternion ReadQuaternion(BinaryReader br)
    {
        float x = br.ReadSingle();
        float y = br.ReadSingle();
        float z = br.ReadSingle();
        float w = br.ReadSingle();
        return new Quaternion(x, y, z, w);
    }

    /// <summary>
    /// Depth-first search of root and its children for a transform with this name; null if none.
    /// </summary>
    public static Transform FindTransformByName(Transform root, string name)
    {
        if (root == null)
        {
            return null;
        }
        if (root.name == name)
        {
            return root;
        }
        for (int i = 0; i < root.childCount; i++)
        {
            Transform found = FindTransformByName(root.GetChild(i), name);
            if (found != null)
            {
                return found;
            }
        }
        return null;
    }

    /// <summary>
    /// NGUI local position (screen centre at 0, uiRootSizeY units high) of trans as cam sees it,
    /// moved by offset.
    /// </summary>
    public static Vector2 CaculateNguiPos(Camera cam, Transform trans, Vector2 offset, float uiRootSizeY)
    {
        Vector3 viewportPos = cam.WorldToViewportPoint(trans.position);
        if (viewportPos.z <= 0)
        {
            return FarPoint;
        }
        float nguiScreenWidth = uiRootSizeY * cam.aspect;
        return new Vector2(viewportPos.x * nguiScreenWidth - nguiScreenWidth * 0.5f + offset.x,
            viewportPos.y * uiRootSizeY - uiRootSizeY * 0.5f + offset.y);
    }
}
