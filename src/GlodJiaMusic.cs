using UnityEngine;

public class GlodJiaMusic : MonoBehaviour {

	// Use this for initialization

    public static GlodJiaMusic _instance;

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
