/*
 * Sets a UIWidget's main texture from the current theme, once on enable and again on every
 * ThemeManager theme change.
 */
using UnityEngine;

public class UITextureTheme : MonoBehaviour {

	public Theme.Label label;
	public UIWidget target;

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
		
		if (Theme.current != null)
		{
			// A non-texture label yields texture1; with no current theme the texture is left as it
			// is.
			Texture newTexture = Theme.current.GetTexture(label);
			target.mainTexture = newTexture;
		}
	}
	
}
