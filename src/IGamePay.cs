/*
 * Bridge to the Android payment layer. On Android, Start fetches the current activity through
 * UnityPlayer and calls its initAppName. userBuy stores the product index in buyNum and maps it to
 * a price and item name, which pay forwards to the activity's onPay. On other platforms, pay calls
 * PayOk straight away. PayOk runs changeInfo, which credits gold and PostInfo.data1 according to
 * buyNum and then saves gold.
 */
using UnityEngine;


public class IGamePay : MonoBehaviour {

    AndroidJavaObject activity;

    /// <summary>
    /// Kept between userBuy and PayOk and read by changeInfo, so a second userBuy before payment
    /// completes changes what gets credited.
    /// </summary>
    private int buyNum = 1;

    void Start()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");

            activity = jc.GetStatic<AndroidJavaObject>("currentActivity");

            init();

        }
        
    }

    void init()
    {
        activity.Call("initAppName", "PP蛋", "YOUR_APP_KEY");
    }
	

	// Update is called once per frame
	void Update () {
        
	}

    public void userBuy(int num)
    {
        this.buyNum = num;

        if (buyNum == 0)
        {
            pay("3", "金币500");
        }
        if (buyNum == 1)
        {
            pay("6", "金币1000");
        }
        if (buyNum == 2)
        {
            pay("10", "金币1800");
        }
        // Indices 3 and 4 charge the same as 0, but changeInfo also closes GameBuyPage for them;
        // index 3 also reopens OverPage.
        if (buyNum == 3)
        {
            pay("3", "金币500");
        }

        if (buyNum == 4)
        {
            pay("3", "金币500");
        }
        
    }


    private void pay(string price, string name)
    {
        if (Application.platform == RuntimePlatform.Android)
        {

            activity.Call("onPay", price, name);

        }
        else {

            //调测试代码
            PayOk("aa");

        }

    }

    public void PayOk(string str)
    {
        changeInfo();
        
    }

    public void changeInfo()
    {
        if (buyNum == 0)
        {
            GameInfo.glod += 500;
            PostInfo.data1 += 3;
        }

        if (buyNum == 1)
        {
            GameInfo.glod += 1000;
            PostInfo.data1 += 6;
        }

        if (buyNum == 2)
        {
            GameInfo.glod += 1800;
            PostInfo.data1 += 10;
        }

        if (buyNum == 3)
        {
            PostInfo.data1 += 3;

            GameInfo.glod += 500;

            GameBuyPage._instance.gameObject.SetActive(false);

            GameInfo.isGameBuy = false;

            // After a purchase from the game-over prompt, the over page is shown again with
            // refreshed gold so the player can revive.
            GameInfo.isOver = true;

            OverPage._instance.gameObject.SetActive(true);

            OverPage._instance.resetInfo();

        }


        if (buyNum == 4)
        {
            PostInfo.data1 += 3;

            GameInfo.glod += 500;

            GameBuyPage._instance.gameObject.SetActive(false);

            GameInfo.isGameBuy = false;

        }


        // Only gold is written here; the other values wait for GameInfo.saveInfo.
        PlayerPrefs.SetInt("glod", GameInfo.glod);
    }
}
