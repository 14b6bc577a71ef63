/*
 * Mouse dragging like Drag, with the same grab offset, hidden cursor, events and tag clamping. It
 * saves no start position, moves no other objects and has no drop targets, so a released piece
 * stays where it was let go.
 */
using UnityEngine;
using System;
[RequireComponent(typeof(BoxCollider))]
public class Drag1 : MonoBehaviour
{   
	public event Action ActionDownEvent;
	public event Action ActionMoveEvent;
	public event Action ActionUpEvent;

	private Vector3 screenPoint;
	private Vector3 offset;

	void OnMouseDown()
	{

		// Storing this offset lets the drag move the object relative to where it was grabbed.
		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y, screenPoint.z) );
		Cursor.visible = false;
		
		if(ActionDownEvent!=null)
		{
	    	ActionDownEvent();
		}
	}

	void OnMouseDrag()
	{  	
		transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,screenPoint.z))+offset;
		if(ActionMoveEvent!=null)
		{
	    	ActionMoveEvent();
		}
		

		// Pieces tagged alphab or colors are held inside x -0.94 to 2.02 and y -0.64 to 3.85.
		// Pieces with other tags move freely.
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
	/// The position is left as the last drag frame set it.
	/// </summary>
	void OnMouseUp()
	{
		Cursor.visible = true;
		if(ActionUpEvent!=null)
		{
	    	ActionUpEvent();
		}
	} 
}
