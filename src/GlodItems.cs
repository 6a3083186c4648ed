using UnityEngine;

public class GlodItems : MonoBehaviour {

	// Use this for initialization
	void Start () {
        
	}

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "qiu")
        {
            GlodJiaMusic._instance.sound();

            Destroy(this.gameObject);
            

            // The reward scales with the current ball's coin multiplier, set in Pao.Start.
            GameInfo.glod += GameInfo.glodXiShu;
        }
    }
	
	// Update is called once per frame
	void Update () {
        
	}

    /// <summary>
    /// Called by CheDan with no collision; credits the same amount.
    /// </summary>
    public void cheDan()
    {
        GameInfo.glod += GameInfo.glodXiShu;
    }
}
