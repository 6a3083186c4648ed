using UnityEngine;

public class Windows : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }
    /// <summary>
    /// 隐藏
    /// </summary>
    public void hide()
    {
        gameObject.SetActive(false);
    }
    /// <summary>
    /// 显示
    /// </summary>
    public void show()
    {
        gameObject.SetActive(true);
    }
    /// <summary>
    /// 按钮中监听回车，香味，上下左右
    /// </summary>
    void OnGUI()
    {
        Event e = Event.current;

        // Acting on key release means one press fires a handler once.
        if (e.isKey && e.type == EventType.KeyUp)
        {
            // GetHashCode on an int-backed enum returns its underlying value, so these cases are
            // KeyCode numbers. Several codes lead to Enter for different remotes and keyboards,
            // and right (275) comes before left (276) in KeyCode order.
            switch (e.keyCode.GetHashCode())
            {

                case 330: addEventEnterBtn(); break;
                case 10: addEventEnterBtn(); break;
                case 27: addEventEscBtn(); break;
                case 13: addEventEnterBtn(); break;
                case 319: addEventMenuBtn(); break;
                case 273: addEventdirectionBtn("up"); break;
                case 274: addEventdirectionBtn("down"); break;
                case 276: addEventdirectionBtn("left"); break;
                case 275: addEventdirectionBtn("right"); break;

            }
        }
    }

    /// <summary>
    /// 游戏物体隐藏
    /// </summary>
    public void hideGameObject(GameObject obj)
    {
        obj.SetActive(false);
    }

    /// <summary>
    /// 游戏物体显示
    /// </summary>
    public void showGameObject(GameObject obj)
    {
        obj.SetActive(true);
    }
    /// <summary>
    /// 跳转场景带名称
    /// </summary>
    public void gotoNextScene(string sceneName)
    {
        Application.LoadLevel(sceneName);
    }



    /// <summary>
    /// 重置信息
    /// </summary>
    public virtual void resetInfo()
    { }
    /// <summary>
    /// 按钮回车监听
    /// </summary>
    public virtual void addEventEnterBtn()
    { }
    /// <summary>
    /// 按钮EIC监听
    /// </summary>
    public virtual void addEventEscBtn()
    { }
    /// <summary>
    /// 按钮上下左右键
    /// </summary>
    public virtual void addEventdirectionBtn(string str)
    { }
    /// <summary>
    /// 按钮A
    /// </summary>
    public virtual void addEventMenuBtn()
    { }
}
