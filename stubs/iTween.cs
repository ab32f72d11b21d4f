// Stand-in for iTween (not iTween itself): MoveTo eases an object's position to a target over a
// time, one move per object at a time.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeOutBounce, easeInBounce, easeInElastic }

	Vector3 start, target;
	float time, elapsed;
	EaseType ease;

	public static Hashtable Hash (params object[] args)
	{
		var table = new Hashtable ();
		for (int i = 0; i + 1 < args.Length; i += 2)
			table [args [i]] = args [i + 1];
		return table;
	}

	/// <summary>
	/// Only position, time and easetype are read; keys iTween honours, such as delay or oncomplete,
	/// are ignored, and no easetype gives linear, not iTween's easeOutExpo.
	/// </summary>
	public static void MoveTo (GameObject target, Hashtable args)
	{
		var old = target.GetComponent<iTween> ();
		if (old != null)
			Destroy (old);
		var move = target.AddComponent<iTween> ();
		move.start = target.transform.position;
		move.target = (Vector3)args ["position"];
		move.time = args.ContainsKey ("time") ? Convert.ToSingle (args ["time"]) : 1f;
		move.ease = args.ContainsKey ("easetype") ? (EaseType)args ["easetype"] : EaseType.linear;
	}

	void Update ()
	{
		if (destroyedMove)
			return;
		elapsed += Time.deltaTime;
		float t = time <= 0 ? 1 : Mathf.Clamp01 (elapsed / time);
		transform.position = start + (target - start) * Ease (t);
		if (t >= 1) {
			destroyedMove = true;
			Destroy (this);
		}
	}

	bool destroyedMove;

	float Ease (float t)
	{
		switch (ease) {
		case EaseType.easeOutBounce:
			return BounceOut (t);
		case EaseType.easeInBounce:
			return 1 - BounceOut (1 - t);
		case EaseType.easeInElastic:
			if (t <= 0 || t >= 1)
				return t;
			return -(float)(Math.Pow (2, 10 * (t - 1)) * Math.Sin ((t - 1.075) * 2 * Math.PI / 0.3));
		default:
			return t;
		}
	}

	static float BounceOut (float t)
	{
		if (t < 1 / 2.75f)
			return 7.5625f * t * t;
		if (t < 2 / 2.75f) {
			t -= 1.5f / 2.75f;
			return 7.5625f * t * t + 0.75f;
		}
		if (t < 2.5f / 2.75f) {
			t -= 2.25f / 2.75f;
			return 7.5625f * t * t + 0.9375f;
		}
		t -= 2.625f / 2.75f;
		return 7.5625f * t * t + 0.984375f;
	}
}
