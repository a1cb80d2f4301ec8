using UnityEngine;
using UnityEngine.UI;

public class PopTxt : MonoBehaviour {
    public RectTransform bg;
    public Text txt;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

    public void setTxt ( string str )
    {
        txt.text = str;
        // The background grows with the text, with 10 units of padding, and keeps its height.
        bg.sizeDelta = new Vector2( txt.preferredWidth + 10 , bg.sizeDelta.y );
    }

    public void hide()
    {
        gameObject.SetActive(false);
    }
}
