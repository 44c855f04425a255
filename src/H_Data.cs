/*
 * Holds the highway mode's built-in tables of zombie property groups, career level layouts and
 * endless section lists, and hands them out by index. The zombie and level tables may be swapped
 * once, on first use, for tables from DataParser when GameController.isParseData is set. A parsed
 * result that is null or empty leaves the built-in table in place. Each getter clamps its index
 * into the table's range, so an out-of-range request returns the first or last entry instead of
 * throwing. Endless sections are returned straight from the public static array, with no parse
 * step in this class.
 */
using System.Collections.Generic;
public class H_Data
{
    /// <summary>
    /// Guard for initZombie. It is set before the parse is attempted, so parsing runs at most once
    /// per process even when it yields nothing usable.
    /// </summary>
    static bool isZombieInit = false;
    /// <summary>
    /// Same once-only guard for initLevel.
    /// </summary>
    static bool isLevelInit = false;

    /// <summary>
    /// Built-in zombie table, with one group per zombie type index. Each group pairs four
    /// H_ZombieProperty entries with a four-entry int array. initZombie replaces the whole table
    /// when parsing succeeds.
    /// </summary>
    static H_ZombiePropertyGroup[] zombieGroupDataList = new H_ZombiePropertyGroup[]{
        new H_ZombiePropertyGroup(new H_ZombieProperty[]{
            new H_ZombieProperty(6, 0.2f, 0.5f, new float[]{0.5f,0.2f,0.1f,0.1f,0.1f}, new UnityEngine.Vector2[]{new UnityEngine.Vector2(2,5), new UnityEngine.Vector2(2,5), new UnityEngine.Vector2(2,5), new UnityEngine.Vector2(2,5), new UnityEngine.Vector2(2,5)}),
            new H_ZombieProperty(6, 0.2f, 0.5f, new float[]{0.5f,0.2f,0.1f,0.1f,0.1f}, new UnityEngine.Vector2[]{new UnityEngine.Vector2(2,5), new UnityEngine.Vector2(2,5), new UnityEngine.Vector2(2,5), new UnityEngine.Vector2(2,5), new UnityEngine.Vector2(2,5)}),
            new H_ZombieProperty(6, 0.2f, 0.5f, new float[]{0.5f,0.2f,0.1f,0.1f,0.1f}, new UnityEngine.Vector2[]{new UnityEngine.Vector2(2,5), new UnityEngine.Vector2(2,5), new UnityEngine.Vector2(2,5), new UnityEngine.Vector2(2,5), new UnityEngine.Vector2(2,5)}),
            new H_ZombieProperty(6, 0.2f, 0.5f, new float[]{0.5f,0.2f,0.1f,0.1f,0.1f}, new UnityEngine.Vector2[]{new UnityEngine.Vector2(2,5), new UnityEngine.Vector2(2,5), new UnityEngine.Vector2(2,5), new UnityEngine.Vector2(2,5), new UnityEngine.Vector2(2,5)})
        }, new int[]{10, 20, 30, 40}),

        new H_ZombiePropertyGroup(new H_ZombieProperty[]{
            new H_ZombieProperty(10, 0.3f, 0.5f, new float[]{0.5f,0.2f,0.1f,0.1f,0.1f}, new UnityEngine.Vector2[]{new UnityEngine.Vector2(2,5), new UnityEngine.Vector2(2,5), new UnityEngine.Vector2(2,5), new UnityEngine.Vector2(2,5), new UnityEngine.Vector2(2,5)}),
            new H_ZombieProperty(10, 0.3f, 0.5f, new float[]{0.5f,0.2f,0.1f,0.1f,0.1f}, new UnityEngine.Vector2[]{new UnityEngine.Vector2(2,5), new UnityEngine.Vector2(2,5), new UnityEngine.Vector2(2,5), new UnityEngine.Vector2(2,5), new UnityEngine.Vector2(2,5)}),
            new H_ZombieProperty(10, 0.3f, 0.5f, new float[]{0.5f,0.2f,0.1f,0.1f,0.1f}, new UnityEngine.Vector2[]{new UnityEngine.Vector2(2,5), new UnityEngine.Vector2(2,5), new UnityEngine.Vector2(2,5), new UnityEngine.Vector2(2,5), new UnityEngine.Vector2(2,5)}),
            new H_ZombieProperty(10, 0.3f, 0.5f, new float[]{0.5f,0.2f,0.1f,0.1f,0.1f}, new UnityEngine.Vector2[]{new UnityEngine.Vector2(2,5), new UnityEngine.Vector2(2,5), new UnityEngine.Vector2(2,5), new UnityEngine.Vector2(2,5), new UnityEngine.Vector2(2,5)})
        }, new int[]{10, 20, 30, 40}),

        new H_ZombiePropertyGroup(new H_ZombieProperty[]{
            new H_ZombieProperty(16, 0.4f, 0.5f, new float[]{0.5f,0.2f,0.1f,0.1f,0.1f}, new UnityEngine.Vector2[]{new UnityEngine.Vector2(2,5), new UnityEngine.Vector2(2,5), new UnityEngine.Vector2(2,5), new UnityEngine.Vector2(2,5), new UnityEngine.Vector2(2,5)}),
            new H_ZombieProperty(16, 0.4f, 0.5f, new float[]{0.5f,0.2f,0.1f,0.1f,0.1f}, new UnityEngine.Vector2[]{new UnityEngine.Vector2(2,5), new UnityEngine.Vector2(2,5), new UnityEngine.Vector2(2,5), new UnityEngine.Vector2(2,5), new UnityEngine.Vector2(2,5)}),
            new H_ZombieProperty(16, 0.4f, 0.5f, new float[]{0.5f,0.2f,0.1f,0.1f,0.1f}, new UnityEngine.Vector2[]{new UnityEngine.Vector2(2,5), new UnityEngine.Vector2(2,5), new UnityEngine.Vector2(2,5), new UnityEngine.Vector2(2,5), new UnityEngine.Vector2(2,5)}),
            new H_ZombieProperty(16, 0.4f, 0.5f, new float[]{0.5f,0.2f,0.1f,0.1f,0.1f}, new UnityEngine.Vector2[]{new UnityEngine.Vector2(2,5), new UnityEngine.Vector2(2,5), new UnityEngine.Vector2(2,5), new UnityEngine.Vector2(2,5), new UnityEngine.Vector2(2,5)})
        }, new int[]{10, 20, 30, 40}),
    };

