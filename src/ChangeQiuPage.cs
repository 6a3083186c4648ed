/*
 * Ball-selection page that responds to the shared input handlers only while GameInfo.isChangeQiu
 * is set. Left and right move current through 25 balls, slide the strip qiuObj by 200 units per
 * step and refresh the stats panel. Enter either equips the ball or hands off to QiuBuy when the
 * ball is not owned. Ownership is read from GameInfo.hasQiu, a '-'-separated list of indices.
 * Awake registers the instance, clears the flag and hides the page until HomeBtn opens it.
 */
using UnityEngine;

public class ChangeQiuPage : Windows {

    public static ChangeQiuPage _instance;

    public GameObject qiuObj;

    /// <summary>
    /// Number of selectable balls; right-arrow clamps current to allQiu-1, which is 24.
    /// </summary>
    private int allQiu = 25;
    private int current;

    public QiuPage qiu;

    public ShuXingBan shuxing;

	// Use this for initialization
	void Start () {
        
	}

    void Awake()
    {
        _instance = this;
        GameInfo.isChangeQiu = false;
        this.gameObject.SetActive(false);
    }
	
	// Update is called once per frame
	void Update () {
        
	}

    public override void addEventEscBtn()
    {
        base.addEventEscBtn();

        if (!GameInfo.isChangeQiu)
        {
            return;
        }

        GameInfo.isChangeQiu = false;

        this.gameObject.SetActive(false);




    }

    public override void addEventEnterBtn()
    {
        base.addEventEnterBtn();

        if (!GameInfo.isChangeQiu)
        {
            return;
        }

        GameInfo.isChangeQiu = false;

        this.gameObject.SetActive(false);
        

        // Ownership check: with hasQiu "0-3", Split gives {"0","3"}. Index 3 is found and
        // equipped, while index 2 opens QiuBuy with its price from shuxing.jiaGe.
        if (System.Array.IndexOf(GameInfo.hasQiu.Split('-'), current + "") == -1)
        {
            GameInfo.isQiuBuy = true;

            QiuBuy._instance.gameObject.SetActive(true);

            QiuBuy._instance.resetInfo(shuxing.jiaGe[current],current);
            return;
        }
        
        // Equipping sets the type that Pao.Start reads at game start, then updates the
        // AnimQiuChange preview.
        GameInfo.qiuType = current;

        AnimQiuChange._instance.changeQiu(current);

    }


    public override void addEventdirectionBtn(string str)
    {
        base.addEventdirectionBtn(str);

        if (!GameInfo.isChangeQiu)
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

                // The strip offset is -200 per index, so current 3 puts qiuObj at x = -600.
                qiuObj.transform.localPosition = new Vector3(-200*current,0f,0f);

                this.shuxing.setShuXing(current + "");

                break;
            case "right":
                current++;

                if (current >= this.allQiu)
                {
                    current = this.allQiu-1;
                }

                qiuObj.transform.localPosition = new Vector3(-200 * current, 0f, 0f);

                Debug.Log(current);

                this.shuxing.setShuXing(current+"");

                break;
        }
    }
}
