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
            // KeyCode numbers. Several codes lead to Enter for different remotes and keyboards;
            // 10 has no KeyCode name.
            switch (e.keyCode.GetHashCode())
            {

                case (int)KeyCode.JoystickButton0: addEventEnterBtn(); break;
                case 10: addEventEnterBtn(); break;
                case (int)KeyCode.Escape: addEventEscBtn(); break;
                case (int)KeyCode.Return: addEventEnterBtn(); break;
                case (int)KeyCode.Menu: addEventMenuBtn(); break;
                case (int)KeyCode.UpArrow: addEventdirectionBtn("up"); break;
                case (int)KeyCode.DownArrow: addEventdirectionBtn("down"); break;
                case (int)KeyCode.LeftArrow: addEventdirectionBtn("left"); break;
                case (int)KeyCode.RightArrow: addEventdirectionBtn("right"); break;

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
