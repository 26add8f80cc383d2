/*
 * Caches camera paths per resource id in one lazily created instance. Load parses a path at most
 * once and stores it, GetCamPath returns the stored list or null if that id was never loaded, and
 * Clear drops all paths so the next Load reads the resource again.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Battle
{
    /// <summary>
    /// The camera paths of battle stories, by resource id. Load reads a path once from the
    /// resource "StoryCamera/&lt;id&gt;" (a text of lines "time x y z", seconds from the start and
    /// a position); a missing resource gives an empty path.
    /// </summary>
    public class StoryCamDataMgr
    {
        private static StoryCamDataMgr msInstance;

        public static StoryCamDataMgr Instance
        {
            get
            {
                if (msInstance == null)
                {
                    msInstance = new StoryCamDataMgr();
                }
                return msInstance;
            }
        }

        private Dictionary<int, List<AnimCurvePos>> mCamPathDic = new Dictionary<int, List<AnimCurvePos>>();

        public void Load(int camResId)
        {
            // An id already loaded is kept as is, even an empty path from a missing resource.
            if (mCamPathDic.ContainsKey(camResId))
            {
                return;
            }
            List<AnimCurvePos> path = new List<AnimCurvePos>();
            TextAsset text = Resources.Load("StoryCamera/" + camResId, typeof(TextAsset)) as TextAsset;
            if (text != null)
            {
                // Lines are split on '\n' only; Trim then removes a '\r' ending and surrounding
                // spaces.
                foreach (string line in text.text.Split('\n'))
                {
                    // Fields must be single spaces apart: "0.5 1 2 3" gives time 0.5 and position
                    // (1, 2, 3), but "0.5  1 2 3" splits into five parts with an empty one, and
                    // parsing it throws.
                    string[] parts = line.Trim().Split(' ');
                    // Blank or short lines are skipped; fields past the fourth are ignored.
                    if (parts.Length < 4)
                    {
                        continue;
                    }
                    AnimCurvePos pos = new AnimCurvePos();
                    // The invariant culture makes '.' the decimal point whatever the device
                    // locale.
                    pos.time = float.Parse(parts[0], System.Globalization.CultureInfo.InvariantCulture);
                    pos.pos = new Vector3(float.Parse(parts[1], System.Globalization.CultureInfo.InvariantCulture),
                                          float.Parse(parts[2], System.Globalization.CultureInfo.InvariantCulture),
                                          float.Parse(parts[3], System.Globalization.CultureInfo.InvariantCulture));
                    path.Add(pos);
                }
            }
            // A parse error throws before this, leaving the id unloaded.
            mCamPathDic.Add(camResId, path);
        }

        public List<AnimCurvePos> GetCamPath(int camResId)
        {
            List<AnimCurvePos> path;
            mCamPathDic.TryGetValue(camResId, out path);
            // null for an id never loaded, unlike the empty list stored for a missing resource.
            return path;
        }

        public void Clear()
        {
            mCamPathDic.Clear();
        }
    }
}
