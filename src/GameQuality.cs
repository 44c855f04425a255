/*
 * Picks a quality tier from the screen's longer side, computed on first read and cached, so later
 * resolution changes are not seen.
 */
using UnityEngine;

public class GameQuality
{
    private static QualityLevel _qualityLevel;
    private static bool isInit;

    public static QualityLevel qualityLevel
    {
        get
        {
            init();
            return _qualityLevel;
        }
    }


    private static void init()
    {
        if (isInit)
        {
            return;
        }
        isInit = true;

        calcQualityLevel();
    }

    private static void calcQualityLevel()
    {
        var w = Screen.width;
        var h = Screen.height;
        var max = w > h ? w : h;
        // Under 800 is LOW, 800 to 1023 MIDDLE, otherwise HIGH; 1280x720 gives 1280, so HIGH.
        if (max < 800)
        {
            _qualityLevel = QualityLevel.LOW;
        }
        else if (max < 1024)
        {
            _qualityLevel = QualityLevel.MIDDLE;
        }
        else
        {
            _qualityLevel = QualityLevel.HIGH;
        }
    }
}
