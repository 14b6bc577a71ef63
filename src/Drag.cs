/*
 * Lets the player drag an object with the mouse and raises down, move and up events. On press the
 * start position goes to GameManager.Instance.old_position, and OnMouseUp puts the object back
 * there. The object stays put only if OnMouseDrag first finds it inside its target rectangle. A
 * named piece (spoon, milk, water, juice) then snaps to a fixed spot, loses this component and
 * notifies the kitchenscript on "Candyobject"; tagged pieces are clamped to a box instead.
 */
using UnityEngine;
using System;
/// <summary>
/// Unity sends the OnMouse callbacks only to objects with a collider.
/// </summary>
[RequireComponent(typeof(BoxCollider))]
public class Drag : MonoBehaviour
{   
	public event Action ActionDownEvent;
	public event Action ActionMoveEvent;
	public event Action ActionUpEvent;

	private Vector3 screenPoint;
	/// <summary>
	/// Gap between object and pointer at press time, added back each drag frame so the object keeps
	/// its grab point instead of jumping onto the cursor.
	/// </summary>
	private Vector3 offset;

	void OnMouseDown()
	{

		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y, screenPoint.z) );
		Cursor.visible = false;
		
		if(ActionDownEvent!=null)
		{
	    	ActionDownEvent();
		}
		// Must be saved before any drag moves the object; OnMouseUp reads this shared value, so it
		// holds whichever piece was pressed last.
		GameManager.Instance.old_position = gameObject.transform.position;
		// Picking up any of these pieces slides "panlid" aside over one second: milk sends it to
		// (1.3, 0.98), the others to (-2.57, 0.81).
		if(gameObject.transform.name=="spoon")
		{
			iTween.MoveTo(GameObject.Find("panlid"),iTween.Hash("x",-2.57f,"y",0.81f,"time",1f));
		}
		if(gameObject.transform.name=="milk")
		{
			iTween.MoveTo(GameObject.Find("panlid"),iTween.Hash("x",1.3f,"y",0.98f,"time",1f));
		}
		if(gameObject.transform.name=="water")
		{
			iTween.MoveTo(GameObject.Find("panlid"),iTween.Hash("x",-2.57f,"y",0.81f,"time",1f));
		}
		if(gameObject.transform.name=="juice")
		{
			iTween.MoveTo(GameObject.Find("panlid"),iTween.Hash("x",-2.57f,"y",0.81f,"time",1f));
		}
	}

	void OnMouseDrag()
	{  	
		transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,screenPoint.z))+offset;

		if(ActionMoveEvent!=null)
		{
	    	ActionMoveEvent();
		}
		// The target test uses strict bounds: spoon at (0, 0.5) passes -0.91 < 0 < 0.83 and -0.38
		// < 0.5 < 1.25, so it snaps to local (-1.69, 1.11). A point exactly on an edge does not
		// count.
		if(gameObject.transform.name=="spoon")
		{
			if(gameObject.transform.position.x > -0.91f)
			{
				if(gameObject.transform.position.x <0.83f)
				{
					if(gameObject.transform.position.y >-0.38f)
					{
						if(gameObject.transform.position.y <1.25)
						{
							GameObject.Find("spoon").transform.localPosition = new Vector2(-1.69f, 1.11f);
							// Removing Drag ends further dragging and the return in OnMouseUp, so
							// the piece stays on its target; the cursor is shown here instead.
							Cursor.visible = true;
							Destroy(GameObject.Find("spoon").GetComponent<Drag>());
							GameObject.Find("Candyobject").GetComponent<kitchenscript>().dragspoon();
						}
					}
				}		
			}	
		}
		if(gameObject.transform.name=="milk")
		{
			if(gameObject.transform.position.x >-2.05f)
			{
				if(gameObject.transform.position.x < 1.23f)
				{
					if(gameObject.transform.position.y > -0.62f)
					{
						if(gameObject.transform.position.y <2.39f)
						{
							// Milk also slides "lid" out to x = 8.
							iTween.MoveTo(GameObject.Find("lid"),iTween.Hash("x",8f,"time",1f));
							GameObject.Find("milk").transform.localPosition = new Vector2(-1.4f, 1.44f);
							Cursor.visible = true;
							Destroy(GameObject.Find("milk").GetComponent<Drag>());
							GameObject.Find("Candyobject").GetComponent<kitchenscript>().dragmilk();
						}	
					}
				}
			}	
		}
		// Water and juice share one target rectangle and one snap spot.
		if(gameObject.transform.name=="water")
		{
			if(gameObject.transform.position.x > -1.56f)
			{
				if(gameObject.transform.position.x <1.42f)
				{
					if(gameObject.transform.position.y > -0.86f)
					{
						if(gameObject.transform.position.y <2.75f)
						{
							GameObject.Find("water").transform.localPosition = new Vector2(1.61f, 1.07f);
							Cursor.visible = true;
							Destroy(GameObject.Find("water").GetComponent<Drag>());
							GameObject.Find("Candyobject").GetComponent<kitchenscript>().dragwater();
						}
					}
				}
			}
		}
		if(gameObject.transform.name=="juice")
		{
			if(gameObject.transform.position.x > -1.56f)
			{
				if(gameObject.transform.position.x <1.42f)
				{
					if(gameObject.transform.position.y > -0.86f)
					{
						if(gameObject.transform.position.y <2.75f)
						{
							GameObject.Find("juice").transform.localPosition = new Vector2(1.61f, 1.07f);
							Cursor.visible = true;
							Destroy(GameObject.Find("juice").GetComponent<Drag>());
							GameObject.Find("Candyobject").GetComponent<kitchenscript>().dragjuice();
						}
					}
				}
			}
		}    

		// Each limit puts the piece slightly inside its threshold, so x = -1.2 becomes -0.94 and y
		// = 4 becomes 3.85. Assigning a Vector2 also sets z to 0.
		if ( gameObject.transform.tag == "alphab" || gameObject.transform.tag == "colors" )
		{	
			if (gameObject.transform.position.x < - 0.95f)
			{
				gameObject.transform.position = new Vector2(-0.94f,gameObject.transform.position.y);
			}

			if (gameObject.transform.position.x > 2.03f)
			{
				gameObject.transform.position = new Vector2(2.02f,gameObject.transform.position.y);
			}
			if (gameObject.transform.position.y < - 0.63f)
			{
				gameObject.transform.position = new Vector2(gameObject.transform.position.x,-0.64f);
			}
			if (gameObject.transform.position.y > 3.88f)
			{
				gameObject.transform.position = new Vector2(gameObject.transform.position.x,3.85f);
			}
		}
		// Same clamp, narrower box: x about -0.08 to 1.01, y about -2.72 to 3.01.
		if ( gameObject.transform.tag == "funyex" )
		{
		     	if (gameObject.transform.position.x < - 0.09f)
			{
				gameObject.transform.position = new Vector2(-0.08f,gameObject.transform.position.y);
			}

		    	if (gameObject.transform.position.x > 1.02f)
			{
				gameObject.transform.position = new Vector2(1.01f,gameObject.transform.position.y);
			}
		    	if (gameObject.transform.position.y < -2.73f)
			{
				gameObject.transform.position = new Vector2(gameObject.transform.position.x,-2.72f);
			}
		    	if (gameObject.transform.position.y > 3.03f)
			{
				gameObject.transform.position = new Vector2(gameObject.transform.position.x,3.01f);
			}
		}
	} 

	/// <summary>
	/// The up event fires first; the piece then goes back to where it was picked up.
	/// </summary>
	void OnMouseUp()
	{
		Cursor.visible = true;
		if(ActionUpEvent!=null)
		{
	    	ActionUpEvent();
		}
		gameObject.transform.position = GameManager.Instance.old_position;	
	} 
}
