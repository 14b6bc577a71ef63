using UnityEngine;

public class splash : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Clears the flag so only a fresh set to 1 moves on to the main page.
		PlayerPrefs.SetInt("load",0);
	}
	
	// Update is called once per frame
	void Update () {
		if(PlayerPrefs.GetInt("load")==1)
		{
			PlayerPrefs.SetInt("load",0);
			Application.LoadLevel("mainpage");
		}
	}
}
