// Small working replacement of the LeanTween tween plug-in: a move runs on the engine's frames, eased in
// sine, after its delay, ends on its target and then calls its on-complete action.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public enum LeanTweenType { easeInSine }

public class LTDescr {
	internal GameObject target;
	internal Vector3 from, to;
	internal float time, delay, passed;
	internal bool flat, moving;
	internal Action onComplete;

	public LTDescr setEase (LeanTweenType ease) { return this; }
	public LTDescr setDelay (float delay) { this.delay = delay; return this; }
	public LTDescr setOnComplete (Action onComplete) { this.onComplete = onComplete; return this; }
}

// The tweens run in the Update of one kept object, as the plug-in does.
public class LeanTween : MonoBehaviour {

	private List<LTDescr> tweens = new List<LTDescr>();

	public static LTDescr move (GameObject gameObject, Vector3 to, float time) {
		LeanTween runner = FindObjectOfType<LeanTween>();
		if (runner == null) {
			runner = new GameObject("~LeanTween").AddComponent<LeanTween>();
			DontDestroyOnLoad(runner.gameObject);
		}
		LTDescr tween = new LTDescr { target = gameObject, to = to, time = time };
		runner.tweens.Add(tween);
		return tween;
	}

	// Pans the object in its own plane: it keeps its z.
	public static LTDescr move (GameObject gameObject, Vector2 to, float time) {
		LTDescr tween = move(gameObject, (Vector3)to, time);
		tween.flat = true;
		return tween;
	}

	void Update () {
		foreach (LTDescr tween in tweens.ToList()) {
			tween.passed += Time.deltaTime;
			if (tween.passed < tween.delay) continue;
			Transform transform = tween.target.transform;
			if (!tween.moving) {
				tween.moving = true;
				tween.from = transform.position;
				if (tween.flat) tween.to.z = tween.from.z;
			}
			float done = (tween.passed - tween.delay) / tween.time;
			if (done < 1) {
				float eased = 1 - (float)Math.Cos(done * Math.PI / 2);
				transform.position = new Vector3(tween.from.x + (tween.to.x - tween.from.x) * eased,
					tween.from.y + (tween.to.y - tween.from.y) * eased, tween.from.z + (tween.to.z - tween.from.z) * eased);
				continue;
			}
			transform.position = tween.to;
			tweens.Remove(tween);
			tween.onComplete?.Invoke();
		}
	}
}
