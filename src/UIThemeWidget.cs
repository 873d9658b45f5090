/*
 * Colors a UIWidget from the current theme, once on enable and again on every ThemeManager theme
 * change, keeping the widget's alpha while useTargetAlpha is set.
 */
using UnityEngine;

public class UIThemeWidget : MonoBehaviour {
	
	public Theme.Label	label;
	public bool 		useTargetAlpha = true;
	public UIWidget 	target;
	
	private void OnEnable () 
	{
		ThemeManager.onThemeChanged += UpdateTheme;
		UpdateTheme();
	}
	
	private void OnDisable()
	{
		ThemeManager.onThemeChanged -= UpdateTheme;
	}
	
	private void UpdateTheme () 
	{
		// Looks up a UIWidget on the same object when none is assigned.
		if (target == null){
			target = gameObject.GetComponent<UIWidget>();
		}

		if (Theme.current != null)
		{
			Color newColor = Theme.current.Get(label);
			if (useTargetAlpha)
			{
				// RGB comes from the theme and alpha from the widget, so a half-transparent widget
				// stays half-transparent.
				newColor = new Color(newColor.r, newColor.g, newColor.b, target.color.a);
			}
			target.color = newColor;
		}
	}

}
