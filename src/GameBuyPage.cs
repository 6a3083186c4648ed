/*
 * In-game purchase prompt that acts only while GameInfo.isGameBuy is set. Enter starts payment for
 * the product index set by the opener through resetInfo, and Esc clears the flag and hides the
 * page. The page stays open after Enter; IGamePay.changeInfo closes it on success for indices 3
 * and 4.
 */
using UnityEngine;

public class GameBuyPage : Windows {

    public static GameBuyPage _instance;

    public IGamePay pay;

    /// <summary>
    /// Product index passed to IGamePay.userBuy; OverPage sets it to 3 and GamePage sets it to 4.
    /// </summary>
    private int index = 3;

	// Use this for initialization
	void Start () {
        
	}
    void Awake()
    {
        _instance = this;

        GameInfo.isGameBuy = false;

        this.gameObject.SetActive(false);
    }
	
	// Update is called once per frame
	void Update () {
        
	}

    public void resetInfo(int num)
    {
        index = num;
    }


    public override void addEventEnterBtn()
    {
        base.addEventEnterBtn();

        if (!GameInfo.isGameBuy)
        {
            return;
        }

        
        pay.userBuy(index);
    }

    public override void addEventEscBtn()
    {
        base.addEventEscBtn();

        if (!GameInfo.isGameBuy)
        {
            return;
        }

        GameInfo.isGameBuy = false;

        this.gameObject.SetActive(false);
    }
}
