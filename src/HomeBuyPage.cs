/*
 * Gold shop opened from the home menu, or from QiuBuy when gold runs short. While
 * GameInfo.isHomeBuy is set, up and down move kuang among btns, and Enter asks IGamePay to buy
 * product 0, 1 or 2 to match the highlighted row. Esc clears the flag and hides the page. The page
 * stays open after a purchase, and IGamePay adds the gold.
 */
using UnityEngine;

public class HomeBuyPage : Windows {

    public static HomeBuyPage _instance;

    public IGamePay pay;

    public GameObject[] btns;

    private int current;

    public GameObject kuang;

	// Use this for initialization
	void Start () {
        
	}

    void Awake()
    {
        _instance = this;

        GameInfo.isHomeBuy = false;

        this.gameObject.SetActive(false);
    }
	
	// Update is called once per frame
	void Update () {
        
	}

    public override void addEventEscBtn()
    {
        // Here the flag check comes before base.addEventEscBtn, so the base handler runs only
        // while the shop is open.
        if (!GameInfo.isHomeBuy)
        {
            return;
        }
        base.addEventEscBtn();

        GameInfo.isHomeBuy = false;

        this.gameObject.SetActive(false);
    }

    public override void addEventEnterBtn()
    {
        base.addEventEnterBtn();
        if (!GameInfo.isHomeBuy)
        {
            return;
        }

        // Rows beyond index 2 start no purchase.
        switch (current)
        {
            case 0:
                pay.userBuy(0);
                break;
            case 1:
                pay.userBuy(1);
                break;
            case 2:
                pay.userBuy(2);
                break;
        }
    }


    public override void addEventdirectionBtn(string str)
    {
        base.addEventdirectionBtn(str);
        if (!GameInfo.isHomeBuy)
        {
            return;
        }

        switch (str)
        {
            case "up":
                current--;

                if (current <= 0)
                {
                    current = 0;
                }

                kuang.transform.localPosition = btns[current].transform.localPosition;
                break;
            case "down":
                current++;

                if (current >= btns.Length)
                {
                    current = btns.Length - 1;
                }

                kuang.transform.localPosition = btns[current].transform.localPosition;
                break;
        }
    }

    
}
