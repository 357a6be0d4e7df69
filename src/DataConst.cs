/*
 * Holds fixed asset paths, resource names and numeric ids as constants and nested enums, plus one
 * lookup that turns a cuisine number into its level folder. Nothing here keeps state; other code
 * reads these values directly.
 */
using UnityEngine;

public class DataConst
{

    public const string daysDataPath = "Assets/MasalaExpress/Resources/Days/Days.txt";
    /// <summary>
    /// Points at the same file as daysDataPath, but relative to the Resources folder and without
    /// its extension, which is the form Unity's Resources.Load expects.
    /// </summary>
    public const string daysDataLoadPath = "Days/Days";
    public const string rawDataPath = "/RawItemList.asset";
    public const string itemDataPath = "/FoodItemList.asset";
    public const string appliancesData = "/AppliancesData.asset";
    public const string comboItemDataPath = "/ComboItemList.asset";

    public const string scriptDirectoryPath = "Assets/MasalaExpress/_Script/";

    private const string northCusinePrefab = "Geomatry/Section_Geomatry_Cusine1";
    private const string southCusinePrefab = "Geomatry/Section_Geomatry_Cusine2";
    private const string coastalCusinePrefab = "Geomatry/Section_Geomatry_Cusine3";
    private const string indoChinaCusinePrefab = "Geomatry/Section_Geomatry_Cusine4";

    private const string northCusineGeometryName = "Section_Geomatry_Cusine1";
    private const string southCusineGeomatryName = "Section_Geomatry_Cusine2";
    private const string coastalCusineGeomatryName = "Section_Geomatry_Cusine3";
    private const string indoChinaCusineGeomatryName = "Section_Geomatry_Cusine4";

    private const string northCusineLevel = "levels/North/level";
    private const string southCusineLevel = "levels/South/level";
    private const string coastalCusineLevel = "levels/Coastal/level";
    private const string indoChinaCusineLevel = "levels/IndoChina/level";

    public static string LevelDataPath(int cusineId)
    {
        // Maps cuisine ids 1 to 4 to their level folders under Resources; for example, 3 returns
        // the Coastal folder.
        if (cusineId == 1)
            return "Assets/MasalaExpress/Resources/levels/North/";
        else if (cusineId == 2)
            return "Assets/MasalaExpress/Resources/levels/South/";
        else if (cusineId == 3)
            return "Assets/MasalaExpress/Resources/levels/Coastal/";
        else if (cusineId == 4)
            return "Assets/MasalaExpress/Resources/levels/IndoChina/";
        // Any other id, including 0 or a negative number, ends here, so callers must check for
        // null before building a path on the result.
        return null;
    }

    public const string menuDirectoryCusineOne = "MasalaExpress/Cusine 1/";
    public const string menuDirectoryCusineTwo = "MasalaExpress/Cusine 2/";
    public const string menuDirectoryCusineThree = "MasalaExpress/Cusine 3/";
    public const string menuDirectoryCusineFour = "MasalaExpress/Cusine 4/";

    public const int powerUpTutorialID = 13;

    /// <summary>
    /// Explicit values keep each appliance's number fixed regardless of member order, so Masala is
    /// 2 and Fryer is 3 even though both are listed after Chopper.
    /// </summary>
    public enum enNorthenAppliance
    {
        Tandoor = 1,
        Fryer= 3,
        Chopper= 4,
        Masala=2,
        Warming = 7,
        Drink = 6
    }

    /// <summary>
    /// Numbering restarts at 1 in each cuisine enum, so the same number names different appliances
    /// depending on which enum it is read through.
    /// </summary>
    public enum enSouhernAppliance
    {
        Tawa = 1,
        Kadai = 2,
        Masala = 3,
        Warming = 4,
        Drink = 5,
        Idli = 6,
        Dosa = 7,
        Appam = 8,
        
    }

    public enum enCoastalAppliance
    {
        Tawa = 1,
        Kadai = 2,
        Masala = 3,
        CrabSoup = 4,
        PrawnSoup = 5,
        RedDipping = 6,
        BlackDipping = 7,
        Warming = 8
    }

    public enum enIndoChinaAppliance
    {
        Tawa = 1,
        Kadai = 2,
        Warming = 4,
        Drink = 5
    }

    /// <summary>
    /// Decor values step by 100, while the appliance enums count up from 1.
    /// </summary>
    public enum enDecor
    {
        Table = 100,
        Chair = 200,
        Carpet = 300,
        Light = 400
    }

}