    /// <summary>
    /// Built-in career levels, indexed by level in getLevelData; both entries hold the same three
    /// sections. The table must stay non-empty: getLevelData clamps to Length - 1, and with zero
    /// entries that bound would be -1.
    /// </summary>
    static H_LevelData[] levelList = new H_LevelData[]
    {
        new H_LevelData(new H_SectionData[]{
            new H_SectionData(800, 100, new UnityEngine.Vector2(30,40), new float[]{0.5f,0.3f,0.2f},
                new UnityEngine.Vector2(100,110), new UnityEngine.Vector2(70,80), new float[]{0.5f,0.3f,0.2f},
                new UnityEngine.Vector2(100,110),
                30
            ),
            new H_SectionData(800, 100, new UnityEngine.Vector2(20,30), new float[]{0.5f,0.3f,0.2f},
                new UnityEngine.Vector2(60,70), new UnityEngine.Vector2(50,60), new float[]{0.5f,0.3f,0.2f},
                new UnityEngine.Vector2(50,60),
                40
            ),
            new H_SectionData(800, 100, new UnityEngine.Vector2(20,25), new float[]{0.5f,0.3f,0.2f},
                new UnityEngine.Vector2(40,50), new UnityEngine.Vector2(30,40), new float[]{0.5f,0.3f,0.2f},
                new UnityEngine.Vector2(30,40),
                50
            ),
        }, new int[]{0, 3}, new float[]{200,30}),

        new H_LevelData(new H_SectionData[]{
            new H_SectionData(800, 100, new UnityEngine.Vector2(30,40), new float[]{0.5f,0.3f,0.2f},
                new UnityEngine.Vector2(100,110), new UnityEngine.Vector2(70,80), new float[]{0.5f,0.3f,0.2f},
                new UnityEngine.Vector2(100,110),
                30
            ),
            new H_SectionData(800, 100, new UnityEngine.Vector2(20,30), new float[]{0.5f,0.3f,0.2f},
                new UnityEngine.Vector2(60,70), new UnityEngine.Vector2(50,60), new float[]{0.5f,0.3f,0.2f},
                new UnityEngine.Vector2(50,60),
                40
            ),
            new H_SectionData(800, 100, new UnityEngine.Vector2(20,25), new float[]{0.5f,0.3f,0.2f},
                new UnityEngine.Vector2(40,50), new UnityEngine.Vector2(30,40), new float[]{0.5f,0.3f,0.2f},
                new UnityEngine.Vector2(30,40),
                50
            ),
        }, new int[]{0, 3}, new float[]{200,30}),
    };

