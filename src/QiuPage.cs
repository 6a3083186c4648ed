using UnityEngine;

public class QiuPage : MonoBehaviour
{

  public  GameObject[] qius;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	public void resetQiu()
    {
        // hasQiu holds owned skin indices joined by dashes, so "0-3" lights up only qius[0] and
        // qius[3].
        string[] words = GameInfo.hasQiu.Split(new string[] { "-" }, System.StringSplitOptions.None);
        Debug.Log(GameInfo.hasQiu);
        for (int i = 0; i < words.Length; i++)
        {
            qius[int.Parse(words[i])].GetComponent<UnityEngine.UI.Image>().color = new Color(1,1,1);
        }
    }
}
