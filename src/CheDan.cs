/*
 * Credits every object tagged "zhuan" as if it had been hit, by calling cheDan() on any Zhuan,
 * GlodItems or QiuItems component found on it. It then sets GameInfo.isCheDan and reloads the
 * "game" scene.
 */
using UnityEngine;

public class CheDan : MonoBehaviour {

	// Use this for initialization
	void Start () {
        
	}
	
	// Update is called once per frame
	void Update () {
        
	}


    public void animOver()
    {

        GameObject[] zhuans = GameObject.FindGameObjectsWithTag("zhuan");

        for (int i = 0; i < zhuans.Length;i++ )
        {
            if (zhuans[i].GetComponent<Zhuan>() != null)
            {
                zhuans[i].GetComponent<Zhuan>().cheDan();
            }

            if (zhuans[i].GetComponent<GlodItems>() != null)
            {
                zhuans[i].GetComponent<GlodItems>().cheDan();
            }

            if (zhuans[i].GetComponent<QiuItems>() != null)
            {
                zhuans[i].GetComponent<QiuItems>().cheDan();
            }
        }
        

        // This is set before the reload so Pao.Start keeps the boosted nextPaoDan and multipliers
        // instead of resetting them from the ball type.
        GameInfo.isCheDan = true;

        Application.LoadLevel("game");
    }
}
