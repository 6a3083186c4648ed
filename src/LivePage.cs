/*
 * Pause-and-leave dialog opened by Esc during play. While GameInfo.isLive is set, Enter saves
 * progress and goes to the home scene, and Esc clears the flag and returns to play. Awake
 * registers the instance and hides the page.
 */
using UnityEngine;

public class LivePage : Windows {

    public static LivePage _instance;

	// Use this for initialization
	void Start () {
        
	}

    void Awake()
    {
        _instance = this;

        GameInfo.isLive = false;

        this.gameObject.SetActive(false);
    }
	
	// Update is called once per frame
	void Update () {
        
	}

    public override void addEventEnterBtn()
    {
        base.addEventEnterBtn();
        if (!GameInfo.isLive)
        {
            return;
        }
        GameInfo.saveInfo();

        gotoNextScene("home");
    }

    public override void addEventEscBtn()
    {
        base.addEventEscBtn();

        if (!GameInfo.isLive)
        {
            return;
        }

        GameInfo.isLive = false;
        this.gameObject.SetActive(false);
    }
}
