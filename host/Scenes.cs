// The start program's scenes: in the engine these come from scene files; here the "home" and "game"
// scenes are built in code from the game's classes, with their public fields wired.
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    public static void Register()
    {
        Player.AddScene("home", Home);
        Player.AddScene("game", Game);
    }

    static void Home()
    {
        HomePage home = Make("HomePage").AddComponent<HomePage>();
        home.post = Make("main").AddComponent<main>();
        ClassInfo hud = Make("HUD").AddComponent<ClassInfo>();
        hud.glodText = Label("gold", hud);
        hud.maxFenText = Label("best", hud);
        hud.rankText = Label("rank", hud);
        HomeBtn menu = Make("HomeBtn").AddComponent<HomeBtn>();
        menu.btns = Buttons(menu, "play", "change ball", "gold shop");
        menu.kuang = Make("kuang", menu);
        GameObject preview = Make("AnimQiuChange");
        preview.AddComponent<RectTransform>();
        preview.AddComponent<Image>();
        // One preview sprite per skin, 25 as on QiuPage, named "skin i" as the screen prints them.
        preview.AddComponent<AnimQiuChange>().imgs = Enumerable.Range(0, 25).Select(i => new Sprite { name = "skin " + i }).ToArray();
        IGamePay pay = Make("IGamePay").AddComponent<IGamePay>();

        Make("QuitPage").AddComponent<QuitPage>().postInfo = home.post;
        ChangeQiuPage change = Make("ChangeQiuPage").AddComponent<ChangeQiuPage>();
        change.qiuObj = Make("qiuObj", change);
        change.qiu = Make("QiuPage", change).AddComponent<QiuPage>();
        change.qiu.qius = Enumerable.Range(0, 25).Select(i => Make("skin " + i, change.qiu)).ToArray();
        foreach (GameObject skin in change.qiu.qius)
            skin.AddComponent<Image>().color = new Color(0.3f, 0.3f, 0.3f);
        change.shuxing = Make("ShuXingBan", change).AddComponent<ShuXingBan>();
        change.shuxing.shuxingText = Label("attributes", change.shuxing);
        QiuBuy buy = Make("QiuBuy").AddComponent<QiuBuy>();
        buy.tishi = Label("price", buy);
        HomeBuyPage shop = Make("HomeBuyPage").AddComponent<HomeBuyPage>();
        shop.pay = pay;
        shop.btns = Buttons(shop, "500 gold", "1000 gold", "1800 gold");
        shop.kuang = Make("kuang", shop);
    }

    static void Game()
    {
        GamePage page = Make("GamePage").AddComponent<GamePage>();
        page.chedan = Make("chedan", page);
        page.chedan.AddComponent<CheDan>();
        // BombClip calls animOver on the first frame chedan is active, in place of the animation's
        // event.
        page.chedan.AddComponent<BombClip>();
        // Inactive at the start, so BombClip's Update waits until chedan is shown.
        page.chedan.SetActive(false);
        ClassInfo hud = Make("HUD").AddComponent<ClassInfo>();
        hud.glodText = Label("gold", hud);
        hud.fenText = Label("score", hud);
        hud.maxFenText = Label("best", hud);
        hud.bollNum = Label("balls", hud);
        ZhuanKuaiObj rows = Make("ZhuanKuaiObj").AddComponent<ZhuanKuaiObj>();
        // Bricks collide as solids; the gold and ball items are triggers.
        GameObject brick = Prefab("brick", "zhuan", false);
        brick.AddComponent<Zhuan>().mingText = brick.AddComponent<Text>();
        GameObject gold = Prefab("gold item", "zhuan", true);
        gold.AddComponent<GlodItems>();
        GameObject ball = Prefab("ball item", "zhuan", true);
        ball.AddComponent<QiuItems>();
        rows.zhuans = new[] { brick, gold, ball };

        GameObject cannon = Make("Pao");
        // The tests find the cannon by the Player tag.
        cannon.tag = "Player";
        // y -300 is also where "land" puts a ball.
        cannon.transform.localPosition = new Vector3(0, -300, 0);
        Pao pao = cannon.AddComponent<Pao>();
        pao.zhuanParent = rows;
        pao.qius = BallSkins();
        Make("QiuObj");
        GameObject ground = Make("ground");
        // "land" finds the ground by this tag.
        ground.tag = "diMian";
        ground.AddComponent<Collider2D>();
        Make("GlodJiaMusic").AddComponent<AudioSource>().gameObject.AddComponent<GlodJiaMusic>();
        Make("JiaQiuMusic").AddComponent<AudioSource>().gameObject.AddComponent<JiaQiuMusic>();
        IGamePay pay = Make("IGamePay").AddComponent<IGamePay>();

        Make("LivePage").AddComponent<LivePage>();
        OverPage over = Make("OverPage").AddComponent<OverPage>();
        over.btns = Buttons(over, "revive", "home");
        over.kuang = Make("kuang", over);
        over.glodText = Label("gold", over);
        over.fuhuoText = Label("revive price", over);
        Make("GameBuyPage").AddComponent<GameBuyPage>().pay = pay;
    }

    /// <summary>The ball prefabs, one a skin, with the attributes that ShuXingBan's text gives it (size is art).</summary>
    static GameObject[] BallSkins()
    {
        // Reads ShuXingBan's private shuxing array by reflection, one ball prefab per text; if
        // that field is renamed, GetField gives null and this throws.
        string[] texts = (string[])typeof(ShuXingBan).GetField("shuxing", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(new ShuXingBan());
        return texts.Select((text, i) =>
        {
            GameObject ball = Prefab("ball " + i, "qiu", false);
            ball.AddComponent<Rigidbody2D>();
            ball.AddComponent<AudioSource>();
            Qiu qiu = ball.AddComponent<Qiu>();
            // A text with "基础速度+10" gives speed 30; a text without "初始数量+" keeps indexNum at 1.
            qiu.indexNum = 1 + Number(text, @"初始数量\+(\d+)");
            qiu.speed = 20 + Number(text, @"基础速度\+(\d+)");
            // Factors are 2 only for the exact substrings "金币系数*2" and "得分系数*2", else 1.
            qiu.jinbi = text.Contains("金币系数*2") ? 2 : 1;
            qiu.defen = text.Contains("得分系数*2") ? 2 : 1;
            return ball;
        }).ToArray();
    }

    static int Number(string text, string pattern)
    {
        Match match = Regex.Match(text, pattern);
        // No match adds nothing.
        return match.Success ? int.Parse(match.Groups[1].Value) : 0;
    }

    static GameObject Make(string name, Component parent = null)
    {
        GameObject obj = new GameObject(name);
        // A null parent leaves the object at the root.
        obj.transform.parent = parent?.transform;
        return obj;
    }

    static Text Label(string name, Component parent)
    {
        return Make(name, parent).AddComponent<Text>();
    }

    static GameObject Prefab(string name, string tag, bool trigger)
    {
        GameObject obj = Player.Prefab(Make(name));
        obj.tag = tag;
        obj.AddComponent<Collider2D>().isTrigger = trigger;
        return obj;
    }

    static GameObject[] Buttons(Component parent, params string[] names)
    {
        GameObject[] buttons = names.Select(n => Make(n, parent)).ToArray();
        for (int i = 0; i < buttons.Length; i++)
            buttons[i].transform.localPosition = new Vector3(200 * i, -100 * i, 0);
        return buttons;
    }
}

/// <summary>The bomb's clip on chedan: it ends by calling CheDan.animOver, as its animation event does.</summary>
public class BombClip : MonoBehaviour
{
    void Update()
    {
        GetComponent<CheDan>().animOver();
    }
}
