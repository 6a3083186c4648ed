/*
 * Game-over dialog with two rows: revive and return home. resetInfo shows current gold and the
 * revive price, which starts at 50 and rises by 50 with each revive while this object lives. Enter
 * on the revive row either pays and calls ZhuanKuaiObj.fuhuo or, if gold is short, hides this page
 * and opens GameBuyPage with product 3. IGamePay reopens this page after that purchase. Enter on
 * the other row saves and goes home.
 */
using UnityEngine;
using UnityEngine.UI;

public class OverPage : Windows {

    public static OverPage _instance;

    public GameObject[] btns;

    public GameObject kuang;

    private int current;

    public Text glodText;
    public Text fuhuoText;

    /// <summary>
    /// Number of revives used; the price is 50 + 50*fuhuoNum, giving 50, 100, 150 and so on.
    /// </summary>
    private int fuhuoNum = 0;
	// Use this for initialization
	void Start () {
        
	}

    void Awake()
    {
        _instance = this;

        GameInfo.isOver = false;

        this.gameObject.SetActive(false);
    }
	
	// Update is called once per frame
	void Update () {
        
	}

    public override void resetInfo()
    {
        base.resetInfo();

        this.glodText.text = "当前金币：" + GameInfo.glod;

        this.fuhuoText.text = "复活金币：" + (50+50*fuhuoNum);
    }

    public override void addEventEnterBtn()
    {
        base.addEventEnterBtn();

        if (!GameInfo.isOver)
        {
            return;
        }

        switch (current)
        {
            case 0:

                // For example, after one revive the price is 100: with 120 gold the player pays,
                // keeps 20, and the next price becomes 150.
                if (GameInfo.glod >= 50 + 50 * fuhuoNum)
                {
                    GameInfo.glod -= 50 + 50 * fuhuoNum;

                    fuhuoNum++;

                    ZhuanKuaiObj._instance.fuhuo();

                    GameInfo.isOver = false;

                    this.gameObject.SetActive(false);
                    
                    GameInfo.saveInfo();
                }
                else {
                    GameInfo.isOver = false;

                    this.gameObject.SetActive(false);
                    
                    GameInfo.isGameBuy = true;

                    GameBuyPage._instance.gameObject.SetActive(true);

                    GameBuyPage._instance.resetInfo(3);

                }

                break;
            case 1:

                if (ClassInfo.fen > GameInfo.maxFen)
	            {
		              GameInfo.maxFen = ClassInfo.fen;
	            }

                GameInfo.saveInfo();

                gotoNextScene("home");
                break;
        }
    }

    public override void addEventdirectionBtn(string str)
    {
        base.addEventdirectionBtn(str);

        if (!GameInfo.isOver)
        {
            return;
        }

        switch(str)
        {
            case "down":
                current++;

                if (current >= btns.Length)
                {
                    current = btns.Length - 1;
                }

                kuang.transform.localPosition = btns[current].transform.localPosition;

                break;
            case "up":
                current--;

                if (current <= 0)
                {
                    current = 0;
                }

                kuang.transform.localPosition = btns[current].transform.localPosition;
                break;
        }
    }

    
}
