using UnityEngine;
using UnityEngine.UI;

public class loading : MonoBehaviour {

	// Use this for initialization
	void Start () {
		GameObject.Find("bar").GetComponent<Image>().fillAmount=0;
		PlayerPrefs.SetInt("load",0);
	}
	
	// Update is called once per frame
	void Update () {
		if(GameObject.Find("bar").GetComponent<Image>().fillAmount<1)
		{
			// Adds 0.005 per frame, so the bar fills in 200 frames, about 3.3 s at 60 fps.
			GameObject.Find("bar").GetComponent<Image>().fillAmount+=0.005f;
		}
		if(GameObject.Find("bar").GetComponent<Image>().fillAmount>=1)
		{
			// Signals the scene change. This is re-set every frame once the bar is full.
			PlayerPrefs.SetInt("load",1);
		}
	}
}
