/*
 * Keeps a player id and three counters in static PostInfo fields so they last across scenes. main
 * loads them from PlayerPrefs once per run, adds one to data3 on each load and about one to data2
 * for each second played, and saves them when destroyed. Button_PPegg_user_F copies these and some
 * GameInfo values into string fields, which the UploadLogin coroutine then sends as a form post.
 */
using UnityEngine;
using System.Collections;

public class PostInfo {
	public static bool isLoad;
	public static int data1;
	public static int data2;
	public static int data3;
	
	public static string nameId = string.Empty;

	void Start()
	{
	}

	void Update()
	{
	}
}

public class main : MonoBehaviour {
	
	string log_login;
	
	string ID_sole;
	string data1;
	string data2;
	string data3;
	string data4;
	string data5;
	string data6;
	string data7;
	string data8;
	string data9;
	string data10;
	string data11;
	string data12;
	string data13;
	string data14;
	string[] ID_char_array=new string[]{"A","B","C","D","E","F","G","H","I","J","K","L","M","N","O","P","Q","R","S","T","U","V","W","X","Y","Z"};
	float LastTime;

    void Start()
	{
		
	}
    public void resetInfo()
    {
        // isLoad is static, so only the first call in a process loads the counters and uploads.
        // Later calls do nothing.
        if (!PostInfo.isLoad)
        {
            if (!PlayerPrefs.HasKey("nameId") || PlayerPrefs.GetString("nameId") == string.Empty)
            {
                PlayerPrefs.SetString("nameId", ID_sole_creat());
            }
            PostInfo.nameId = PlayerPrefs.GetString("nameId", ID_sole_creat());
            PostInfo.data1 = PlayerPrefs.GetInt("data1", 0);
            PostInfo.data2 = PlayerPrefs.GetInt("data2", 0);
            PostInfo.data3 = PlayerPrefs.GetInt("data3", 0);
            PostInfo.isLoad = true;
            // Raised after reading, so data3 counts how many times the game has loaded its saved
            // data.
            PostInfo.data3++;
            Button_PPegg_user_F();
        }
    }

	void OnDestroy()
	{
		saveInfo();
	}

	void saveInfo()
	{
		PlayerPrefs.SetString("nameId", PostInfo.nameId);
		PlayerPrefs.SetInt("data1", PostInfo.data1);
		PlayerPrefs.SetInt("data2", PostInfo.data2);
		PlayerPrefs.SetInt("data3", PostInfo.data3);
	}
	
	void Update()
	{
		// Adds at most one per frame. For example, with LastTime 0, at Time.time 1.02 data2
		// becomes 1 and LastTime becomes 1.02.
		if (Time.time > LastTime + 1)
		{
			LastTime = Time.time;
			PostInfo.data2++;
		}
		
	}
	
	
	
	/// <summary>
	/// Six letters, each picked from the 26 entries (Random.Range's int upper bound is exclusive).
	/// That gives 26^6 possible ids.
	/// </summary>
	private string ID_sole_creat()
	{
		ID_sole=""
			+ID_char_array[Random.Range(0,ID_char_array.Length)]
			+ID_char_array[Random.Range(0,ID_char_array.Length)]
			+ID_char_array[Random.Range(0,ID_char_array.Length)]
			+ID_char_array[Random.Range(0,ID_char_array.Length)]
			+ID_char_array[Random.Range(0,ID_char_array.Length)]
			+ID_char_array[Random.Range(0,ID_char_array.Length)];
		
		return ID_sole;
		
	}
	
	/// <summary>
	/// Called from resetInfo on first load and from QuitPage just before Application.Quit.
	/// </summary>
	public void Button_PPegg_user_F()
	{
		ID_sole=PostInfo.nameId;
		data1=PostInfo.data1.ToString();
		data2=PostInfo.data2.ToString();
		data3=PostInfo.data3.ToString();
		data4=GameInfo.glod.ToString();
		data5=GameInfo.maxFen.ToString();
		data6=GameInfo.maxGlod.ToString();
		data7=GameInfo.maxPaoDan.ToString();
		data12="PP蛋";
		StartCoroutine(UploadLogin());
		
	}
	
	/// <summary>
	/// The fields are written as name/value pairs into PostStream. Its bytes and headers become the
	/// body of a WWW POST. Neither branch acts on the response.
	/// </summary>
	IEnumerator UploadLogin()
	{
		PostStream ps = new PostStream();
		ps.BeginWrite(true);
		ps.Write("ID_sole", ID_sole);
		ps.Write("data1", data1);
		ps.Write("data2", data2);
		ps.Write("data3", data3);
		ps.Write("data4", data4);
		ps.Write("data5", data5);
		ps.Write("data6", data6);
		ps.Write("data7", data7);
		ps.Write("data8", data8);
		ps.Write("data9", data9);
		ps.Write("data10", data10);
		ps.Write("data11", data11);
		ps.Write("data12", data12);
		ps.Write("data13", data13);
		ps.Write("data14", data14);
		ps.EndWrite();
		WWW www = new WWW("http://stats.example/TVGAME/UploadLogin.php", ps.BYTES, ps.Headers);
		yield return www;
		if (www.error != null) {
		} else {
		}
	}
}
