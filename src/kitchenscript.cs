/*
 * Runs the cooking screen as a fixed chain of steps: sugar, milk, water and juice. Each ingredient
 * slides in, and its iTween completion callback, named in the move, makes it draggable after 0.2
 * s. A drag handler then starts the matching pouring coroutine, and the end of that coroutine
 * slides in the next ingredient. Sugar is the one exception: d_spoon sets p_sugar, and Update
 * fades the sugar layer before bringing in the milk. After the juice, the oven button is enabled;
 * pressing it starts a countdown in Update that ends by showing the Next button.
 * GameManager.Instance holds the timer and sugar flags shared between these methods.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class kitchenscript : MonoBehaviour {
/// <summary>
/// Label that shows the oven countdown.
/// </summary>
public Text tm;
	// Use this for initialization
	void Start () {
	Adds.BannerBottomCenter();
	// Child 1 stays hidden until nextbutton reveals it after cooking.
	gameObject.transform.GetChild(1).gameObject.SetActive(false);
	// Each ingredient's collider stays off until its slide-in callback enables it, so nothing can
	// be grabbed while it is moving.
	GameObject.Find("spoon").GetComponent<BoxCollider>().enabled = false;
	GameObject.Find("milk").GetComponent<BoxCollider>().enabled = false;

	GameObject.Find("layer").GetComponent<MeshRenderer>().enabled = false;

	GameObject.Find("water").GetComponent<BoxCollider>().enabled = false;
	GameObject.Find("w_layer").GetComponent<MeshRenderer>().enabled = false;
	
	GameObject.Find("juice").GetComponent<BoxCollider>().enabled = false;
	GameObject.Find("j_layer").GetComponent<MeshRenderer>().enabled = false;
	
	// Starts the chain; when the sugar arrives, iTween calls drag_spoon on this object.
	iTween.MoveTo(GameObject.Find("sugar"),iTween.Hash("x",1.89,"y",-0.18,"time",1f,"oncomplete","drag_spoon","OnCompleteTarget",this.gameObject));
	// While b_timer_off is true the countdown waits; onbutton clears it to start the 10 s burn.
	GameManager.Instance.i_timer = 10;
	// The opening label reads "00 : 10", without the extra zero that Update adds.
	tm.text="00 : "+(int)GameManager.Instance.i_timer;
	GameManager.Instance.b_timer_off = true;
	// Clearing load here stops a leftover 1 from sending this screen straight on to mouldscene in
	// Update.
	PlayerPrefs.SetInt("load",0);
	// The oven button stays disabled until d_juice enables it.
	GameObject.Find("of").GetComponent<tk2dButton>().enabled = false;
	GameObject.Find("s_sugar").GetComponent<Renderer>().sortingOrder = 12;
	GameManager.Instance.p_sugar = false;
	GameObject.Find("particle").GetComponent<Renderer>().sortingOrder = 20;
	GameObject.Find("star").GetComponent<Renderer>().sortingOrder = 20;
	}
	// Update is called once per frame
	void Update () {
		// Something elsewhere sets load to 1 to move on; it is cleared first so the next screen
		// does not see the same 1.
		if(PlayerPrefs.GetInt("load") == 1)
		{
			PlayerPrefs.SetInt("load",0);
			Application.LoadLevel("mouldscene");
		}
		if(Input.GetKey(KeyCode.Escape))
		{
		Application.LoadLevel("mainpage");
		}
		// While running, the label shows whole seconds with a leading zero, e.g. 7.4 shows "00 :
		// 07". It stops once the value drops below 1, on "00 : 00".
		if(!GameManager.Instance.b_timer_off)
		{
			// Subtracting real frame time makes the count from 10 last about ten seconds at any
			// frame rate.
			GameManager.Instance.i_timer -= Time.deltaTime;
			tm.text="00 : 0"+(int)GameManager.Instance.i_timer;
		   	if(GameManager.Instance.i_timer<1)
		   	{
				GameObject.Find("clock").GetComponent<AudioSource>().Stop();
				GameManager.Instance.b_timer_off = true;
				GameObject.Find("of").GetComponent<tk2dSprite>().SetSprite("off");
				GameObject.Find("burner").GetComponent<tk2dSprite>().SetSprite("1");
				GameObject.Find("gasburn").GetComponent<AudioSource>().Stop();
				GameObject.Find("particle").GetComponent<ParticleSystem>().Play();
				GameObject.Find("p_sound").GetComponent<AudioSource>().Play();
				// The Next button slides in and keeps pulsing until the screen changes.
				iTween.MoveTo(GameObject.Find("Next"),iTween.Hash("x",2.21f,"y",-2.58f,"time",1f));
				iTween.ScaleTo(GameObject.Find("Next"),iTween.Hash("scale",new Vector3(1.2f,1.2f,1f),"time",1f,"looptype",iTween.LoopType.pingPong));
			}
		}
		if(GameManager.Instance.p_sugar)
		{
		// RGB is forced to white and only alpha drops by 0.005 per frame; from a full alpha of 1
		// the fade takes 200 frames.
		GameObject.Find("s_layer").GetComponent<tk2dSprite>().color = new Color(1,1,1,GameObject.Find("s_layer").GetComponent<tk2dSprite>().color.a - 0.005f);
		if(GameObject.Find("s_layer").GetComponent<tk2dSprite>().color.a <= 0)
			{
			GameObject.Find("s_sugar").GetComponent<ParticleSystem>().Stop();
			GameObject.Find("sounds").GetComponent<AudioSource>().Stop();
			iTween.MoveTo(GameObject.Find("spoon"),iTween.Hash("x",8f,"time",1f,"delay",.4f));
			iTween.MoveTo(GameObject.Find("sugar"),iTween.Hash("x",8f,"time",1f));
			GameObject.Find("star").GetComponent<ParticleSystem>().Play();
			GameObject.Find("p_sound").GetComponent<AudioSource>().Play();
			iTween.MoveTo(GameObject.Find("panlid"),iTween.Hash("x",-0.77f,"y",0.13f,"time",1f,"delay",.4f,"islocal",true));
			iTween.MoveTo(GameObject.Find("milk"),iTween.Hash("x",-2.54f,"y",0.85f,"time",1f,"oncomplete","drag_milk","OnCompleteTarget",this.gameObject));
			// Clearing the flag makes this block run once, after the milk has been sent in with
			// drag_milk as its callback.
			GameManager.Instance.p_sugar = false;
			}
		}	
	}
	/// <summary>
	/// Completion callback for the sugar move; after 0.2 s the spoon gets a Drag component and its
	/// collider is enabled.
	/// </summary>
	IEnumerator drag_spoon(){
		yield return new WaitForSeconds(.2f);
		GameObject.Find("spoon").AddComponent<Drag>();
		GameObject.Find("spoon").GetComponent<BoxCollider>().enabled = true;
	}
	/// <summary>
	/// Tilts the spoon, starts the sugar particles and sound, then after 0.2 s hands the rest of
	/// the step to the fade in Update through p_sugar.
	/// </summary>
	IEnumerator d_spoon(){
		yield return new WaitForSeconds(.2f);
		iTween.RotateTo(GameObject.Find("spoon"),iTween.Hash("z",20,"time",1f));
		Debug.Log("play");
		GameObject.Find("s_sugar").GetComponent<ParticleSystem>().Play();
		GameObject.Find("sounds").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(.2f);
		GameManager.Instance.p_sugar = true;
	}
	public void dragspoon()
	{
	// Starts d_spoon by method name; dragmilk, dragwater and dragjuice do the same for their own
	// steps.
	StartCoroutine("d_spoon");
	}
	IEnumerator drag_milk(){
		yield return new WaitForSeconds(.2f);
		GameObject.Find("milk").AddComponent<Drag>();
		GameObject.Find("milk").GetComponent<BoxCollider>().enabled = true;
	}
	/// <summary>
	/// Milk timeline: a 0.2 s wait, a tilt to -20, the pour layer and sound shown for 2 s, a tilt
	/// back, then the milk slides off left; about 5.2 s pass before the water moves in.
	/// </summary>
	IEnumerator d_milk(){
		yield return new WaitForSeconds(.2f);
		iTween.RotateTo(GameObject.Find("milk"),iTween.Hash("z",-20,"time",1f));
		yield return new WaitForSeconds(.5f);
		GameObject.Find("layer").GetComponent<MeshRenderer>().enabled = true;
		GameObject.Find("m_pouring").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(2f);
		GameObject.Find("layer").GetComponent<MeshRenderer>().enabled = false;
		GameObject.Find("m_pouring").GetComponent<AudioSource>().Stop();
		yield return new WaitForSeconds(1f);
		iTween.RotateTo(GameObject.Find("milk"),iTween.Hash("z",0,"time",1f));
		yield return new WaitForSeconds(1f);
		iTween.MoveTo(GameObject.Find("milk"),iTween.Hash("x",-8f,"time",1f));
		GameObject.Find("star").GetComponent<ParticleSystem>().Play();
		GameObject.Find("p_sound").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(.5f);
		iTween.MoveTo(GameObject.Find("panlid"),iTween.Hash("x",-0.83f,"y",0.14f,"time",1f,"islocal",true));
		// Passing drag_water as the callback keeps the steps in order, since the water cannot be
		// dragged before the milk sequence ends.
		iTween.MoveTo(GameObject.Find("water"),iTween.Hash("x",2.46f,"y",0.18f,"time",1f,"oncomplete","drag_water","OnCompleteTarget",this.gameObject));
	}		
	public void dragmilk()
	{
	StartCoroutine("d_milk");
	}
	IEnumerator drag_water(){
		yield return new WaitForSeconds(.2f);
		GameObject.Find("water").AddComponent<Drag>();
		GameObject.Find("water").GetComponent<BoxCollider>().enabled = true;
	}
	/// <summary>
	/// Same timeline as d_milk, but it tilts to +20 and exits to the right.
	/// </summary>
	IEnumerator d_water(){
		yield return new WaitForSeconds(.2f);
		iTween.RotateTo(GameObject.Find("water"),iTween.Hash("z",20,"time",1f));
		yield return new WaitForSeconds(.5f);
		GameObject.Find("w_layer").GetComponent<MeshRenderer>().enabled = true;
		GameObject.Find("w_pouring").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(2f);
		GameObject.Find("w_layer").GetComponent<MeshRenderer>().enabled = false;
		GameObject.Find("w_pouring").GetComponent<AudioSource>().Stop();
		yield return new WaitForSeconds(1f);
		iTween.RotateTo(GameObject.Find("water"),iTween.Hash("z",0,"time",1f));
		yield return new WaitForSeconds(1f);
		iTween.MoveTo(GameObject.Find("water"),iTween.Hash("x",8f,"time",1f));
		GameObject.Find("star").GetComponent<ParticleSystem>().Play();
		GameObject.Find("p_sound").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(.5f);
		iTween.MoveTo(GameObject.Find("panlid"),iTween.Hash("x",-0.77f,"y",0.14f,"time",1f,"islocal",true));
		iTween.MoveTo(GameObject.Find("juice"),iTween.Hash("x",2.46f,"y",0.18f,"time",1f,"oncomplete","drag_juice","OnCompleteTarget",this.gameObject));
	}
	public void dragwater()
	{
	StartCoroutine("d_water");
	}
	IEnumerator drag_juice(){
		yield return new WaitForSeconds(.2f);
		GameObject.Find("juice").AddComponent<Drag>();
		GameObject.Find("juice").GetComponent<BoxCollider>().enabled = true;
	}
	/// <summary>
	/// Same pour timeline; once the lid settles it lights the burner, starts the gas sound and
	/// pulses and enables the oven button, the only place that enables it.
	/// </summary>
	IEnumerator d_juice(){
		yield return new WaitForSeconds(.2f);
		iTween.RotateTo(GameObject.Find("juice"),iTween.Hash("z",20,"time",1f));
		yield return new WaitForSeconds(.5f);
		GameObject.Find("j_layer").GetComponent<MeshRenderer>().enabled = true;
		GameObject.Find("j_pouring").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(2f);
		GameObject.Find("j_layer").GetComponent<MeshRenderer>().enabled = false;
		GameObject.Find("j_pouring").GetComponent<AudioSource>().Stop();
		yield return new WaitForSeconds(1f);
		iTween.RotateTo(GameObject.Find("juice"),iTween.Hash("z",0,"time",1f));
		yield return new WaitForSeconds(1f);
		iTween.MoveTo(GameObject.Find("juice"),iTween.Hash("x",8f,"time",1f));
		GameObject.Find("star").GetComponent<ParticleSystem>().Play();
		GameObject.Find("p_sound").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(.5f);
		iTween.MoveTo(GameObject.Find("panlid"),iTween.Hash("x",-0.77f,"y",0.14f,"time",1f,"islocal",true));
		yield return new WaitForSeconds(.5f);
		GameObject.Find("burner").GetComponent<tk2dSprite>().SetSprite("burn");
		GameObject.Find("gasburn").GetComponent<AudioSource>().Play();
		iTween.ScaleTo(GameObject.Find("of"),iTween.Hash("scale",new Vector3(1.2f,1.2f,1f),"time",1f,"looptype",iTween.LoopType.pingPong));
		GameObject.Find("of").GetComponent<tk2dButton>().enabled = true;
	}
	public void dragjuice()
	{
	StartCoroutine("d_juice");
	}
	public void onbutton()
	{
	// Clearing b_timer_off lets Update count down from the 10 set in Start; the button is then
	// disabled so the timer cannot be restarted.
	GameManager.Instance.b_timer_off = false;
	GameObject.Find("of").GetComponent<tk2dSprite>().SetSprite("On");
	GameObject.Find("oventin").GetComponent<AudioSource>().Play();
	iTween.ScaleTo(GameObject.Find("of"),iTween.Hash("scale",new Vector3(1f,1f,1f),"time",1f));
	GameObject.Find("oventin").GetComponent<AudioSource>().Play();
	GameObject.Find("of").GetComponent<tk2dButton>().enabled = false;
	GameObject.Find("clock").GetComponent<AudioSource>().Play();
	}
	/// <summary>
	/// Plays a click, waits half a second and shows child 1, which Start hid.
	/// </summary>
	IEnumerator nextbutton()
	{
	GameObject.Find("nextclick").GetComponent<AudioSource>().Play();
	yield return new WaitForSeconds(.5f);
	gameObject.transform.GetChild(1).gameObject.SetActive(true);
	}
}
