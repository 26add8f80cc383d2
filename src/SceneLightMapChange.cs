/*
 * On Start, builds day and night lightmap sets from the assigned textures and installs one of them
 * in LightmapSettings. The static UseNightLightMap flag selects the night set for a single Start
 * only, because Start clears the flag after using it.
 */
using UnityEngine;

public class SceneLightMapChange : MonoBehaviour
{
    public static bool UseNightLightMap = false;
    public Texture2D[] DayLightMap;
    public Texture2D[] NightLightMap;
    LightmapData[] mLightmapData1 = null;
    LightmapData[] mLightmapData2 = null;
    int LightMapNum = 3;

    void Start()
	{

        // Both sets are sized from DayLightMap, so NightLightMap needs at least as many textures.
        // Nothing changes when either array is empty.
        if (DayLightMap.Length > 0 && NightLightMap.Length>0)
        {
            LightMapNum = DayLightMap.Length;
            mLightmapData1 = new LightmapData[LightMapNum];
            mLightmapData2 = new LightmapData[LightMapNum];
            for (int i = 0; i < LightMapNum; i++)
            {
                mLightmapData1[i] = new LightmapData();
                mLightmapData1[i].lightmapColor = DayLightMap[i];

                mLightmapData2[i] = new LightmapData();
                mLightmapData2[i].lightmapColor = NightLightMap[i];

            }
            if(UseNightLightMap)
            {
                LightmapSettings.lightmaps = mLightmapData2;
                UseNightLightMap = false;
            }
            else 
                LightmapSettings.lightmaps = mLightmapData1;
           
        }
    }

    void Update()
	{
	}

}
