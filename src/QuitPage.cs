using UnityEngine;

public class QuitPage : Windows
{
    public static QuitPage _instance;
    public main postInfo;
    // Use this for initialization
    void Start()
    {

    }
    void Awake()
    {
        _instance = this;
        GameInfo.isQuit = false;
        gameObject.SetActive(false);
    }
    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// 响应回车
    /// </summary>
    public override void addEventEnterBtn()
    {
        base.addEventEnterBtn();
        // The statistics upload is started before the application quits.
        postInfo.Button_PPegg_user_F();
        Application.Quit();
    }
    /// <summary>
    /// 响应ESC
    /// </summary>
    public override void addEventEscBtn()
    {
        base.addEventEscBtn();
        // Esc only closes the dialog and clears the quit flag that Awake also clears.
        GameInfo.isQuit = false;
        gameObject.SetActive(false);
    }
}
