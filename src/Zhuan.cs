using UnityEngine;

public class Zhuan : MonoBehaviour
{
    public UnityEngine.UI.Text mingText;
    /// <summary>
    /// Hits left before the brick breaks. It defaults to 1 until setMing is called.
    /// </summary>
    private int ming = 1;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}


    public void setMing(int num)
    {
        ming = num;
        changeMingNum();
    }
    private void changeMingNum()
    {
        if (mingText != null)
            mingText.text = ming + "";
    }
    void OnTriggerEnter2D(Collider2D other)
    {

    }

    void OnCollisionEnter2D(Collision2D other)
    {
        Debug.Log(other.collider.tag);

        if (other.collider.tag == "qiu")
        {
            // Every hit by a "qiu" collider scores fenXiShu, even the one that breaks the brick.
            ming--;
            ClassInfo.fen += GameInfo.fenXiShu;
            changeMingNum();
            if (ming <= 0)
            {
                Destroy(gameObject);//销毁当前对象
                
            }
        }
    }

    public void cheDan()
    {
        // Scores all hits left at once, e.g. 4 left with fenXiShu 2 adds 8.
        ClassInfo.fen += ming * GameInfo.fenXiShu;
    }
}
