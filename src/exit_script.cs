/*
 * Shows an exit panel while Escape is held and handles its buttons through exit_btns. Escape moves
 * the object named exit to the origin and disables Play, Rate and More. Choice 3 undoes that.
 * Choices 1 and 4 open a URL, and 2 quits.
 */
using UnityEngine;

public class exit_script : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKey(KeyCode.Escape))
		{
			GameObject.Find ("exit").transform.position=new Vector2(0,0);
			GameObject.Find("Play").GetComponent<tk2dButton>().enabled = false;
			GameObject.Find("Rate").GetComponent<tk2dButton>().enabled = false;
			GameObject.Find("More").GetComponent<tk2dButton>().enabled = false;

		}
	}
	void exit_btns (int btn)
	{
		switch (btn)
		{
		case 1:
			Debug.Log("rate");
			Application.OpenURL ("https://play.google.com/store/apps/details?id=com.garbenor.gummycandymakerandcooking");
			break;
		case 2:
			Debug.Log("no");
			Application.Quit ();
			break;
		case 3:
			Debug.Log("nthng");
			// Moving the panel back to x 8 and re-enabling the three buttons reverses what Escape
			// did in Update.
			GameObject.Find ("exit").transform.position=new Vector2(8,0);
			GameObject.Find("Play").GetComponent<tk2dButton>().enabled = true;
			GameObject.Find("Rate").GetComponent<tk2dButton>().enabled = true;
			GameObject.Find("More").GetComponent<tk2dButton>().enabled = true;
			break;
		case 4:
			Debug.Log("more");
			Application.OpenURL ("https://play.google.com/store/apps/developer?id=Zendalix+Games");
			break;
		}

	}
}
