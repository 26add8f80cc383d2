/*
 * Chooses a graphics performance mode, applies it and stores it in PlayerPrefs under
 * "GraphicPerformanceMode". Init must run once: it loads the saved mode or, on first launch,
 * scores the device and saves the result. After that, the property setter stores and applies any
 * change. Nothing reaches disk until Save calls PlayerPrefs.Save.
 */
using UnityEngine;

public class GameConfig
{
    public enum GraphicPerformanceMode
    {
        Perfect,
        Smooth
    }

    /// <summary>
    /// Created on first access and never reset.
    /// </summary>
    private static GameConfig msInstance = null;
    public static GameConfig Instance
    {
        get
        {
            if (msInstance == null)
            {
                msInstance = new GameConfig();
            }

            return msInstance;
        }
    }

    //===================================================================
    private GameConfig()
    {
    }

    /// <summary>
    /// Until this runs, the mode reads Perfect and no quality level has been applied.
    /// </summary>
    public void Init()
    {
        InitGraphicPerformanceMode();
    }

    public void Save()
    {
        PlayerPrefs.Save();
    }

    private void InitGraphicPerformanceMode()
    {
        if (PlayerPrefs.HasKey("GraphicPerformanceMode"))
        {
            int graphicPerformanceMode = PlayerPrefs.GetInt("GraphicPerformanceMode");
            // The stored integer is cast straight back to the enum, so 0 reads as Perfect and 1 as
            // Smooth, matching their declaration order.
            mGraphicPerformanceMode = (GraphicPerformanceMode)graphicPerformanceMode;
        }
        else
        {
            mGraphicPerformanceMode = CalculateAutoGraphicPerformanceMode();
            PlayerPrefs.SetInt("GraphicPerformanceMode", (int)mGraphicPerformanceMode);
        }

        TakeEffect_GraphicPerformanceMode();
    }

    private GraphicPerformanceMode mGraphicPerformanceMode = GraphicPerformanceMode.Perfect;
    public GraphicPerformanceMode graphicPerformanceMode
    {
        get
        {
            return mGraphicPerformanceMode;
        }
        set
        {
            // Assigning the current value again skips both the PlayerPrefs write and the quality
            // change.
            if (mGraphicPerformanceMode != value)
            {
                mGraphicPerformanceMode = value;

                PlayerPrefs.SetInt("GraphicPerformanceMode", (int)value);

                TakeEffect_GraphicPerformanceMode();
            }
        }
    }

    private void TakeEffect_GraphicPerformanceMode()
    {
        // Both modes select quality index 1, so switching between them leaves the quality level
        // unchanged.
        switch (mGraphicPerformanceMode)
        {
            case GraphicPerformanceMode.Perfect:
                {
                    //不知道为什么，大部分小飞机上都是2，LOW，导致相关界面不显示的一些问题
                    //Must be zero based index of array assigned in Quality Settings
                    QualitySettings.SetQualityLevel(1);
                }
                break;
            case GraphicPerformanceMode.Smooth:
                {
                    QualitySettings.SetQualityLevel(1);
                }
                break;
        }
    }

    private GraphicPerformanceMode CalculateAutoGraphicPerformanceMode()
    {
        // Only an iPhone player is judged by device model; every other platform, the editor
        // included, goes through the hardware score below.
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            string model = SystemInfo.deviceModel;
            string[] modelArray = model.Split(',');
            // Keeps the text before the first comma of the model string. The device is judged
            // Smooth only when that text exactly equals one of the listed names.
            string deviceType = modelArray[0];

            //由用户文件中的“型号”定制判断
            //iPhone1(1G),iPhone2(3G), iPhone3(3GS), iPhone4  iPad1 iPad2
            if (deviceType.CompareTo("iPhone1") == 0 || deviceType.CompareTo("iPhone2") == 0 || deviceType.CompareTo("iPhone3") == 0 || deviceType.CompareTo("iPhone4") == 0 || deviceType.CompareTo("iPad1") == 0 || deviceType.CompareTo("iPad2") == 0)
            {
                Debug.LogError("Smooth!!");

                return GraphicPerformanceMode.Smooth;
            }
            else
            {
                Debug.LogError("Perfect!!");

                return GraphicPerformanceMode.Perfect;
            }
        }
        else               //android
        {
            //处理器个数
            int processorCount = 1;
            //内存量
            int memorySize = 0;
            //支持的图形API着色器级别
            int shaderLevel = 0;
            //显存
            int memSize = 0;

            float scoreOfProcessorCount = 100;
            float scoreOfMemorySize = 100;
            float scoreOfShaderLevel = 100;
            float scoreOfMemSize = 100;

            //Processors总数
            processorCount = SystemInfo.processorCount;
            // Counts below 1 match no branch and keep the initial score of 100.
            if (processorCount == 1)
            {
                scoreOfProcessorCount = 0;
            }
            else if (processorCount > 1 && processorCount <= 2)
            {
                scoreOfProcessorCount = 40;
            }
            else if (processorCount > 2 && processorCount <= 4)
            {
                scoreOfProcessorCount = 70;
            }
            else if (processorCount > 4)
            {
                scoreOfProcessorCount = 100;
            }

            //System内存大小
            memorySize = SystemInfo.systemMemorySize;
            // Sizes are in megabytes; any value from 900 to 1024 inclusive scores 60.
            if (memorySize < 900)
            {
                scoreOfMemorySize = 0.0f;
            }
            else if (memorySize >= 900 && memorySize <= 1024)
            {
                scoreOfMemorySize = 60.0f;
            }
            else if (memorySize > 1024)
            {
                scoreOfMemorySize = 100.0f;
            }

            //支持的图形API着色器级别
            shaderLevel = SystemInfo.graphicsShaderLevel;
            if (shaderLevel < 30)
            {
                scoreOfShaderLevel = 0;
            }
            else
            {
                scoreOfShaderLevel = 100;
            }

            //显存大小
            memSize = SystemInfo.graphicsMemorySize;
            // Also in megabytes; each bound is inclusive at the bottom and exclusive at the top,
            // so exactly 256 scores 70.
            if (memSize < 128)
            {
                scoreOfMemSize = 0;
            }
            else if (memSize >= 128 && memSize < 256)
            {
                scoreOfMemSize = 40;
            }
            else if (memSize >= 256 && memSize < 512)
            {
                scoreOfMemSize = 70;
            }
            else if (memSize >= 512)
            {
                scoreOfMemSize = 100;
            }

            // The weights sum to 1, so the score runs from 0 to 100. For example, 4 cores (70),
            // 2048 MB (100), shader level 35 (100) and 256 MB of video memory (70) give 21 + 20 +
            // 20 + 21 = 82.
            float finalScore = scoreOfProcessorCount * 0.3f + scoreOfMemorySize * 0.2f + scoreOfShaderLevel * 0.2f + scoreOfMemSize * 0.3f;

            // The threshold is strict. 2 cores (40), 1000 MB (60), level 30 (100) and 128 MB (40)
            // give 12 + 12 + 20 + 12 = 56, which yields Smooth, and a score of exactly 60 does
            // too.
            if (finalScore > 60)
            {
                return GraphicPerformanceMode.Perfect;
            }
            else
            {
                return GraphicPerformanceMode.Smooth;
            }
        }
    }
}
