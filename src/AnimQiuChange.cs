/*
 * Shows the selected ball on a UI Image: changeQiu sets the sprite to imgs[num] and resizes the
 * RectTransform to the matching size pair from ints. Awake publishes the instance so ChangeQiuPage
 * can call changeQiu on confirm, and Start shows index 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class AnimQiuChange : MonoBehaviour {

    public Sprite[] imgs;

    public static AnimQiuChange _instance;

    /// <summary>
    /// Width and height for each ball index, paired with imgs. There are 25 rows, so num must be
    /// 0–24. Row 19 (30×28) is the only non-square entry.
    /// </summary>
    int[][] ints = new int[][] {
        new[]{20,20},
        new[]{25,25},
        new[]{18,18},
        new[]{22,22},

        new[]{20,20},
        new[]{20,20},
        new[]{20,20},
        new[]{20,20},

        new[]{22,22},
        new[]{25,25},
        new[]{20,20},
        new[]{20,20},

        new[]{28,28},
        new[]{18,18},
        new[]{22,22},
        new[]{20,20},

        new[]{18,18},
        new[]{20,20},
        new[]{22,22},
        new[]{30,28},

        new[]{20,20},
        new[]{20,20},
        new[]{20,20},
        new[]{20,20},

        new[]{22,22}
        
        
    };

    

	// Use this for initialization
	void Start () {
        changeQiu(0);
	}

    void Awake()
    {
        _instance = this;
    }
	
	// Update is called once per frame
	void Update () {
        
	}

    public void changeQiu(int num)
    {
        this.GetComponent<Image>().sprite = imgs[num];

        RectTransform rectTran = this.transform as RectTransform;

        rectTran.sizeDelta = new Vector2(ints[num][0], ints[num][1]);
    }
}
