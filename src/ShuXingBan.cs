/*
 * Shows the ball attribute text for a chosen ball index, or its unlock price if the player does
 * not own it yet. Ownership comes from GameInfo.hasQiu, a dash-separated list of indices. The two
 * arrays are read in parallel by the same index and both hold 25 entries.
 */
using UnityEngine;

public class ShuXingBan : MonoBehaviour
{
    public UnityEngine.UI.Text shuxingText;
    private string[] shuxing = {"无特殊属性", "球体大小+5", "球体大小-2  基础速度+20", "球体大小+2  基础速度+10", "基础速度+10", "基础速度+20  金币系数*2",
                                "得分系数*2  基础速度+20  金币系数*2", "得分系数*2  基础速度+20", "球体大小+2  基础速度+20", "球体大小+5  基础速度+10", "基础速度+30  球体大小-2",
                                "得分系数*2  基础速度+20", "球体大小+3", "球体大小-2  基础速度+20", "球体大小+2  得分系数*2", "基础速度+10", "球体大小-2  基础速度+25  得分系数*2",
                                "基础速度+30", "球体大小+2  基础速度+35", "球体大小+8", "初始数量+2  基础速度+25  金币系数*2", "初始数量+1  基础速度+20  得分系数*2",
                                "初始数量+1","基础速度+25" ,"球体大小+2  基础速度+20"};
    public int[] jiaGe = { 0,50,150,80,50,1200,
                           1800,800,130,90,255,850,
                           80,150,800,50,1450,450,
                           500,160, 1500, 1600,245,130,
                           145};
    // Use this for initialization
    void Start()
    {

    }

    public void setShuXing(string num)
    {
        Debug.Log(num);
        // RemoveEmptyEntries drops the empty pieces that doubled or trailing dashes would leave.
        // The match is an exact string match, so "03" would not count as owning ball 3.
        string[] owned = GameInfo.hasQiu.Split(new string[] { "-" }, System.StringSplitOptions.RemoveEmptyEntries);
        if (System.Array.IndexOf(owned, num) != -1)
        {
            shuxingText.text = shuxing[int.Parse(num)];
        }
        else
        {
            // For example, num "5" when not owned shows "1200金币解锁". A non-numeric num makes
            // int.Parse throw, and an index past 24 is out of range.
            shuxingText.text = jiaGe[int.Parse(num)] + "金币解锁";
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
