// Small working replacement for the iTween plug-in: each call adds an iTween script to its target, which moves,
// scales or rotates it frame by frame, with delay, local space, ping-pong loops and an oncomplete message.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	public enum LoopType { pingPong }

	string type;
	Hashtable args;
	float elapsed;
	bool running;
	Vector3 from, to;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for(int i = 0; i + 1 < args.Length; i += 2)
			table[args[i]] = args[i + 1];
		return table;
	}
	public static void MoveTo(GameObject target, Hashtable args)
	{
		Launch(target, "move", args);
	}
	public static void ScaleTo(GameObject target, Hashtable args)
	{
		Launch(target, "scale", args);
	}
	public static void RotateTo(GameObject target, Hashtable args)
	{
		Launch(target, "rotate", args);
	}
	// A new tween replaces the running one of its kind, unless it asks for the very same: then it is dropped.
	static void Launch(GameObject target, string type, Hashtable args)
	{
		foreach(Component component in target.components.ToArray())
		{
			iTween tween = component as iTween;
			if(tween == null || tween.type != type)
				continue;
			if(Same(tween.args, args))
				return;
			Destroy(tween);
		}
		iTween added = target.AddComponent<iTween>();
		added.type = type;
		added.args = args;
	}
	static bool Same(Hashtable a, Hashtable b)
	{
		if(a.Count != b.Count)
			return false;
		foreach(DictionaryEntry entry in a)
		{
			if(!b.ContainsKey(entry.Key) || !Equals(entry.Value, b[entry.Key]))
				return false;
		}
		return true;
	}
	float Number(string key, float absent)
	{
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : absent;
	}
	Vector3 Value
	{
		get
		{
			if(type == "scale")
				return transform.localScale;
			if(type == "rotate")
				return transform.eulerAngles;
			return Equals(args["islocal"], true) ? transform.localPosition : transform.position;
		}
		set
		{
			if(type == "scale")
				transform.localScale = value;
			else if(type == "rotate")
				transform.eulerAngles = value;
			else if(Equals(args["islocal"], true))
				transform.localPosition = value;
			else
				transform.position = value;
		}
	}
	void Update()
	{
		elapsed += Time.deltaTime;
		float delay = Number("delay", 0);
		if(elapsed <= delay)
			return;
		if(!running)
		{
			// Starts from where the value is once the delay is over; unnamed axes stay.
			running = true;
			from = Value;
			to = type == "scale" ? (Vector3)args["scale"] : new Vector3(Number("x", from.x), Number("y", from.y), Number("z", from.z));
		}
		float progress = (elapsed - delay) / Number("time", 1);
		if(Equals(args["looptype"], LoopType.pingPong))
		{
			int leg = (int)progress;
			progress -= leg;
			if(leg % 2 == 1)
				progress = 1 - progress;
		}
		else if(progress >= 1)
		{
			Value = to;
			Destroy(this);
			if(args.ContainsKey("oncomplete"))
			{
				GameObject target = args.ContainsKey("OnCompleteTarget") ? (GameObject)args["OnCompleteTarget"] : gameObject;
				target.SendMessage((string)args["oncomplete"]);
			}
			return;
		}
		Value = new Vector3(from.x + (to.x - from.x) * progress, from.y + (to.y - from.y) * progress, from.z + (to.z - from.z) * progress);
	}
}
