/*
 * Shows and hides UI panels with their NGUI tweens: showing activates the object at once and plays
 * its tweens forward, and hiding plays them in reverse. Colliders under Menu-tagged objects stay
 * disabled during the transition. Update waits 0.3 seconds of real time, then deactivates every
 * queued hidden object or re-enables the colliders of every queued shown one. The queues are
 * static, while the lazily created instance owns the timers, so all panels share one hide deadline
 * and one show deadline.
 */
using UnityEngine;
using System.Collections.Generic;

public class UITweenGameObject : IgnoreTimeScale {

	private static UITweenGameObject _instance;

    /// <summary>
    /// Objects awaiting deactivation; each new hide restarts the shared 0.3-second timer, so
    /// earlier entries wait for the latest one.
    /// </summary>
    private static List<GameObject> hideGameObjects = new List<GameObject>();
	/// <summary>
	/// Objects whose colliders are switched back on when the show timer expires.
	/// </summary>
	private static List<GameObject> showGameObjects = new List<GameObject>();
	
	private  bool invokeEnabled = false;
	private float invokeTime = 0f;
	
	private  bool invokeEnabled2 = false;
	private float invokeTime2 = 0f;

	private bool ignoreTimeScale = true;

	public static UITweenGameObject instance {
		
		get {
			
			// Created on first access as a new GameObject; nothing else assigns _instance.
			if (UITweenGameObject._instance == null) {
				UITweenGameObject._instance = new GameObject("UITweenGameObject").AddComponent<UITweenGameObject>();
			}
			
			return UITweenGameObject._instance;
			
		}
		
	}

	void Start () {
	}

	void Update () {

		float dt = ignoreTimeScale ? UpdateRealTimeDelta() : Time.deltaTime;
		
		// Both timers keep growing while idle; ShowGameObject and HideGameObject reset them to
		// zero when they arm them.
		invokeTime += dt;
		if (invokeTime > 0.3f && invokeEnabled) {
			
			OnHideFinished();
			
			invokeEnabled = false;
		}
		
		invokeTime2 += dt;
		if (invokeTime2 > 0.3f && invokeEnabled2) {
			
			OnShowFinished();
			
			invokeEnabled2 = false;
		}

	}

	private  void OnHideFinished () {
		
		foreach (GameObject obj in hideGameObjects) {
			obj.SetActive(false);
		}
        hideGameObjects = new List<GameObject>();
		
	}

	private void OnShowFinished () {
		
		foreach (GameObject obj in showGameObjects) {
			
			// FindColliders returns nothing for objects not tagged Menu, so only Menu panels
			// regain input here.
			List<Collider> colliders = FindColliders(obj);
			foreach (Collider c in colliders) {
				c.enabled = true;
			}
				
		}
		showGameObjects = new List<GameObject>();
		
	}
	
	/// <summary>
	/// Chooses show or hide from a flag, for callers that hold a boolean.
	/// </summary>
	public void ShowGameObject (GameObject obj, bool state) {
		if (state) {
			ShowGameObject(obj);
		} else {
			HideGameObject(obj);
		}
	}
	
	public void ShowGameObject (GameObject obj) {
		// Already active objects are skipped, so repeated calls do not restart the tween or the
		// timer, unless a hide is still pending: that hide is dropped and the object shown again.
		if (!obj.activeSelf || hideGameObjects.Remove(obj)) {
			showGameObjects.Add(obj);
			// Activated immediately so the forward tweens are visible while they play; colliders
			// stay off until OnShowFinished.
			obj.SetActive(true);
			
			invokeEnabled2 = true;
			invokeTime2 = 0f;
			
			List<Collider> colliders = FindColliders(obj);
			foreach (Collider c in colliders) {
				c.enabled = false;
			}
			
			List<UITweener> tweens = FindTweeners(obj);
			foreach (UITweener t in tweens) {
				EnableWidget(t);
			}
		}
	}
	
