/*
 * Runs the mould step of a candy-making scene as a fixed chain of buttons: fruit, then stick, then
 * candy, then the push button. Start hides the later steps and disables their buttons. Each
 * selection stores its choice in GameManager.Instance, shows the matching sprite, and enables and
 * pulses only the next button. pushbutton squashes DepthMask over 6 seconds and names mask as its
 * completion callback. Update polls the PlayerPrefs key load, which loading.cs sets to 1 when its
 * bar fills. When it reads 1, Update loads decoration. Escape loads kitchenScene.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class mouldscript : MonoBehaviour {
	// Use this for initialization
	void Start () {
		// Child 1 stays hidden until nextbutton activates it.
		transform.GetChild(1).gameObject.SetActive (false );
		// Clearing the flag here stops a 1 left by earlier code from loading decoration on the
		// first frame.
		PlayerPrefs.SetInt("load",0);

		// Only the fruit button pulses at first, because it is the first step. The three choice
		// panels are scaled to zero so they stay hidden until their button opens them.
		iTween.ScaleTo(GameObject.Find("b_fruit"),iTween.Hash("scale",new Vector3(1.2f,1.2f,1.0f),"time",1.0f,"looptype",iTween.LoopType.pingPong));
		iTween.ScaleTo(GameObject.Find("fruitbg"),iTween.Hash("scale",new Vector3(0.0f,0,0.0f),"time",1.0f));
		iTween.ScaleTo(GameObject.Find("candybg"),iTween.Hash("scale",new Vector3(0.0f,0,0.0f),"time",1.0f));
		iTween.ScaleTo(GameObject.Find("stickbg"),iTween.Hash("scale",new Vector3(0.0f,0,0.0f),"time",1.0f));
		// The mould, stick and layer sprites stay hidden, and the stick, candy and push buttons
		// stay disabled, until the step before each one enables them.
		GameObject.Find("candy").GetComponent<MeshRenderer>().enabled = false;
		GameObject.Find("b_stick").GetComponent<tk2dButton>().enabled=false;
		GameObject.Find("b_candy").GetComponent<tk2dButton>().enabled=false;
		GameObject.Find("stick").GetComponent<MeshRenderer>().enabled = false;
		GameObject.Find("button").GetComponent<tk2dButton>().enabled=false;
		GameObject.Find("layers").GetComponent<MeshRenderer>().enabled = false;
		GameObject.Find("particle").GetComponent<Renderer>().sortingOrder = 30;
		GameObject.Find("star").GetComponent<Renderer>().sortingOrder = 30;


	}

	// Update is called once per frame
	void Update () {
		if(PlayerPrefs.GetInt("load")==1)
			{
			// Resetting the flag before loading makes the jump fire once and keeps the key from
			// carrying 1 into the next scene.
			PlayerPrefs.SetInt("load",0);
			Application.LoadLevel("decoration");
		}
		if(Input.GetKey(KeyCode.Escape)){
		
			Application.LoadLevel("kitchenScene");
		}
	}
	/// <summary>
	/// Scaling b_fruit back to 1 stops its pulse, and disabling it keeps the panel from being
	/// opened twice. The panel grows to 0.85 by 0.74, and its six choices, f_1 to f_6, start
	/// pulsing toward 1.2.
	/// </summary>
	public void fruitbutton(){
		GameObject.Find("click").GetComponent<AudioSource>().Play ();
		iTween.ScaleTo(GameObject.Find("b_fruit"),iTween.Hash("scale",new Vector3(1.0f,1.0f,1.0f),"time",1.0f));
		GameObject.Find("gridsound").GetComponent<AudioSource>().Play();
		GameObject.Find("b_fruit").GetComponent<tk2dButton>().enabled=false;
		iTween.ScaleTo(GameObject.Find("fruitbg"),iTween.Hash("scale",new Vector3(0.85f,0.74f,1.0f),"time",1.0f));
		for(int count=1;count<=6;count++){
			iTween.ScaleTo(GameObject.Find("f_"+count),iTween.Hash("scale",new Vector3(1.2f,1.2f,1.0f),"time",1.0f,"looptype",iTween.LoopType.pingPong));
		}

	}
	/// <summary>
	/// Handles a flavour choice. It hides the fruit panel, moves the fruit sprite to local (0.36,
	/// 4.41) and hands the turn to the stick button.
	/// </summary>
	public void s_mixture(int mix){
		GameObject.Find("selection").GetComponent<AudioSource>().Play();
		iTween.ScaleTo(GameObject.Find("fruitbg"),iTween.Hash("scale",new Vector3(0.0f,0,0f),"time",1.0f));

		// The flavour number picks sprite "m_"+mix. It is also stored in fruit for the fill and layer
		// sprites used later.
		GameObject.Find("fruit").GetComponent<tk2dSprite>().SetSprite("m_"+mix);
		iTween.MoveTo(GameObject.Find("fruit"),iTween.Hash("x",0.36f,"y",4.41f,"time",1.0f,"islocal",true));

		GameManager.Instance.fruit = mix;
		GameObject.Find("b_fruit").GetComponent<tk2dButton>().enabled=false;
		GameObject.Find("star").GetComponent<ParticleSystem>().Play();
		GameObject.Find("p_sound").GetComponent<AudioSource>().Play ();
		iTween.ScaleTo(GameObject.Find("b_stick"),iTween.Hash("scale",new Vector3(1.2f,1.2f,1.0f),"time",1.0f,"looptype",iTween.LoopType.pingPong));
		GameObject.Find("b_stick").GetComponent<tk2dButton>().enabled=true;

	}
	/// <summary>
	/// Works like fruitbutton, but the candy panel has eight choices, c_1 to c_8.
	/// </summary>
	public void candybutton(){
		GameObject.Find("click").GetComponent<AudioSource>().Play();
		iTween.ScaleTo(GameObject.Find("b_candy"),iTween.Hash("scale",new Vector3(1.0f,1.0f,1.0f),"time",1.0f));
		GameObject.Find("gridsound").GetComponent<AudioSource>().Play();
		GameObject.Find("b_candy").GetComponent<tk2dButton>().enabled=false;
		iTween.ScaleTo(GameObject.Find("candybg"),iTween.Hash("scale",new Vector3(0.85f,0.74f,1.0f),"time",1.0f));
		for(int count=1;count<=8;count++){
			iTween.ScaleTo(GameObject.Find("c_"+count),iTween.Hash("scale",new Vector3(1.2f,1.2f,1.0f),"time",1.0f,"looptype",iTween.LoopType.pingPong));
		}
	}
	public void selectcandy(int candy){
		GameObject.Find("selection").GetComponent<AudioSource>().Play();
		iTween.ScaleTo(GameObject.Find("candybg"),iTween.Hash("scale",new Vector3(0.0f,0,0f),"time",1.0f));
		// The empty mould uses "c"+candy+"_". The filled one adds the flavour, so candy 3 with
		// flavour 2 gives "c3_2". Because fruit is read here, a fruit must be chosen first, and the
		// button order ensures that.
		GameObject.Find("candy").GetComponent<tk2dSprite> ().SetSprite ("c"+candy+"_");
		GameObject.Find("candy").GetComponent<MeshRenderer>().enabled = true;
		GameManager.Instance.candy = candy;
		GameObject.Find ("fillcandy").GetComponent<tk2dSprite> ().SetSprite ("c"+candy+"_"+GameManager.Instance.fruit);
		GameObject.Find("star").GetComponent<ParticleSystem>().Play();
		GameObject.Find("p_sound").GetComponent<AudioSource>().Play ();
		// The push button is the last choice step. Enabling it here is what lets pushbutton run.
		iTween.ScaleTo(GameObject.Find("button"),iTween.Hash("scale",new Vector3(1.2f,1.2f,1.0f),"time",1.0f,"looptype",iTween.LoopType.pingPong));
		GameObject.Find("button").GetComponent<tk2dButton>().enabled=true;
	}
	/// <summary>
	/// Works like fruitbutton for the stick panel, which has six choices, s_1 to s_6.
	/// </summary>
	public void stickbutton(){
		GameObject.Find("click").GetComponent<AudioSource>().Play();
		iTween.ScaleTo(GameObject.Find("b_stick"),iTween.Hash("scale",new Vector3(1.0f,1.0f,1.0f),"time",1.0f));
		GameObject.Find("gridsound").GetComponent<AudioSource>().Play();
		GameObject.Find("b_stick").GetComponent<tk2dButton>().enabled=false;
		iTween.ScaleTo(GameObject.Find("stickbg"),iTween.Hash("scale",new Vector3(0.85f,0.74f,1.0f),"time",1.0f));
		for(int count=1;count<=6;count++){
			iTween.ScaleTo(GameObject.Find("s_"+count),iTween.Hash("scale",new Vector3(1.2f,1.2f,1.0f),"time",1.0f,"looptype",iTween.LoopType.pingPong));
		}
	}
	/// <summary>
	/// Stores the stick and shows sprite "s"+stick, so stick 4 gives "s4". It then passes the turn
	/// to the candy button, which is why the order is fruit, stick, candy.
	/// </summary>
	public void selectstick(int stick){
		GameObject.Find("selection").GetComponent<AudioSource>().Play();
		iTween.ScaleTo(GameObject.Find("stickbg"),iTween.Hash("scale",new Vector3(0.0f,0,0.0f),"time",1.0f));
		GameObject.Find ("stick").GetComponent<tk2dSprite>().SetSprite ("s"+stick);
		GameManager.Instance.stick = stick;
		GameObject.Find("stick").GetComponent<MeshRenderer>().enabled = true;
		GameObject.Find("b_stick").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("star").GetComponent<ParticleSystem>().Play();
		GameObject.Find("p_sound").GetComponent<AudioSource>().Play ();
		iTween.ScaleTo(GameObject.Find("b_candy"),iTween.Hash("scale",new Vector3(1.2f,1.2f,1.0f),"time",1.0f,"looptype",iTween.LoopType.pingPong));
		GameObject.Find("b_candy").GetComponent<tk2dButton>().enabled=true;
	}
	/// <summary>
	/// Disables the push button so the machine runs only once, then shows and enlarges the layer
	/// sprite while the machine sound plays.
	/// </summary>
	public void pushbutton(){
		GameObject.Find("click").GetComponent<AudioSource>().Play();
		iTween.ScaleTo(GameObject.Find("button"),iTween.Hash("scale",new Vector3(1.0f,1.0f,1.0f),"time",1.0f));
		GameObject.Find("button").GetComponent<tk2dButton>().enabled=false;
		// Uses the flavour saved in s_mixture to pick layer sprite "l_"+fruit.
		GameObject.Find ("layers").GetComponent<tk2dSprite> ().SetSprite ("l_"+ GameManager.Instance.fruit);
		GameObject.Find("s_machine").GetComponent<AudioSource>().Play();
		GameObject.Find("layers").GetComponent<MeshRenderer>().enabled = true;
		iTween.ScaleTo(GameObject.Find("layers"),iTween.Hash("scale",new Vector3(1.2f,1.2f,1.0f),"time",1.0f));
		// Squashes DepthMask's y scale to 0 over 6 seconds after a 0.2 second delay. iTween then
		// looks up mask by name on this object, so renaming mask breaks the link.
		iTween.ScaleTo(GameObject.Find("DepthMask"),iTween.Hash("scale",new Vector3(1.0f,0f,1.0f),"time",6.0f,"delay",0.2f,"oncomplete","mask","OnCompleteTarget",this.gameObject));
		GameObject.Find("star").GetComponent<ParticleSystem>().Play();
		GameObject.Find("p_sound").GetComponent<AudioSource>().Play ();
	}
	/// <summary>
	/// Waits 0.3 seconds after the click sound. It then shows an interstitial ad through Adds and
	/// activates child 1, which Start hid.
	/// </summary>
	IEnumerator nextbutton(){
		GameObject.Find("click").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(0.3f);
		Adds.ShowAdmobInterstitialAd();
		transform.GetChild(1).gameObject.SetActive (true);
	}
	/// <summary>
	/// Hides the layer sprite, stops the machine sound and plays the particle effect. After 0.2
	/// seconds it moves next to (1.87, -2.79) and sets it pulsing.
	/// </summary>
	IEnumerator mask(){


		GameObject.Find("layers").GetComponent<MeshRenderer>().enabled = false;
		GameObject.Find("s_machine").GetComponent<AudioSource>().Stop();
		GameObject.Find("particle").GetComponent<ParticleSystem>().Play();
		yield return new WaitForSeconds(0.2f);
		iTween.MoveTo(GameObject.Find("next"),iTween.Hash("x",1.87f,"y",-2.79f,"time",1.0f));
		iTween.ScaleTo(GameObject.Find("next"),iTween.Hash("scale",new Vector3(1.2f,1.2f,1.0f),"time",1.0f,"looptype",iTween.LoopType.pingPong));
	}
}
