/*
 * Keeps the score display in sync. Each frame, Update rewrites gold and best score, plus the
 * current score and ball count when those Text fields are assigned, from GameInfo and the static
 * fen. fen is the running score of the current run; it is static so other scripts and
 * GameInfo.saveInfo can read it without an instance. Start fills rankText once with a rank that
 * Ranking_F derives from GameInfo.maxFen. Because some Text fields are optional, the same script
 * works on screens that omit them.
 */
using UnityEngine;
using UnityEngine.UI;

public class ClassInfo : MonoBehaviour {

    public Text glodText;
    public Text fenText;
    public Text maxFenText;
    public Text rankText;
    public Text bollNum;

    /// <summary>
    /// Score of the current run. HomeBtn sets it to 0 before a new game, and saveInfo compares it
    /// against maxFen.
    /// </summary>
    public static int fen;


    public static ClassInfo _instance = null;

	// Use this for initialization
	void Start () {

        // The rank is computed only once per load, so its random offset stays fixed while the
        // screen is shown.
        if (rankText != null)
        {
            Ranking_F();
        }

        
	}

    void Awake()
    {
        _instance = this;
    }
	
	// Update is called once per frame
	void Update () {

        if (fenText != null)
        {
            fenText.text = "当前得分\n" + ClassInfo.fen;
        }

        // glodText and maxFenText have no null check, so every scene using this component needs
        // them assigned.
        glodText.text = "当前金币\n"+GameInfo.glod;

        maxFenText.text = "最高得分\n" + GameInfo.maxFen;

        if (bollNum != null)
        {
            bollNum.text = "你现在有\n" + GameInfo.nextPaoDan + "颗蛋";
        }

	}


    /// <summary>
    /// Maps maxFen to a displayed rank through consecutive half-open bands, and at most one band
    /// matches. Below 55700, each band subtracts a scaled score and a random offset from a base.
    /// For example, maxFen 300 gives 10000 - 600 - r with r in 0..49, so 9351 to 9400. From 55700
    /// upward the rank is a fixed 9 down to 1.
    /// </summary>
    void Ranking_F() {
        if (GameInfo.maxFen < 200)
        {
            this.rankText.text = "全球排名\n" + "10000+";
        }


        if (GameInfo.maxFen >= 200 && GameInfo.maxFen < 400)
        {
            this.rankText.text = "全球排名\n" + (10000 - GameInfo.maxFen * 2 - UnityEngine.Random.Range(0, 50));
        }


        if (GameInfo.maxFen >= 400 && GameInfo.maxFen < 1100)
        {
            this.rankText.text = "全球排名\n" + (9000 - GameInfo.maxFen - UnityEngine.Random.Range(0, 50));
        }


        if (GameInfo.maxFen >= 1100 && GameInfo.maxFen < 2800)
        {
            this.rankText.text = "全球排名\n" + (8000 - GameInfo.maxFen / 2 - UnityEngine.Random.Range(0, 50));
        }

        if (GameInfo.maxFen >= 2800 && GameInfo.maxFen < 3200)
        {
            this.rankText.text = "全球排名\n" + (7000 - GameInfo.maxFen / 3 - UnityEngine.Random.Range(0, 10));
        }

        if (GameInfo.maxFen >= 3200 && GameInfo.maxFen < 5800)
        {
            this.rankText.text = "全球排名\n" + (6000 - GameInfo.maxFen / 6 - UnityEngine.Random.Range(0, 50));
        }

        if (GameInfo.maxFen >= 5800 && GameInfo.maxFen < 9400)
        {
            this.rankText.text = "全球排名\n" + (5000 - GameInfo.maxFen / 10 - UnityEngine.Random.Range(0, 50));
        }


        if (GameInfo.maxFen >= 9400 && GameInfo.maxFen < 13200)
        {
            this.rankText.text = "全球排名\n" + (4000 - GameInfo.maxFen / 13 - UnityEngine.Random.Range(0, 50));
        }


        if (GameInfo.maxFen >= 13200 && GameInfo.maxFen < 24600)
        {
            this.rankText.text = "全球排名\n" + (3000 - GameInfo.maxFen / 24 - UnityEngine.Random.Range(0, 50));
        }


        if (GameInfo.maxFen >= 24600 && GameInfo.maxFen < 36800)
        {
            this.rankText.text = "全球排名\n" + (2000 - GameInfo.maxFen / 36 - UnityEngine.Random.Range(0, 40));
        }

        if (GameInfo.maxFen >= 36800 && GameInfo.maxFen < 47800)
        {
            // Uses integer division: maxFen 40000 gives 1000 - 851 - r with r in 0..29, so 120 to
            // 149.
            this.rankText.text = "全球排名\n" + (1000 - GameInfo.maxFen / 47 - UnityEngine.Random.Range(0, 30));
        }

        if (GameInfo.maxFen >= 47800 && GameInfo.maxFen < 55700)
        {
            this.rankText.text = "全球排名\n" + (900 - GameInfo.maxFen / 55 - UnityEngine.Random.Range(0, 10));
        }

        if (GameInfo.maxFen >= 55700 && GameInfo.maxFen < 70240)
        {
            this.rankText.text = "全球排名\n" + "9";
        }

        if (GameInfo.maxFen >= 70240 && GameInfo.maxFen < 120240)
        {
            this.rankText.text = "全球排名\n" + "8";
        }

        if (GameInfo.maxFen >= 120240 && GameInfo.maxFen < 190240)
        {
            this.rankText.text = "全球排名\n" + "7";
        }

        if (GameInfo.maxFen >= 190240 && GameInfo.maxFen < 260240)
        {
            this.rankText.text = "全球排名\n" + "6";
            
        }

        if (GameInfo.maxFen >= 260240 && GameInfo.maxFen < 330240)
        {
            this.rankText.text = "全球排名\n" + "5";
        }

        if (GameInfo.maxFen >= 330240 && GameInfo.maxFen < 520240)
        {
            this.rankText.text = "全球排名\n" + "4";
        }

        if (GameInfo.maxFen >= 520240 && GameInfo.maxFen < 720240)
        {
            this.rankText.text = "全球排名\n" + "3";
        }

        if (GameInfo.maxFen >= 720240 && GameInfo.maxFen < 1020240)
        {
            this.rankText.text = "全球排名\n" + "2";
        }

        if (GameInfo.maxFen >= 1020240)
        {
            this.rankText.text = "全球排名\n" + "1";
        }
    }
}
