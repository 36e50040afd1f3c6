// Stand-in for the iTween tweening package: MoveTo ("x") and ScaleTo ("Scale") add a tween to the object that
// moves or scales it over "time" seconds of scaled time with a spring ease (overshoot, then settle).
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { spring }

	bool scale;
	Vector3 from;
	Vector3 to;
	float time;
	float elapsed;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable h = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			h[args[i]] = args[i + 1];
		}
		return h;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		Vector3 p = target.transform.position;
		Add(target, false, p, new Vector3(Convert.ToSingle(args["x"]), p.y, p.z), args);
	}

	public static void ScaleTo(GameObject target, Hashtable args)
	{
		Add(target, true, target.transform.localScale, (Vector3) args["Scale"], args);
	}

	static void Add(GameObject target, bool scale, Vector3 from, Vector3 to, Hashtable args)
	{
		iTween t = target.AddComponent<iTween>();
		t.scale = scale;
		t.from = from;
		t.to = to;
		t.time = Convert.ToSingle(args["time"]);
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		float k = time > 0 ? Math.Min(elapsed / time, 1f) : 1f;
		Vector3 v = from + (to - from) * (float) (1 - Math.Cos(k * Math.PI * 2.5) * (1 - k) * (1 - k));
		if (scale)
		{
			transform.localScale = v;
		}
		else
		{
			transform.position = v;
		}
		if (k >= 1)
		{
			Destroy(this);
		}
	}
}