	public void HideGameObject (GameObject obj) {
		// Inactive objects are ignored; the object stays active until OnHideFinished so its
		// reverse tween can play out.
		if (obj.activeSelf) {
			hideGameObjects.Add(obj);
			
			invokeEnabled = true;
			invokeTime = 0f;
			
			List<Collider> colliders = FindColliders(obj);
			foreach (Collider c in colliders) {
				c.enabled = false;
			}
			
			List<UITweener> tweens = FindTweeners(obj);
			foreach (UITweener t in tweens) {
				DisableWidget(obj, t);
			}
		}
	}

	private void DisableWidget (GameObject obj, UITweener t) {
		
		if (t != null) {
			// Tweens on objects tagged IgnoreTween, IgnoreTweenDisable or Player are left
			// untouched while hiding.
			if (t.gameObject.tag != "IgnoreTween" && t.gameObject.tag != "IgnoreTweenDisable" && t.gameObject.tag != "Player") {
				t.enabled = true;
				t.Play(false);
			}
		}
		
	}
	
	private void EnableWidget (UITweener t) {
		
		if (t != null) {
			// IgnoreTweenEnable mirrors IgnoreTweenDisable: such tweens are left alone on show but
			// still reverse on hide.
			if (t.gameObject.tag != "IgnoreTween" && t.gameObject.tag != "IgnoreTweenEnable" && t.gameObject.tag != "Player" ) {
				t.enabled = true;
				t.Play(true);
			}
		}
		
	}
	
	private List<Collider> FindColliders (GameObject obj) {
		
		Collider c;
		List<Collider> list = new List<Collider>();
		
		// Only objects tagged Menu have colliders collected; any other tag yields an empty list,
		// so their input stays enabled throughout.
		if (obj.tag != "Menu") {
			return list;
		}
		
		c = obj.GetComponent<Collider>();
		if (c) {
			list.Add(c);
		}
		
		// The nested loops reach five levels below the root; colliders deeper than that are not
		// toggled.
		foreach (Transform t1 in obj.transform) {
			c = t1.gameObject.GetComponent<Collider>();
			if (c) {
				list.Add(c);
			}
			foreach (Transform t2 in t1.transform) {
				c = t2.gameObject.GetComponent<Collider>();
				if (c) {
					list.Add(c);
				}
				foreach (Transform t3 in t2.transform) {
					c = t3.gameObject.GetComponent<Collider>();
					if (c) {
						list.Add(c);
					}
					foreach (Transform t4 in t3.transform) {
						c = t4.gameObject.GetComponent<Collider>();
						if (c) {
							list.Add(c);
						}
						foreach (Transform t5 in t4.transform) {
							c = t5.gameObject.GetComponent<Collider>();
							if (c) {
								list.Add(c);
							}
						}
					}
				}
			}
		}
		
		return list;
		
	}

	private List<UITweener> FindTweeners (GameObject obj) {
		
		UITweener t;
		List<UITweener> list = new List<UITweener>();

		// Unlike FindColliders, tweeners are collected whatever the tag, down to the same five
		// levels of children.
		t = obj.GetComponent<UITweener>();
		if (t) {
			list.Add(t);
		}

		foreach (Transform t1 in obj.transform) {
			t = t1.gameObject.GetComponent<UITweener>();
			
			if (t) {
				list.Add(t);
			}
			foreach (Transform t2 in t1.transform) {
				t = t2.gameObject.GetComponent<UITweener>();
				if (t) {
					list.Add(t);
				}
				foreach (Transform t3 in t2.transform) {
					t = t3.gameObject.GetComponent<UITweener>();
					if (t) {
						list.Add(t);
					}
					foreach (Transform t4 in t3.transform) {
						t = t4.gameObject.GetComponent<UITweener>();
						if (t) {
							list.Add(t);
						}
						foreach (Transform t5 in t4.transform) {
							t = t5.gameObject.GetComponent<UITweener>();
							if (t) {
								list.Add(t);
							}
						}
					}
				}
			}
		}
		
		return list;
		
	}
	
}