    /// <summary>
    /// Endless sections grouped by stage. Only one stage list exists, so getEndlessSections maps
    /// every stage to index 0. The field is public and mutable, and callers receive the shared
    /// lists themselves.
    /// </summary>
    public static List<H_SectionData>[] endless_DataList = 
    {
        new List<H_SectionData>()
        {
            new H_SectionData(1000, 200, new UnityEngine.Vector2(20,30), new float[]{1.0f,0.0f,0.0f},
                new UnityEngine.Vector2(70,90), new UnityEngine.Vector2(60,70), new float[]{0.0f,0.0f,0.0f},
                new UnityEngine.Vector2(100,110),
                30
            ),
            new H_SectionData(1000, 200, new UnityEngine.Vector2(20,25), new float[]{0.5f,0.5f,0.0f},
                new UnityEngine.Vector2(50,60), new UnityEngine.Vector2(40,50), new float[]{1.0f,0.0f,0.0f},
                new UnityEngine.Vector2(300,350),
                35
            ),
            new H_SectionData(1000, 200, new UnityEngine.Vector2(18,25), new float[]{0.5f,0.2f,0.3f},
                new UnityEngine.Vector2(40,45), new UnityEngine.Vector2(30,40), new float[]{0.5f,0.3f,0.2f},
                new UnityEngine.Vector2(150,200),
                40
            ),
        }
    };

    /// <summary>
    /// Public so H_GameStateController.Awake can load zombie data up front. Both getZombieProperty
    /// overloads also call it, and every call after the first returns at once.
    /// </summary>
    public static void initZombie()
    {
        if (isZombieInit)
        {
            return;
        }

        // Set before the parse check, so a disabled or failed parse is not retried on every
        // lookup.
        isZombieInit = true;

        if (!GameController.isParseData)
        {
            return;
        }

        H_ZombiePropertyGroup[] tmpList = DataParser.parseH_Zombie();

        // Only a non-empty parse result replaces the table. This keeps the built-in data as the
        // fallback and keeps the array length at least one for the clamps below.
        if (tmpList != null && tmpList.Length > 0)
        {
            zombieGroupDataList = tmpList;
        }
    }

    /// <summary>
    /// Private: only getLevelData triggers it, so level data is loaded lazily on the first request.
    /// It follows the same once-only and fallback rules as initZombie.
    /// </summary>
    static void initLevel()
    {
        if (isLevelInit)
        {
            return;
        }

        isLevelInit = true;

        if (!GameController.isParseData)
        {
            return;
        }

        H_LevelData[] tmpList = DataParser.parseH_Level();

        if (tmpList != null && tmpList.Length > 0)
        {
            levelList = tmpList;
        }
    }

    public static H_LevelData getLevelData(int level)
    {
        initLevel();

        // The clamp keeps the index valid. With the two built-in levels, level 5 reads entry 1 and
        // level -1 reads entry 0.
        level = UnityEngine.Mathf.Clamp(level, 0, levelList.Length - 1);
        return levelList[level];
    }

    public static H_ZombieProperty getZombieProperty(int type)
    {
        initZombie();

        // Type is clamped to the available groups; with the three built-in groups, type 7 becomes
        // 2. The group then selects the property for the player's current career level.
        type = UnityEngine.Mathf.Clamp(type, 0, zombieGroupDataList.Length - 1);
        return zombieGroupDataList[type].getPropertyByLevel(GameController.getCareerLevel());
    }

    public static H_ZombieProperty getZombieProperty(int type, int stageIndex)
    {
        initZombie();

        type = UnityEngine.Mathf.Clamp(type, 0, zombieGroupDataList.Length - 1);
        // Same type clamp as the other overload, but the group picks by the given stage index
        // instead of the career level, so the result does not depend on career progress.
        return zombieGroupDataList[type].getPropertyByZombieLevel(stageIndex);
    }

    /// <summary>
    /// There is no init call here, so this reads endless_DataList as it stands. With one stage
    /// list, any stage clamps to 0. The returned list is the shared instance, so changes made to it
    /// show up in later calls.
    /// </summary>
    public static List<H_SectionData> getEndlessSections(int stage)
    {
        stage = UnityEngine.Mathf.Clamp(stage, 0, endless_DataList.Length - 1);
        return endless_DataList[stage];
    }
}
