/*
 * Data entry that groups window GameObjects with a UIWindow action, defaulting to Show with
 * hideOthers on.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIWindowElement {
	public bool hideOthers = true;
	public UIWindow.Action action = UIWindow.Action.Show;
	public List<GameObject> windows = new List<GameObject>();

}
