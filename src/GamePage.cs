/*
 * Input handler for the play scene that does nothing while the over, pause or buy page is open.
 * Enter fires through the Player's Pao, and Esc opens LivePage. Menu, also triggered by the R key,
 * spends 499 gold to activate chedan or, with too little gold, opens GameBuyPage with product 4.
 * Progress is saved when this object is destroyed, such as on a scene change.
 */
using UnityEngine;

public class GamePage : Windows {

    public GameObject chedan;

	// Use this for initialization
	void Start () {
        
	}
	
	// Update is called once per frame
	void Update () {
        if (Input.GetKeyUp(KeyCode.R))
        {
            addEventMenuBtn();
        }
	}

    /// <summary>
    /// Saving on destroy also covers leaving through CheDan's reload of the game scene.
    /// </summary>
    void OnDestroy()
    {
        GameInfo.saveInfo();
    }

    public override void addEventEnterBtn()
    {
        base.addEventEnterBtn();

        if (GameInfo.isOver || GameInfo.isLive || GameInfo.isGameBuy)
        {
            return;
        }

        GameObject.FindGameObjectWithTag("Player").GetComponent<Pao>().quedingBtn();
    }


    public override void addEventEscBtn()
    {
        base.addEventEscBtn();

        if (GameInfo.isOver || GameInfo.isLive || GameInfo.isGameBuy)
        {
            return;
        }

        GameInfo.isLive = true;
        LivePage._instance.gameObject.SetActive(true);
    }

    public override void addEventMenuBtn()
    {
        base.addEventMenuBtn();

        if (GameInfo.isOver || GameInfo.isLive || GameInfo.isGameBuy)
        {
            return;
        }
       

        // With exactly 499 gold the purchase goes through and leaves 0.
        if (GameInfo.glod >= 499)
        {
            GameInfo.glod -= 499;

            chedan.SetActive(true);

        }
        else
        {
            GameInfo.isGameBuy = true;

            GameBuyPage._instance.gameObject.SetActive(true);

            GameBuyPage._instance.resetInfo(4);
        }
    }
}
