/*
 * Runs the decorating screen. The player opens one of three picker grids and picks a letter, shape
 * or color piece, which then becomes visible and draggable. Once all three kinds have been picked,
 * a next button pulses in. Pressing next freezes the pieces and turns on eating: each click inside
 * the candy area stamps a copy of the DepthMask object and counts a bite, and after the fourth
 * bite a home button pulses in. Progress lives in flags and counters on GameManager.Instance,
 * which Start clears so each visit begins fresh.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class decorationscript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// All three grids start collapsed to zero scale over one second, so nothing can be chosen
		// until a grid button opens one.
		iTween.ScaleTo(GameObject.Find("ab_grid"), iTween.Hash("scale",new Vector3(0,0,0),"time",1f));
		iTween.ScaleTo(GameObject.Find("e_grid"), iTween.Hash("scale",new Vector3(0,0,0),"time",1f));
		iTween.ScaleTo(GameObject.Find("colorgrid"), iTween.Hash("scale",new Vector3(0,0,0),"time",1f));
		
		// Every piece is hidden until it is picked; the loop overwrites abc on each pass and
		// leaves it at 26, as the loops below leave fex at 12 and colr at 8.
		for(int i=1;i<=26;i++)
		{
			GameObject.Find("a"+i).GetComponent<MeshRenderer>().enabled = false;
			GameManager.Instance.abc = i;
		}
		for(int i=1;i<=12;i++)
		{
			GameObject.Find("fe_"+i).GetComponent<MeshRenderer>().enabled = false;
			GameManager.Instance.fex = i;
		}
		for(int i=1;i<=8;i++)
		{
			GameObject.Find("co_"+i).GetComponent<MeshRenderer>().enabled = false;
			GameManager.Instance.colr = i;
		}	
		// Eating stays off until nextbutton, and the three pick flags start false so the
		// completion check in Update waits for fresh picks.
		GameManager.Instance.b_eat = false;
		GameManager.Instance.b_letter = false;
		GameManager.Instance.b_shape = false;
		GameManager.Instance.b_color = false;
		// Sorting order 30 draws the star and particle effects above the pieces.
		GameObject.Find("star").GetComponent<Renderer>().sortingOrder = 30;
		GameManager.Instance.eat = 0;
		GameObject.Find("particle").GetComponent<Renderer>().sortingOrder = 30;
	}
	
	// Update is called once per frame
	void Update () {
	if(Input.GetKey(KeyCode.Escape))
	{
	Application.LoadLevel("mouldscene");
	}
		// Checked every frame; clearing the three flags afterward makes the effect fire once per
		// full set, so a later letter, shape and color pick fires it again.
		if(GameManager.Instance.b_letter&&GameManager.Instance.b_shape&&GameManager.Instance.b_color)
		{
			GameObject.Find("particle").GetComponent<ParticleSystem>().Play();
			iTween.MoveTo(GameObject.Find("next"),iTween.Hash("x",2.39f,"y",-2.23f,"time",1f));
			iTween.ScaleTo(GameObject.Find("next"),iTween.Hash("scale",new Vector3(1.1f,1.1f,1f),"time",1f,"looptype",iTween.LoopType.pingPong));
			GameManager.Instance.b_letter = false;
			GameManager.Instance.b_shape = false;
			GameManager.Instance.b_color = false;
		}

		if(Input.GetMouseButtonDown(0))
		{	
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			// A click counts only if its world point lies strictly inside x -0.77 to 2.34 and y
			// -0.51 to 3.79, and only after nextbutton has set b_eat; a click at (1, 2) stamps a
			// mask there at z 0.
			if(ray.origin.x>-0.77f&&ray.origin.x<2.34f&&ray.origin.y<3.79f&&ray.origin.y>-0.51f&&GameManager.Instance.b_eat)
			{
				Debug.Log("mask");
				Instantiate(GameObject.Find("DepthMask"), new Vector3(ray.origin.x, ray.origin.y, 0), Quaternion.identity);	
				GameManager.Instance.eat+=1;	
				GameObject.Find("eating").GetComponent<AudioSource>().Play();
			}
		}
		// The fourth bite makes eat 4, which passes this test; writing 4 back means any later
		// bite, added earlier in the same frame, is pulled back to 4.
		if(GameManager.Instance.eat>3)
		{
			GameObject.Find("particle").GetComponent<ParticleSystem>().Play();
			iTween.MoveTo(GameObject.Find("home"),iTween.Hash("x",-2.17f,"y",2.79f,"time",1f));
			iTween.ScaleTo(GameObject.Find("home"),iTween.Hash("scale",new Vector3(1.1f,1.1f,1f),"time",1f,"looptype",iTween.LoopType.pingPong));
			GameManager.Instance.eat = 4;
		}
	}

	/// <summary>
	/// Runs before Start: sprite names are built from GameManager values set on earlier screens,
	/// e.g. candy 2 and fruit 3 give "c2_3", and stick 1 gives "s1".
	/// </summary>
	void Awake(){
		GameObject.Find("fillcandy").GetComponent<tk2dSprite> ().SetSprite ("c"+GameManager.Instance.candy+"_"+GameManager.Instance.fruit);
		GameObject.Find("stick").GetComponent<tk2dSprite>().SetSprite("s"+GameManager.Instance.stick);
	}	

	/// <summary>
	/// Opens the letter grid and collapses the other two; febutton and colorbutton do the same for
	/// their own grids.
	/// </summary>
	public void abbutton()
	{
		GameObject.Find("click").GetComponent<AudioSource>().Play();
		iTween.ScaleTo(GameObject.Find("ab_grid"), iTween.Hash("scale",new Vector3(1,1,1),"time",1f));
		iTween.ScaleTo(GameObject.Find("e_grid"), iTween.Hash("scale",new Vector3(0,0,0),"time",1f));
		iTween.ScaleTo(GameObject.Find("colorgrid"), iTween.Hash("scale",new Vector3(0,0,1),"time",1f));
		
	}
	/// <summary>
	/// letter is expected in 1..26 to match pieces a1..a26. Each call adds another Drag1, so picking
	/// the same letter twice stacks components.
	/// </summary>
	public void s_ab(int letter)
	{
		// The sprite name comes from the same number, so letter 5 shows sprite "a_5" on piece a5.
		GameObject.Find("a"+letter).GetComponent<tk2dSprite>().SetSprite("a_"+letter);
		GameObject.Find("tin").GetComponent<AudioSource>().Play();
		// Closing the grid right after a pick means each opening of a grid gives one choice.
		iTween.ScaleTo(GameObject.Find("ab_grid"), iTween.Hash("scale",new Vector3(0f,0f,0f),"time",1f));
		GameObject.Find("star").GetComponent<ParticleSystem>().Play();
		GameObject.Find("p_sound").GetComponent<AudioSource>().Play();
		GameObject.Find("a"+letter).GetComponent<MeshRenderer>().enabled = true;					
		GameObject.Find("a"+letter).AddComponent<Drag1>();
		GameManager.Instance.b_letter = true;
	}
	public void febutton()
	{
		GameObject.Find("click").GetComponent<AudioSource>().Play();
		iTween.ScaleTo(GameObject.Find("e_grid"), iTween.Hash("scale",new Vector3(1,1,1),"time",1f));
		iTween.ScaleTo(GameObject.Find("ab_grid"), iTween.Hash("scale",new Vector3(0,0,1),"time",1f));
		iTween.ScaleTo(GameObject.Find("colorgrid"), iTween.Hash("scale",new Vector3(0,0,1),"time",1f));
		
	}
		/// <summary>
		/// shape is expected in 1..12 to match pieces fe_1..fe_12.
		/// </summary>
		public void s_fe(int shape)
	{
		GameObject.Find("fe_"+shape).GetComponent<tk2dSprite>().SetSprite("f"+shape);
		GameObject.Find("tin").GetComponent<AudioSource>().Play();
		iTween.ScaleTo(GameObject.Find("e_grid"), iTween.Hash("scale",new Vector3(0f,0f,0f),"time",1f));
		GameObject.Find("star").GetComponent<ParticleSystem>().Play();
		GameObject.Find("p_sound").GetComponent<AudioSource>().Play();
		GameObject.Find("fe_"+shape).GetComponent<MeshRenderer>().enabled = true;					
		GameObject.Find("fe_"+shape).AddComponent<Drag1>();	
		GameManager.Instance.b_shape = true;
	}
	public void colorbutton()
	{
		GameObject.Find("click").GetComponent<AudioSource>().Play();
		iTween.ScaleTo(GameObject.Find("colorgrid"), iTween.Hash("scale",new Vector3(1,1,1),"time",1f));
		iTween.ScaleTo(GameObject.Find("e_grid"), iTween.Hash("scale",new Vector3(0,0,1),"time",1f));
		iTween.ScaleTo(GameObject.Find("ab_grid"), iTween.Hash("scale",new Vector3(0,0,1),"time",1f));
		
	}
		/// <summary>
		/// color is expected in 1..8 to match pieces co_1..co_8.
		/// </summary>
		public void s_color(int color)
	{
		GameObject.Find("co_"+color).GetComponent<tk2dSprite>().SetSprite("cg"+color);
		GameObject.Find("tin").GetComponent<AudioSource>().Play();
		iTween.ScaleTo(GameObject.Find("colorgrid"), iTween.Hash("scale",new Vector3(0f,0f,1f),"time",1f));
		GameObject.Find("star").GetComponent<ParticleSystem>().Play();
		GameObject.Find("p_sound").GetComponent<AudioSource>().Play();
		GameObject.Find("co_"+color).GetComponent<MeshRenderer>().enabled = true;					
		GameObject.Find("co_"+color).AddComponent<Drag1>();	
		GameManager.Instance.b_color = true;
	}
	/// <summary>
	/// Slides the three pickers off to the left and the next button off to the right, then locks
	/// every piece by turning off its collider and removing its Drag1, so the decorations stay
	/// where they were placed while eating.
	/// </summary>
	public void nextbutton()
	{
		iTween.MoveTo(GameObject.Find("funny"),iTween.Hash("x",-8f,"time",1f));
		iTween.MoveTo(GameObject.Find("colors"),iTween.Hash("x",-8f,"time",1f));
		iTween.MoveTo(GameObject.Find("abc"),iTween.Hash("x",-8f,"time",1f));
		iTween.MoveTo(GameObject.Find("next"),iTween.Hash("x",8f,"time",1f));
		GameManager.Instance.b_eat = true;
		for(int i=1;i<=26;i++)
		{
			GameObject.Find("a"+i).GetComponent<BoxCollider>().enabled = false;
			Destroy(GameObject.Find("a"+i).GetComponent<Drag1>());
		}
		for(int i=1;i<=12;i++)
		{
			GameObject.Find("fe_"+i).GetComponent<BoxCollider>().enabled = false;
			Destroy(GameObject.Find("fe_"+i).GetComponent<Drag1>());
		}
		for(int i=1;i<=8;i++)
		{
			GameObject.Find("co_"+i).GetComponent<BoxCollider>().enabled = false;
			Destroy(GameObject.Find("co_"+i).GetComponent<Drag1>());
		}
	}
	/// <summary>
	/// Shows an ad, waits half a second, then destroys the background music object before loading
	/// the title screen.
	/// </summary>
	IEnumerator homebutton()
	{
		Adds.ShowUnityAd();
		yield return new WaitForSeconds(.5f);
		Destroy(GameObject.Find("bgsound"));
		Application.LoadLevel("mainpage");
	}
}
