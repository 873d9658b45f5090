/*
 * Paints a camera's background color from the current theme, once on enable and again whenever
 * ThemeManager reports a theme change.
 */
using UnityEngine;

public class UIThemeCamera : MonoBehaviour {

	public Theme.Label	label;
	/// <summary>
	/// When true, only RGB comes from the theme and the camera keeps its alpha. For example, theme
	/// color (1,0,0,1) over a background alpha of 0 gives (1,0,0,0).
	/// </summary>
	public bool			useTargetAlpha = true;
	public Camera	 	target;
	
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
		// Falls back to a Camera on the same object if none is assigned.
		if (target == null){
			target = gameObject.GetComponent<Camera>();
		}
		
		if (Theme.current != null)
		{
			Color newColor = Theme.current.Get(label);
			if (useTargetAlpha)
			{
				newColor = new Color(newColor.r, newColor.g, newColor.b, target.backgroundColor.a);
			}
			target.backgroundColor = newColor;
		}
	}
	
}
