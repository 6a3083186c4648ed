/*
 * Static state shared by every page. It holds persistent progress (gold, best score, owned balls,
 * record gold and record ball count) and the flags that say which modal page currently owns input.
 * getInfo loads the persistent values from PlayerPrefs with defaults. saveInfo first raises the
 * record values to match the current run, then writes them back.
 */
using UnityEngine;


public class GameInfo {


    public static int qiuType;
    public static int glod;
    public static int maxFen;
    public static int maxPaoDan;      //最多有几颗蛋
    public static int maxGlod;
    public static bool isCheDan;
    public static bool isOver;

    public static bool isLive;

    public static bool isGameBuy;
    public static bool isHomeBuy;
    public static bool isChangeQiu;
    public static bool isQiuBuy;
    public static bool isQuit;


    public static int nextPaoDan = 1;
    public static int glodXiShu = 1;
    public static int fenXiShu = 1;

    /// <summary>
    /// Ball indices separated by '-', for example "0-3-7"; each purchase appends "-id".
    /// </summary>
    public static string hasQiu = string.Empty;       //玩家拥有的球储存在这里

	// Use this for initialization
	void Start () {
        
	}
	
	// Update is called once per frame
	void Update () {
	
	}


    public static void getInfo()
    {
        glod = PlayerPrefs.GetInt("glod",100);
        maxFen = PlayerPrefs.GetInt("maxFen", 0);
        hasQiu = PlayerPrefs.GetString("hasQiu","0");

        maxGlod = PlayerPrefs.GetInt("maxGlod",0);
        maxPaoDan = PlayerPrefs.GetInt("maxPaoDan", 0);
            
        // Keeps ball 0 owned even if an empty string was stored.
        if (hasQiu == string.Empty)
        {
            hasQiu = "0";
        }


        Debug.Log(hasQiu);
    }

    public static void saveInfo()
    {
        if (maxGlod < glod)
        {
            maxGlod = glod;
        }

        if (maxPaoDan < nextPaoDan)
        {
            maxPaoDan = nextPaoDan;
        }

        // The best score is merged in here, so every caller that saves also records a new high
        // score.
        if (ClassInfo.fen > maxFen)
        {
            maxFen = ClassInfo.fen;
        }


        PlayerPrefs.SetInt("maxFen", maxFen);
        PlayerPrefs.SetInt("glod", glod);
        PlayerPrefs.SetString("hasQiu", hasQiu);
        PlayerPrefs.SetInt("maxGlod", maxGlod);
        PlayerPrefs.SetInt("maxPaoDan", maxPaoDan);
    }
}
