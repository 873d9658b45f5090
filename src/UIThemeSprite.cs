/*
 * Tints a SpriteRenderer's material with the current theme's color for the label, once on enable
 * and again on every ThemeManager theme change.
 */
using UnityEngine;

public class UIThemeSprite : MonoBehaviour {

	public Theme.Label	label;
	public bool			useTargetAlpha = true;
	public SpriteRenderer target;
	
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
		// An unassigned target is looked up on the same object once and then kept.
		if (target == null){
			target = gameObject.GetComponent<SpriteRenderer>();
		}
		
		// Without a current theme, the material color is left untouched.
		if (Theme.current != null)
		{
			// A texture label here yields foreground1, because Get does not handle texture labels.
			Color newColor = Theme.current.Get(label);
			if (useTargetAlpha)
			{
				// Keeps the material's own alpha.
				newColor = new Color(newColor.r, newColor.g, newColor.b, target.material.color.a);
			}
			target.material.color = newColor;
		}
	}
}
