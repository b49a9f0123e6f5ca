// Stand-in for the iTween plugin: ScaleTo, MoveTo and RotateTo move localScale, position or
// eulerAngles from where they are to the target over "time" seconds, frame by frame. A new tween
// of the same kind on the same object replaces the old one.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType
	{
		linear
	}

	Vector3[] mFrom = new Vector3[3], mTo = new Vector3[3];
	float[] mTime = new float[3], mElapsed = new float[3];
	bool[] mRunning = new bool[3];

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			hash[args[i]] = args[i + 1];
		}
		return hash;
	}

	public static void ScaleTo(GameObject target, Hashtable args)
	{
		Tween(target, 0, args);
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		Tween(target, 1, args);
	}

	public static void RotateTo(GameObject target, Hashtable args)
	{
		Tween(target, 2, args);
	}

	static void Tween(GameObject target, int kind, Hashtable args)
	{
		iTween tween = target.GetComponent<iTween>() ?? target.AddComponent<iTween>();
		Vector3 to = tween.Get(kind);
		tween.mFrom[kind] = to;
		to.x = args.ContainsKey("x") ? Convert.ToSingle(args["x"]) : to.x;
		to.y = args.ContainsKey("y") ? Convert.ToSingle(args["y"]) : to.y;
		to.z = args.ContainsKey("z") ? Convert.ToSingle(args["z"]) : to.z;
		tween.mTo[kind] = to;
		tween.mTime[kind] = args.ContainsKey("time") ? Convert.ToSingle(args["time"]) : 1;
		tween.mElapsed[kind] = 0;
		tween.mRunning[kind] = true;
	}

	Vector3 Get(int kind)
	{
		return kind == 0 ? transform.localScale : kind == 1 ? transform.position : transform.eulerAngles;
	}

	void Update()
	{
		for (int kind = 0; kind < 3; kind++)
		{
			if (mRunning[kind])
			{
				mElapsed[kind] += Time.deltaTime;
				float t = mTime[kind] > 0 ? Math.Min(1, mElapsed[kind] / mTime[kind]) : 1;
				Vector3 value = Vector3.Lerp(mFrom[kind], mTo[kind], t);
				if (kind == 0)
				{
					transform.localScale = value;
				}
				else if (kind == 1)
				{
					transform.position = value;
				}
				else
				{
					transform.eulerAngles = value;
				}
				mRunning[kind] = t < 1;
			}
		}
	}
}
