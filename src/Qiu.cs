/*
 * Fired ball. FaShe reads the Player's z rotation and sets the Rigidbody2D velocity along the
 * cannon's up direction at speed. When it hits an object tagged diMian after launch, it stops,
 * moves the Player to its x and destroys itself, which lets Pao end the turn once all balls are
 * gone. Every collision plays its AudioSource.
 */
using UnityEngine;

public class Qiu : MonoBehaviour {

    private bool isFaShe = false;

    public int speed = 20;

    public int defen = 1;         //得分系数
    public int jinbi = 1;          //金币系数
    public int indexNum = 1;



    private Vector2 qiuVec = Vector2.zero;      //弹子飞行方向
	// Use this for initialization
	void Start () {
        
	}
	
	// Update is called once per frame
	void Update () {
        
	}

    /// <summary>
    /// 外置发射
    /// </summary>
    public void FaShe()
    {

        
        float zhuanD = GameObject.FindGameObjectWithTag("Player").transform.rotation.eulerAngles.z;

        float d = Mathf.Deg2Rad * zhuanD;

        // The direction (-sin, cos) is the up axis rotated by z; for example, z = 90 gives (-1,
        // 0), straight left.
        this.GetComponent<Rigidbody2D>().velocity = (new Vector2(-Mathf.Sin(d), Mathf.Cos(d))) * speed;

        isFaShe = true;
    }

    void OnCollisionEnter2D(Collision2D other)
    {
        this.GetComponent<AudioSource>().Play();

        if (other.collider.tag == "diMian" && isFaShe)
        {
            Debug.Log("yichule");

            this.GetComponent<Rigidbody2D>().velocity = Vector2.zero;

            //碰到底面刷新炮台的位置

            Vector3 paoPos = GameObject.FindGameObjectWithTag("Player").transform.localPosition;

            // Only x moves; the cannon keeps its y.
            GameObject.FindGameObjectWithTag("Player").transform.localPosition = new Vector3(this.transform.localPosition.x, paoPos.y, 0);

            Destroy(this.gameObject);
        }
    }
}
