/*
 * Builds the falling brick field. Each setCeng call fills a new row across 13 slots, each slot
 * with a 50% chance of a random brick prefab. A brick's hit count grows with the number of rows
 * made so far. Then every object tagged "zhuan" moves down one step, and the game ends once any of
 * them reaches the bottom. fuhuo clears the field and starts a new row. Other scripts reach this
 * class through _instance, which is set in Awake.
 */
using UnityEngine;

public class ZhuanKuaiObj : MonoBehaviour
{
    private int currentCeng = 0;
    public GameObject[] zhuans;
    private bool isDaoDi = false;
    public static ZhuanKuaiObj _instance;
    // Use this for initialization
    void Start()
    {

    }
    void Awake()
    {
        _instance = this;
    }
	/// <summary>
    /// 随机生成砖块
    /// </summary>
    public void setCeng()
    {
        int isC = 0;
        isDaoDi = false;
        for (int i = 0; i < 13; i++)
        {
            isC = Random.Range(0, 2);

            if (isC == 0)
            {
                GameObject tem = Instantiate(zhuans[Random.Range(0, zhuans.Length)]);
                tem.transform.parent = transform;
                tem.transform.localScale = Vector3.one;
                // Slot i sits at x = -370 + 62*i, so the 13 slots run from -370 to 374.
                tem.transform.localPosition = new Vector3(-370 + 62 * i, 0, 0);
                if (tem.GetComponent<Zhuan>() != null)
                {
                    // After row 10, a brick sometimes gets double the row count instead of row+1,
                    // and the odds rise with depth. For example, at row 15 there is a 1-in-10
                    // chance of 30 hits, otherwise 16. Rows 10 and below always use row+1, and
                    // from row 100 on every brick is doubled.
                    if (currentCeng >10 && currentCeng <20&& Random.Range(0, 10) == 1)
                        tem.GetComponent<Zhuan>().setMing(currentCeng*2);
                    else if(currentCeng >=20 &&currentCeng <40 && Random.Range(0, 8) == 1)
                        tem.GetComponent<Zhuan>().setMing(currentCeng*2);
                    else if (currentCeng >= 40 && currentCeng <60 && Random.Range(0, 6) == 1)
                        tem.GetComponent<Zhuan>().setMing(currentCeng*2);
                    else if (currentCeng >= 60 && currentCeng <80 && Random.Range(0, 4) == 1)
                        tem.GetComponent<Zhuan>().setMing(currentCeng*2);
                    else if (currentCeng >= 80 && currentCeng <100 && Random.Range(0, 2) == 1)
                        tem.GetComponent<Zhuan>().setMing(currentCeng*2);
                    else if (currentCeng >= 100)
                        tem.GetComponent<Zhuan>().setMing(currentCeng * 2);
                    else
                        tem.GetComponent<Zhuan>().setMing(currentCeng+1);
                }
              
            }
        }
        // The count goes up after the row is built, so the first row's bricks take 1 hit.
        currentCeng++;
        GameObject[] gos = GameObject.FindGameObjectsWithTag("zhuan");
        for (int i = 0; i < gos.Length; i++)
        {
            gos[i].transform.localPosition -= new Vector3(0, 60, 0);
            // Each call lowers objects by 60. An object made at y 0 reaches -600 on the tenth call
            // after it appears, if it has not broken first.
            if (gos[i].transform.localPosition.y <= -600)
            {
                isDaoDi = true;
             
            }
        }
        if(isDaoDi)
         {
          
                    GameInfo.isOver = true;
                    OverPage._instance.gameObject.SetActive(true);
                    OverPage._instance.resetInfo();
                return;
            }
    }
    /// <summary>
    /// 复活
    /// </summary>
    public void fuhuo()
    {
        // Destroy only takes effect at the end of the frame. Deactivating first keeps
        // FindGameObjectsWithTag in the following setCeng from finding these bricks and triggering
        // game over. currentCeng is not reset here.
        GameObject[] gos = GameObject.FindGameObjectsWithTag("zhuan");
        foreach(GameObject go in gos)
        {
            go.SetActive(false);
            Destroy(go);
        }
        setCeng();
    }
	// Update is called once per frame
	void Update ()
	{
	}
}
