/*
 * Drives the game through Program.Run's text commands and checks the scenes, the saved
 * PlayerPrefs, the GameInfo, PostInfo and ClassInfo statics, and the on-screen Text that result.
 * The constructor deletes the saved prefs file, drains stale uploads and restarts the game, and
 * Dispose ends the player, so every test begins from the same empty progress. One loopback TCP
 * listener is started once and set as HttpClient's default proxy. It parses each POST's form
 * fields into a dictionary that the statistics test reads. Parallel runs are disabled because all
 * tests share static game state and that single upload queue.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The twelve jobs and the rules they rest on, played as the start program plays them: its scenes,
/// its commands, the stand-in's loop. Each test starts the game afresh with no saved progress.
/// </summary>
public class JobTests : IDisposable
{
    /// <summary>The uploads that reach a listener on 127.0.0.1, where the proxy setting sends the game's posts.</summary>
    static readonly BlockingCollection<Dictionary<string, string>> uploads = Listen();

    public JobTests()
    {
        // This runs before Restart, so Start finds no saved progress; File.Delete does not throw
        // when the file is absent.
        File.Delete(Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt"));
        // TryTake without a timeout returns false at once when the queue is empty, so this only
        // discards posts left by earlier tests.
        while (uploads.TryTake(out _))
        {
        }
        Restart();
    }

    public void Dispose()
    {
        Player.End();
    }

    [Fact]
    public void StartLoadsProgressKeepsThePlayerIdAndCountsRuns()
    {
        // A fresh start shows 100 gold, a best of 0, the lowest rank tier and only ball 0 owned.
        Assert.Equal("当前金币\n100", Text("gold"));
        Assert.Equal("最高得分\n0", Text("best"));
        Assert.Equal("全球排名\n10000+", Text("rank"));
        Assert.Equal("0", GameInfo.hasQiu);
        string id = PostInfo.nameId;
        // The player id is six capital letters.
        Assert.Matches("^[A-Z]{6}$", id);
        // data3 counts starts, so it is 1 on the first run.
        Assert.Equal(1, PostInfo.data3);

        // These writes are read back by Start, which the restart below proves, along with an
        // unchanged id and data3 rising to 2.
        PlayerPrefs.SetInt("glod", 700);
        PlayerPrefs.SetInt("maxFen", 250);
        Restart();
        Assert.Equal(id, PostInfo.nameId);
        Assert.Equal(2, PostInfo.data3);
        Assert.Equal("当前金币\n700", Text("gold"));
        Assert.Equal("最高得分\n250", Text("best"));
    }

    [Fact]
    public void HomeMenuFrameStopsAtTheEndsAndEnterOpensTheChosenButton()
    {
        // The frame starts on play and cannot move past the left end.
        Run("left");
        Assert.Contains("frame on: play", Program.Screen());
        // The third right push is held at the right end on the gold shop; the home buttons run
        // play, ball picker, gold shop.
        Run("right", "right", "right");
        Assert.Contains("frame on: gold shop", Program.Screen());
        // One step left from the gold shop reaches the ball picker.
        Run("left", "enter");
        Assert.True(Shown("ChangeQiuPage"));
        Run("esc", "left", "enter");
        Assert.Equal("game", Player.scene);
    }

    [Fact]
    public void QuitDialogClosesOnEscAndQuitsOnEnter()
    {
        Run("esc");
        Assert.True(Shown("QuitPage"));
        Run("esc");
        Assert.False(Shown("QuitPage"));
        // The first esc reopens the dialog, and enter then confirms quitting.
        Run("esc", "enter");
        Assert.True(Player.quit);
    }

    [Fact]
    public void ChoosingAnOwnedBallShowsItsAttributesAndMakesItTheNextBall()
    {
        // The owned skins are saved as ids joined by '-', so this owns skins 0 and 3.
        PlayerPrefs.SetString("hasQiu", "0-3");
        Restart();
        Run("right", "enter");
        Assert.Contains("lit skins: 0 3\n", Program.Screen());
        // Skin 1 is not owned, so its attribute line shows the unlock price instead.
        Run("right");
        Assert.Equal("50金币解锁", Text("attributes"));
        Run("right", "right");
        Assert.Equal("球体大小+2  基础速度+10", Text("attributes"));
        // Enter on an owned skin selects it, closes the picker and redraws the home preview at the
        // new size.
        Run("enter");
        Assert.Equal(3, GameInfo.qiuType);
        Assert.False(Shown("ChangeQiuPage"));
        Assert.Contains("preview: skin 3, size 22x22", Program.Screen());
    }

    [Fact]
    public void UnlockingABallPaysOrOpensTheGoldShop()
    {
        // Opening the picker, stepping to skin 1 and pressing enter asks for 50 gold.
        Run("right", "enter", "right", "enter");
        Assert.Equal("解锁需花费50金币", Text("price"));
        // Paying takes 100 - 50 = 50 gold and appends skin 1 to the saved list, giving "0-1".
        Run("enter");
        Assert.Equal(50, GameInfo.glod);
        Assert.Equal("0-1", PlayerPrefs.GetString("hasQiu"));
        Assert.Contains("lit skins: 0 1\n", Program.Screen());
        Assert.Equal("球体大小+5", Text("attributes"));

        // Skin 2 costs 150, more than the 50 left.
        Run("right", "enter");
        Assert.Equal("解锁需花费150金币", Text("price"));
        Run("esc");
        Assert.True(Shown("ChangeQiuPage"));
        // The second enter finds too little gold and opens the home gold shop; nothing is taken.
        Run("enter", "enter");
        Assert.True(Shown("HomeBuyPage"));
        Assert.Equal(50, GameInfo.glod);
        Assert.Equal("0-1", GameInfo.hasQiu);
    }

    [Fact]
    public void GoldShopAddsThePackOnlyOncePaymentIsConfirmed()
    {
        // Three downs move the frame to the 1800 pack.
        Run("right", "right", "enter", "down", "down", "down");
        Assert.Contains("frame on: 1800 gold", Program.Screen());
        // Enter alone only requests payment; gold stays at 100 until the payment callback arrives.
        Run("enter");
        Assert.Equal(100, GameInfo.glod);
        Assert.Equal(0, PostInfo.data1);
        // The confirmed payment adds 1800 to give 1900, moves data1 from 0 to 10 and saves the
        // gold at once.
        Find<IGamePay>().PayOk("ok");
        Assert.Equal(1900, GameInfo.glod);
        Assert.Equal(10, PostInfo.data1);
        Assert.Equal(1900, PlayerPrefs.GetInt("glod"));
    }

    [Fact]
    public void PlayingARoundAimsFiresScoresCollectsAndBringsTheNextRow()
    {
        Run("enter");
        Assert.Equal("你现在有\n1颗蛋", Text("balls"));
        // The first row is random, so the round is reloaded until it holds one of each target
        // kind.
        NewRow(t => t.Contains("brick") && t.Contains("gold item") && t.Contains("ball item"));
        // Large turns stop at 70 degrees either way.
        Run("left 150");
        Assert.Equal(70, Angle(), 2);
        Run("right 300");
        Assert.Equal(-70, Angle(), 2);
        // The aim ends right of vertical, so the fired ball moves with positive x.
        Run("right 30", "left 40");
        Run("enter");
        GameObject ball = Assert.Single(GameObject.FindGameObjectsWithTag("qiu"));
        Assert.True(ball.GetComponent<Rigidbody2D>().velocity.x > 0);
        int targets = Targets().Length;
        // A brick adds one point, a gold item one gold and a ball item one ball for the next
        // volley.
        Hit("brick");
        Assert.Equal(1, ClassInfo.fen);
        Hit("gold item");
        Assert.Equal(101, GameInfo.glod);
        Hit("ball item");
        Assert.Equal(2, GameInfo.nextPaoDan);
        // Each hit target disappears, and the rest stay on the first row at y -60.
        Assert.Equal(targets - 3, Targets().Length);
        Assert.All(Targets(), t => Assert.Equal(-60, t.transform.localPosition.y));

        // Landing the last ball at x 100 moves the launcher there, drops the row to -120 and shows
        // the new score and gold.
        Run("land 100");
        Assert.Empty(GameObject.FindGameObjectsWithTag("qiu"));
        Assert.Equal(100, GameObject.FindGameObjectWithTag("Player").transform.localPosition.x);
        Assert.Contains(Targets(), t => t.transform.localPosition.y == -120);
        Assert.Equal("当前得分\n1", Text("score"));
        Assert.Equal("当前金币\n101", Text("gold"));
        // With two balls, space launches one at once and the second after 0.2 s.
        Run("space");
        Assert.Single(GameObject.FindGameObjectsWithTag("qiu"));
        Run("wait 0.2");
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("qiu").Length);
    }

    [Fact]
    public void ARowAt600EndsTheRoundAndEachReviveCosts50More()
    {
        Run("enter");
        NewRow(t => t.Contains("brick"));
        Run("enter");
        Hit("brick");
        // Landing brings the next row; eight more volleys push the oldest row to the end line.
        Run("land 0");
        for (int i = 0; i < 7; i++)
            Volley();
        Assert.False(Shown("OverPage"));
        Volley();
        Assert.True(Shown("OverPage"));
        Assert.Equal("当前金币：100", Text("gold", "OverPage"));
        Assert.Equal("复活金币：50", Text("revive price"));

        // Down then up returns the frame to revive; reviving takes 50 gold and clears all rows but
        // the first.
        Run("down", "up", "enter");
        Assert.False(Shown("OverPage"));
        Assert.Equal(50, GameInfo.glod);
        Assert.All(Targets(), t => Assert.Equal(-60, t.transform.localPosition.y));
        // The loop stops once the round ends again, by which point the revive price has grown by
        // 50 to 100.
        for (int i = 0; i < 9 && !Shown("OverPage"); i++)
            Volley();
        Assert.Equal("复活金币：100", Text("revive price"));
        // With 50 gold against a price of 100, the round's gold shop opens instead.
        Run("enter");
        Assert.True(Shown("GameBuyPage"));
        Run("enter");
        Assert.Equal(50, GameInfo.glod);
        // The confirmed 500 pack gives 50 + 500 = 550 and returns to the game-over page.
        Find<IGamePay>().PayOk("ok");
        Assert.True(Shown("OverPage"));
        Assert.Equal("当前金币：550", Text("gold", "OverPage"));
        Assert.Equal(3, PostInfo.data1);
        // Leaving saves the best score of 1, which the home page then shows.
        Run("down", "enter");
        Assert.Equal("home", Player.scene);
        Assert.Equal(1, PlayerPrefs.GetInt("maxFen"));
        Assert.Equal("最高得分\n1", Text("best"));
    }

    [Fact]
    public void LeavingARoundSavesOnEnterAndResumesOnEsc()
    {
        Run("enter", "esc");
        Assert.True(Shown("LivePage"));
        Run("esc");
        Assert.False(Shown("LivePage"));
        Run("enter");
        Assert.Single(GameObject.FindGameObjectsWithTag("qiu"));
        // Gold is set directly, so the saved 130 can only come from leaving the round.
        GameInfo.glod = 130;
        Run("esc", "enter");
        Assert.Equal("home", Player.scene);
        Assert.Equal(130, PlayerPrefs.GetInt("glod"));
    }

    [Fact]
    public void TheBombScoresEveryTargetAndRestartsTheRoundKeepingItsBalls()
    {
        // 600 gold is enough for the bomb, which costs 499.
        PlayerPrefs.SetInt("glod", 600);
        Restart();
        Run("enter");
        NewRow(t => t.Contains("brick") && t.Contains("gold item") && t.Contains("ball item"));
        string[] row = Targets().Select(t => t.name).ToArray();
        // The bomb removes the whole row, scoring each brick and collecting each item, then deals
        // a fresh first row.
        Run("menu");
        Assert.Equal(row.Count(n => n == "brick"), ClassInfo.fen);
        Assert.Equal(600 - 499 + row.Count(n => n == "gold item"), GameInfo.glod);
        Assert.Equal(1 + row.Count(n => n == "ball item"), GameInfo.nextPaoDan);
        Assert.All(Targets(), t => Assert.Equal(-60, t.transform.localPosition.y));

        // R opens the round's shop, and closing it leaves the ball count unchanged.
        Run("r");
        Assert.True(Shown("GameBuyPage"));
        Run("esc");
        Assert.False(Shown("GameBuyPage"));
        Assert.Equal(1 + row.Count(n => n == "ball item"), GameInfo.nextPaoDan);
    }

    [Fact]
    public void InGameShopAddsGoldOnceConfirmedAndClosesOnEsc()
    {
        // With 100 gold the bomb cannot be bought, so the shop opens.
        Run("enter", "menu");
        Assert.True(Shown("GameBuyPage"));
        Run("enter");
        Assert.Equal(100, GameInfo.glod);
        // After esc closes the shop, enter fires as usual.
        Run("esc", "enter");
        Assert.False(Shown("GameBuyPage"));
        Assert.Single(GameObject.FindGameObjectsWithTag("qiu"));

        Run("menu");
        // The confirmed pack adds 500, closes the shop and sets data1 to 3.
        Find<IGamePay>().PayOk("ok");
        Assert.False(Shown("GameBuyPage"));
        Assert.Equal(600, GameInfo.glod);
        Assert.Equal(3, PostInfo.data1);
    }

    [Fact]
    public void PlayStatisticsAreKeptAndPostedToTheStatsServer()
    {
        // The start-up upload runs in the background, so the test waits up to 10 s for it.
        Assert.True(uploads.TryTake(out Dictionary<string, string> start, 10000));
        Assert.Equal("POST http://stats.example/TVGAME/UploadLogin.php HTTP/1.1", start["request"]);
        Assert.Equal(PostInfo.nameId, start["ID_sole"]);
        Assert.Equal(("0", "1", "100", "PP蛋"), (start["data1"], start["data3"], start["data4"], start["data12"]));

        // Leaving a round after 3 s posts the statistics again, under the same id.
        Run("wait 3", "esc", "enter");
        Assert.True(uploads.TryTake(out Dictionary<string, string> quit, 10000));
        Assert.Equal(start["ID_sole"], quit["ID_sole"]);
        // 3 s of frames; a scene's first frame counts one when the clock is past 1 s, as it is here.
        Assert.InRange(int.Parse(quit["data2"]), 3, 4);
        // The frame count is also saved as a string, and data3 stays 1 because no restart
        // happened.
        Assert.Equal(quit["data2"], PlayerPrefs.GetString("data2"));
        Assert.Equal(1, PlayerPrefs.GetInt("data3"));
    }

    [Theory]
    [InlineData(199, 10001, 10001)]
    [InlineData(200, 9551, 9600)]
    [InlineData(399, 9153, 9202)]
    [InlineData(400, 8551, 8600)]
    [InlineData(55700, 9, 9)]
    [InlineData(1020239, 2, 2)]
    [InlineData(1020240, 1, 1)]
    public void RankTiersMeetAtTheirEdges(int best, int low, int high)
    {
        PlayerPrefs.SetInt("maxFen", best);
        Restart();
        string rank = Text("rank").Split('\n')[1];
        // The tier's rank may land anywhere from low to high, and "10000+" is read as 10001 so
        // that it fits the same range check.
        Assert.InRange(rank == "10000+" ? 10001 : int.Parse(rank), low, high);
    }

    [Theory]
    [InlineData(13)]
    [InlineData(10)]
    [InlineData(330)]
    public void EachEnterKeyCodeActsAsEnter(int code)
    {
        // Each code, pressed and followed by one frame, must start the game just as enter does.
        Player.Key((KeyCode)code);
        Player.Frame();
        Assert.Equal("game", Player.scene);
    }

    [Theory]
    [InlineData("esc")]
    [InlineData("right", "enter")]
    [InlineData("right", "right", "enter")]
    public void EscWithADialogOpenClosesOnlyThatDialog(params string[] open)
    {
        // Each case opens a different home dialog: quit, ball picker or gold shop.
        Run(open);
        Run("esc");
        Assert.DoesNotContain("dialog", Program.Screen());
        Assert.False(Player.quit);
        Run("enter");
        // With the dialog gone, enter acts on the home frame again, and any of its outcomes
        // counts.
        Assert.True(Shown("ChangeQiuPage") || Shown("HomeBuyPage") || Shown("QuitPage") || Player.scene == "game");
    }

    static void Restart()
    {
        // Static fields outlive a scene, so these are reset by hand before Start runs again.
        Player.End();
        GameInfo.qiuType = 0;
        GameInfo.isCheDan = false;
        PostInfo.isLoad = false;
        ClassInfo.fen = 0;
        Program.Start();
    }

    static void Run(params string[] lines)
    {
        foreach (string line in lines)
            Program.Run(line);
    }

    /// <summary>Fires and lands every ball, which brings the next row.</summary>
    static void Volley()
    {
        // Waiting 1 s lets every queued ball launch before each one is landed.
        Run("enter", "wait 1");
        while (GameObject.FindGameObjectsWithTag("qiu").Length > 0)
            Run("land 0");
    }

    /// <summary>The round starts again until its first row holds the targets a test needs.</summary>
    static void NewRow(Func<string[], bool> wanted)
    {
        while (!wanted(Targets().Select(t => t.name).ToArray()))
        {
            // Reloading the scene and playing one frame deals a new random first row.
            Player.LoadScene("game");
            Player.Frame();
        }
    }

    static void Hit(string target)
    {
        // The hit command takes a 1-based index into the current targets.
        Run("hit " + (Array.FindIndex(Targets(), t => t.name == target) + 1));
    }

    static GameObject[] Targets()
    {
        return GameObject.FindGameObjectsWithTag("zhuan");
    }

    static float Angle()
    {
        float z = GameObject.FindGameObjectWithTag("Player").transform.rotation.eulerAngles.z;
        // eulerAngles gives 0 to 360, so this maps it to -180..180, where left is positive.
        return z > 180 ? z - 360 : z;
    }

    static bool Shown(string name)
    {
        return GameObject.Find(name) != null;
    }

    static string Text(string name, string parent = null)
    {
        // Names such as "gold" appear on several pages, so the optional parent name picks the
        // right one among the active objects.
        return Player.Objects.First(o => o.name == name && o.activeInHierarchy && (parent == null || o.transform.parent.gameObject.name == parent)).GetComponent<Text>().text;
    }

    static T Find<T>() where T : Component
    {
        // This returns the first component of type T found among all objects.
        return Player.Objects.Select(o => o.GetComponent<T>()).First(c => c != null);
    }

    static BlockingCollection<Dictionary<string, string>> Listen()
    {
        BlockingCollection<Dictionary<string, string>> arrived = new BlockingCollection<Dictionary<string, string>>();
        // Port 0 lets the system pick a free port, which the proxy address then uses.
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);
        Task.Run(() =>
        {
            // Connections are served one at a time for the whole test run.
            while (true)
            {
                using TcpClient client = listener.AcceptTcpClient();
                NetworkStream stream = client.GetStream();
                string head = "";
                // Headers are read byte by byte until the blank line that ends them.
                while (!head.EndsWith("\r\n\r\n"))
                    head += (char)stream.ReadByte();
                // The Content-Length header sets how many body bytes to read.
                byte[] body = new byte[int.Parse(Regex.Match(head, @"Content-Length: (\d+)", RegexOptions.IgnoreCase).Groups[1].Value)];
                stream.ReadExactly(body);
                // Each multipart field is stored under its name, with its value taken from the
                // line after the blank line.
                Dictionary<string, string> fields = Regex.Matches(Encoding.UTF8.GetString(body), "name=\"(\\w+)\"\r\n\r\n(.*?)\r\n").ToDictionary(m => m.Groups[1].Value, m => m.Groups[2].Value);
                fields["request"] = head.Split("\r\n")[0];
                // The game gets a short 200 reply, and the connection closes once the using block
                // ends.
                stream.Write("HTTP/1.1 200 OK\r\nContent-Length: 2\r\nConnection: close\r\n\r\nok"u8);
                arrived.Add(fields);
            }
        });
        return arrived;
    }
}
