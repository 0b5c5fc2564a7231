// Stand-in for the iTween tween library: MoveFrom, StopByName and PunchScale, moving objects frame by
// frame through the engine stand-in. Not iTween's code.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType
	{
		spring
	}

	static readonly List<iTween> running = new List<iTween> ();
	string tweenName;
	Vector3 from, to;
	float start, delay, time;

	public static Hashtable Hash (params object[] args)
	{
		Hashtable table = new Hashtable ();
		for (int i = 0; i + 1 < args.Length; i += 2)
			table [args [i]] = args [i + 1];
		return table;
	}

	/// <summary>
	/// Puts the object at "position" and moves it back to where it was over "time", after "delay".
	/// The ease type is accepted; the move is linear.
	/// </summary>
	public static void MoveFrom (GameObject target, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween> ();
		tween.tweenName = (string)args ["name"];
		tween.to = target.transform.position;
		tween.from = (Vector3)args ["position"];
		tween.time = (float)args ["time"];
		tween.delay = args.ContainsKey ("delay") ? (float)args ["delay"] : 0;
		tween.start = Time.time;
		target.transform.position = tween.from;
		running.Add (tween);
	}

	public static void StopByName (string name)
	{
		foreach (iTween tween in running.ToArray ()) {
			if (tween.tweenName == name)
				tween.Finish ();
		}
	}

	/// <summary>
	/// A punch ends at the scale it began with, which is where this leaves the object.
	/// </summary>
	public static void PunchScale (GameObject target, Hashtable args)
	{
	}

	void Update ()
	{
		float t = Mathf.Clamp ((Time.time - start - delay) / time, 0, 1);
		transform.position = from + (to - from) * t;
		if (t >= 1)
			Finish ();
	}

	void Finish ()
	{
		running.Remove (this);
		gameObject.RemoveComponent (this);
	}
}
