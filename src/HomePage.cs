using UnityEngine;

public class HomePage : MonoBehaviour {

    public main post;

    
	// Use this for initialization
	void Start () {
        // Saved progress must be loaded before post.resetInfo runs.
        GameInfo.getInfo();

        post.resetInfo();
	}
	
	// Update is called once per frame
	void Update () {
        
	}
}
