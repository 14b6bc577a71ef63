/*
 * Title screen: Start hides child 1, clears the load flag, slides and pulses the title and Play
 * button, and starts bgsound unless it is already playing. Update watches load to enter
 * kitchenScene, and loadscene shows an ad and reveals child 1.
 */
using UnityEngine;
using System.Collections;

public class mainscript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	gameObject.transform.GetChild(1).gameObject.SetActive(false);

		PlayerPrefs.SetInt("load",0);
		iTween.MoveTo(GameObject.Find("text"),iTween.Hash("y",2.72f,"x",-0.58f,"time",1f));
		iTween.ScaleTo(GameObject.Find("text"),iTween.Hash("scale",new Vector3(1.2f,1.2f,1f),"looptype",iTween.LoopType.pingPong));
		
		iTween.MoveTo(GameObject.Find("Play"),iTween.Hash("y",0.29f,"x",0.04f,"time",1f));
		iTween.ScaleTo(GameObject.Find("Play"),iTween.Hash("scale",new Vector3(1.2f,1.2f,1f),"looptype",iTween.LoopType.pingPong));
		if(!GameObject.Find("bgsound").GetComponent<AudioSource>().isPlaying)
		{
			GameObject.Find("bgsound").GetComponent<AudioSource>().Play();
		}

	}

	// Update is called once per frame
	void Update () {
		// load is set to 1 elsewhere and is reset to 0 here before loading kitchenScene.
		if(PlayerPrefs.GetInt("load") == 1)
		{
			PlayerPrefs.SetInt("load",0);
			Application.LoadLevel("kitchenScene");
		}
	}
	/// <summary>
	/// Opens a fixed store page outside the game; moregames does the same for a listing page.
	/// </summary>
	public void rateus()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.gummycandymakerandcooking");
	}
	public void moregames()
	{
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
	}
	/// <summary>
	/// Plays a click, waits 0.3 s so it is heard, then shows an interstitial ad and reveals child
	/// 1.
	/// </summary>
	IEnumerator loadscene()
	{
		GameObject.Find("click").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(.3f);
		Adds.ShowAdmobInterstitialAd();
		gameObject.transform.GetChild(1).gameObject.SetActive(true);
	}
}
