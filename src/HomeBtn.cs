/*
 * Home-screen menu that acts only while no home-level modal (ball change, shop, ball purchase,
 * quit) is open. Left and right move the highlight frame kuang across btns, and Enter acts on the
 * highlighted index. Index 0 starts a fresh game, 1 opens ChangeQiuPage and resets its ball
 * display, and 2 opens HomeBuyPage; Esc opens QuitPage. Opening a page sets its GameInfo flag,
 * which both enables that page's handlers and blocks this menu.
 */
using UnityEngine;

public class HomeBtn : Windows {

	// Use this for initialization

    public GameObject[] btns;

    /// <summary>
    /// Index into btns; only indices 0–2 have actions in the Enter handler.
    /// </summary>
    private int current = 0;

    public GameObject kuang;

	void Start () {
        
	}
	
	// Update is called once per frame
	void Update () {
        
	}


    public override void addEventEscBtn()
    {
        base.addEventEscBtn();

        if (GameInfo.isChangeQiu || GameInfo.isHomeBuy || GameInfo.isQiuBuy || GameInfo.isQuit)
        {
            return;
        }

        QuitPage._instance.gameObject.SetActive(true);

        GameInfo.isQuit = true;
    }


    public override void addEventEnterBtn()
    {
        base.addEventEnterBtn();

        if (GameInfo.isChangeQiu || GameInfo.isHomeBuy || GameInfo.isQiuBuy || GameInfo.isQuit)
        {
            return;
        }

        switch (current)
        {
            case 0:
                // Clearing isCheDan makes Pao.Start take the ball count and multipliers from the
                // selected ball; resetting fen starts the score at 0.
                GameInfo.isCheDan = false;
                ClassInfo.fen = 0;
                gotoNextScene("game");
                break;
            case 1:

                GameInfo.isChangeQiu = true;

                ChangeQiuPage._instance.gameObject.SetActive(true);

                ChangeQiuPage._instance.qiu.resetQiu();
                break;

            case 2:
                GameInfo.isHomeBuy = true;
                HomeBuyPage._instance.gameObject.SetActive(true);
                break;
        }
    }

    public override void addEventdirectionBtn(string str)
    {
        base.addEventdirectionBtn(str);

        if (GameInfo.isChangeQiu || GameInfo.isHomeBuy || GameInfo.isQiuBuy || GameInfo.isQuit)
        {
            return;
        }

        switch (str)
        {
            case "left":
                current--;

                if (current <= 0)
                {
                    current = 0;
                }

                // kuang takes the button's localPosition directly, with no conversion between
                // parents.
                kuang.transform.localPosition = btns[current].transform.localPosition;
                break;
            case "right":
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
