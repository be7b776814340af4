// Stand-in for iTween, the tween asset for Unity (not its code): a small replacement written from
// the game's calls, driven by the engine's frames. Linear easing only.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum LoopType { none, loop, pingPong }
	/// <summary>
	/// Only linear easing exists and no easetype key is read here, unlike iTween, whose default
	/// ease is easeOutExpo.
	/// </summary>
	public enum EaseType { linear }

	string kind;
	Hashtable args;
	float delay, time = 1, elapsed;
	bool running, local;
	LoopType loop;
	Vector3 from, to;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "position", args); }
	public static void MoveTo(GameObject target, Vector3 position, float time) { MoveTo(target, Hash("position", position, "time", time)); }
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, "rotation", args); }
	public static void RotateTo(GameObject target, Vector3 rotation, float time) { RotateTo(target, Hash("rotation", rotation, "time", time)); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, "scale", args); }
	public static void ScaleTo(GameObject target, Vector3 scale, float time) { ScaleTo(target, Hash("scale", scale, "time", time)); }
	public static void ShakePosition(GameObject target, Hashtable args) { Launch(target, "amount", args); }

	/// <summary>Puts the object at from and moves it back to where it was.</summary>
	public static void MoveFrom(GameObject target, Vector3 from, float time)
	{
		Vector3 back = target.transform.position;
		target.transform.position = from;
		MoveTo(target, back, time);
	}

	/// <summary>Ends every tween on the object where it stands.</summary>
	public static void Stop(GameObject target)
	{
		foreach (iTween t in target.GetComponents<iTween>()) t.End();
	}

	static void Launch(GameObject target, string kind, Hashtable args)
	{
		iTween t = target.AddComponent<iTween>();
		t.kind = kind;
		t.args = args;
		if (args.Contains("time")) t.time = System.Convert.ToSingle(args["time"]);
		if (args.Contains("delay")) t.delay = System.Convert.ToSingle(args["delay"]);
		if (args.Contains("looptype")) t.loop = (LoopType)args["looptype"];
		t.local = args.Contains("islocal") && (bool)args["islocal"];
	}

	void End()
	{
		enabled = false;
		Destroy(this);
	}

	/// <summary>A running tween of the same kind on this object ends when this one starts.</summary>
	void Begin()
	{
		running = true;
		foreach (iTween t in GetComponents<iTween>())
			if (t != this && t.running && t.kind == kind) t.End();
		object target = args[kind];
		to = target is Transform ? ((Transform)target).position : (Vector3)target;
		if (kind == "position" || kind == "amount") from = local ? transform.localPosition : transform.position;
		if (kind == "rotation") from = (local ? transform.localRotation : transform.rotation).eulerAngles;
		if (kind == "scale") from = transform.localScale;
	}

	void Update()
	{
		if (!running)
		{
			delay -= Time.deltaTime;
			if (delay > 0) return;
			Begin();
		}
		elapsed += Time.deltaTime;
		float p = time <= 0 ? 1 : Mathf.Clamp01(elapsed / time);
		Apply(p);
		if (p < 1) return;
		elapsed = 0;
		if (loop == LoopType.pingPong)
		{
			Vector3 back = from;
			from = to;
			to = back;
		}
		if (loop != LoopType.none) return;
		End();
		if (args.Contains("oncomplete"))
		{
			GameObject receiver = args.Contains("oncompletetarget") ? (GameObject)args["oncompletetarget"] : gameObject;
			// Sends the message with no argument and never reads oncompleteparams, unlike iTween,
			// which passes it along.
			receiver.SendMessage((string)args["oncomplete"]);
		}
	}

	void Apply(float p)
	{
		Vector3 v = Vector3.Lerp(from, to, p);
		if (kind == "amount")
			v = from + (p < 1 ? new Vector3(Random.Range(-to.x, to.x), Random.Range(-to.y, to.y), Random.Range(-to.z, to.z)) * (1 - p) : Vector3.zero);
		if (kind == "scale") transform.localScale = v;
		else if (kind == "rotation" && local) transform.localRotation = Quaternion.Euler(v);
		else if (kind == "rotation") transform.rotation = Quaternion.Euler(v);
		else if (local) transform.localPosition = v;
		else transform.position = v;
	}
}
