/*
 * Colors a UIWidget with the current theme's color for its label, once on enable and again each
 * time ThemeManager signals a theme change.
 */
using UnityEngine;

public class UIWidgetTheme : MonoBehaviour {

	public Theme.Label	label;
	public bool			useTargetAlpha = true;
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
		// Falls back to the UIWidget on the same object and keeps it for later updates.
		if (target == null){
			target = gameObject.GetComponent<UIWidget>();
		}
		
		// With no current theme, the widget keeps its color.
		if (Theme.current != null)
		{
			Color newColor = Theme.current.Get(label);
			if (useTargetAlpha)
			{
				// Keeps the widget's own alpha, so a theme color of (0,0,1,1) on a widget with
				// alpha 0.5 becomes (0,0,1,0.5).
				newColor = new Color(newColor.r, newColor.g, newColor.b, target.color.a);
			}
			target.color = newColor;
		}
	}
	


}
