using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Holds the scene's themes and applies one at start: it becomes Theme.current, its objects are
/// shown and the other themes' hidden.
/// </summary>
public class ThemeManager : MonoBehaviour
{
	public delegate void OnThemeChangedHandler();
	public static event OnThemeChangedHandler onThemeChanged;

	public List<Theme> themes = new List<Theme>();
	public int themeIndex = 0;

	void Start()
	{
		Apply(themes[themeIndex]);
	}

	void Apply(Theme theme)
	{
		Theme.current = theme;
		foreach (Theme other in themes)
		{
			foreach (GameObject obj in other.gameObjects)
			{
				obj.SetActive(other == theme);
			}
		}
		if (onThemeChanged != null)
		{
			onThemeChanged();
		}
	}
}
