using UnityEngine;

public class QiuItems : MonoBehaviour {

	// Use this for initialization
	void Start () {
        
	}

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "qiu")
        {
            JiaQiuMusic._instance.sound();

            Destroy(this.gameObject);

            // Each pickup adds one ball to the next volley, since Pao snapshots the count when
            // firing starts.
            GameInfo.nextPaoDan++;
        }
    }

    public void cheDan()
    {
        GameInfo.nextPaoDan++;
    }
	
	// Update is called once per frame
	void Update () {
        
	}
}
