using UnityEngine;

public class JiaQiuMusic : MonoBehaviour {

    public static JiaQiuMusic _instance;

	// Use this for initialization
	void Start () {
        
	}

    void Awake()
    {
        _instance = this;
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Needs an AudioSource on this object. _instance is whichever copy woke last.
    /// </summary>
    public void sound()
    {
        this.GetComponent<AudioSource>().Play();
    }
}
