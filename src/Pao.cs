/*
 * Cannon that the player aims and fires. Unless the scene was reloaded by the egg effect, Start
 * takes the ball count and the gold and score multipliers from the selected ball prefab, then
 * calls zhuanParent.setCeng. Space or quedingBtn starts a volley, in which faSheZidan spawns one
 * ball every 0.2 s until paoDan balls are out. FixedUpdate waits until no object tagged "qiu"
 * remains, then resets and calls setCeng again. While the cannon is not firing, horizontal input
 * rotates it within ±70°.
 */
using UnityEngine;


public class Pao : MonoBehaviour {

    private bool isFaShe = false;

    private int currentDan = 0;

    /// <summary>
    /// Volley size, copied from GameInfo.nextPaoDan when firing starts, so balls collected during a
    /// volley count from the next one.
    /// </summary>
    private int paoDan = 2;

    /// <summary>
    /// Set when the last ball of a volley spawns; FixedUpdate combines it with the empty "qiu"
    /// check to end the turn.
    /// </summary>
    private bool faSheOver;

    public GameObject[] qius;

    public ZhuanKuaiObj zhuanParent;



	// Use this for initialization
	void Start () {
        if (!GameInfo.isCheDan)
        {
            GameInfo.nextPaoDan = qius[GameInfo.qiuType].GetComponent<Qiu>().indexNum;

            GameInfo.glodXiShu = qius[GameInfo.qiuType].GetComponent<Qiu>().jinbi;

            GameInfo.fenXiShu = qius[GameInfo.qiuType].GetComponent<Qiu>().defen;
        }

        zhuanParent.setCeng();

        

        // Cleared so that a later normal load resets the multipliers again.
        GameInfo.isCheDan = false;
	}
	
	// Update is called once per frame
	void Update () {
        if (GameInfo.isOver)
        {
            return;
        }

        if (Input.GetKeyUp(KeyCode.Space) && !isFaShe)
        {
            isFaShe = true;

            paoDan = GameInfo.nextPaoDan;
            // The first ball spawns immediately, then one every 0.2 s; for example, paoDan 3
            // spawns at 0, 0.2 and 0.4 s.
            InvokeRepeating("faSheZidan", 0.0f, 0.2f);
        }
	}


    public void quedingBtn()
    {
        if (!isFaShe)
        {
            isFaShe = true;

            paoDan = GameInfo.nextPaoDan;
            InvokeRepeating("faSheZidan", 0.0f, 0.2f);
        }
    }


    // 发射子弹
    private void faSheZidan()
    {
        Debug.Log("fashebp");

        GameObject qiu = Instantiate(qius[GameInfo.qiuType]);

        // Balls are parented under the object named QiuObj, which must exist in the scene.
        qiu.transform.parent = GameObject.Find("QiuObj").transform;

        qiu.transform.localPosition = new Vector3(this.transform.localPosition.x, -278f, 0);

        qiu.transform.localScale = Vector3.one;

         qiu.GetComponent<Qiu>().FaShe();

        currentDan++;

        // Stops on equality, since currentDan counts up from 0 and is reset only when the turn
        // ends.
        if (currentDan == paoDan)
        {
            faSheOver = true;
            CancelInvoke("faSheZidan");
        }
    }
	




    void FixedUpdate()
    {
        if (GameInfo.isOver || GameInfo.isLive || GameInfo.isGameBuy)
        {
            return;
        }

        // The turn ends only after the whole volley has spawned and every ball has been destroyed
        // at the floor.
        if (faSheOver && GameObject.FindGameObjectsWithTag("qiu").Length == 0)
        {
            currentDan = 0;
            isFaShe = false;
            this.zhuanParent.setCeng();
            faSheOver = false;
        }

        if (isFaShe)
        {
            return;
        }

        float horizontal = Input.GetAxis("Horizontal");

        // Rotation is 0.6° per physics step. Unity reports z in 0–360, so values from 70 to 290
        // are out of range: turning left past 70 snaps to 70, and turning right past -70 snaps to
        // 290.
        if (horizontal < 0)
        {
            this.transform.Rotate(new Vector3(0, 0, 0.6f));

            if (this.transform.rotation.eulerAngles.z > 70)
            {
                if (this.transform.rotation.eulerAngles.z < 290)
                {
                    this.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 70));
                }
            }
        }

        if (horizontal > 0)
        {
            this.transform.Rotate(new Vector3(0, 0, -0.6f));

            if (this.transform.rotation.eulerAngles.z > 70)
            {
                if (this.transform.rotation.eulerAngles.z < 290)
                {
                    this.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 290));
                }
            }
        }
    }
}
