/*
 * Ball unlock prompt opened by ChangeQiuPage for an unowned ball; resetInfo stores the price and
 * id and shows the price. Enter with enough gold deducts the price, appends the id to
 * GameInfo.hasQiu, reopens the ball page with a refreshed display and saves; otherwise it opens
 * HomeBuyPage. Esc returns to the ball page.
 */
using UnityEngine;
using UnityEngine.UI;

public class QiuBuy : Windows {

    public static QiuBuy _instance;

    public Text tishi;

    private int id;

    private int jiage;

	// Use this for initialization
	void Start () {

	}

    void Awake()
    {
        _instance = this;

        GameInfo.isQiuBuy = false;

        this.gameObject.SetActive(false);
    }
	
	// Update is called once per frame
	void Update () {
        
	}

    public void resetInfo(int _jiage,int _id)
    {
        jiage = _jiage;
        id = _id;

        tishi.text = "解锁需花费" + jiage + "金币";
    }

    public override void addEventEscBtn()
    {
        base.addEventEscBtn();

        if (!GameInfo.isQiuBuy)
        {
            return;
        }

        GameInfo.isQiuBuy = false;

        this.gameObject.SetActive(false);

        ChangeQiuPage._instance.gameObject.SetActive(true);

        GameInfo.isChangeQiu = true;
    }

    public override void addEventEnterBtn()
    {
        base.addEventEnterBtn();

        if (!GameInfo.isQiuBuy)
        {
            return;
        }

        GameInfo.isQiuBuy = false;


        this.gameObject.SetActive(false);

        if (GameInfo.glod >= jiage)
        {
            GameInfo.glod -= jiage;
            ChangeQiuPage._instance.gameObject.SetActive(true);

            // Appended as "-id" to match the split in ChangeQiuPage; for example, "0" becomes
            // "0-5".
            GameInfo.hasQiu = GameInfo.hasQiu + "-" + id;

            ChangeQiuPage._instance.qiu.resetQiu();

            ChangeQiuPage._instance.shuxing.setShuXing(id+"");

            GameInfo.isChangeQiu = true;

            GameInfo.saveInfo();
        }
        else
        {
            // When gold is short it goes to the shop instead, so the ball page stays hidden and
            // isChangeQiu stays false.
            GameInfo.isHomeBuy = true;
            HomeBuyPage._instance.gameObject.SetActive(true);
        }
    }
}
