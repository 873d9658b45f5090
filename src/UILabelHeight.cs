using UnityEngine;

public class UILabelHeight : MonoBehaviour
{
	// Refrences
	public UILabel label;

	// Use this for initialization
	void Start ()
	{
		label = GetComponent<UILabel>();
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Rebuilt every frame, so the height updates live while the label is active.
		label.text = Player.instance.Height().ToString() + "m";
	}
}
