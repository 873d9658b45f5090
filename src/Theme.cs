/*
 * Holds one theme's colors and textures and maps a Theme.Label to the field of the same name. The
 * theme components read the static current instance: they call Get for colors or GetTexture for
 * textures, each with its own label. A label that a lookup does not handle falls back to the first
 * field of that kind.
 */
using UnityEngine;
using System.Collections.Generic;

public class Theme : MonoBehaviour {
	
	/// <summary>
	/// Shared theme read by UITextureTheme, UIThemeCamera, UIThemeSprite, UIThemeWidget and
	/// UIWidgetTheme. While it is null, they leave their targets unchanged.
	/// </summary>
	public static Theme current;
	public string 	name = string.Empty;
	
	/// <summary>
	/// The first fifteen labels name color fields for Get, and the last five name texture fields
	/// for GetTexture.
	/// </summary>
	public enum Label {
		foreground1, 
		foreground2, 
		foreground3, 
		foreground4, 
		foreground5, 
		background1, 
		background2, 
		background3, 
		background4, 
		background5, 
		
		color1, 
		color2, 
		color3, 
		color4, 
		color5,
		
		texture1, 
		texture2, 
		texture3, 
		texture4, 
		texture5,
	}
	
	public Color foreground1;
	public Color foreground2;
	public Color foreground3;
	public Color foreground4;
	public Color foreground5;
	
	public Color background1;
	public Color background2;
	public Color background3;
	public Color background4;
	public Color background5;
	
	public Color color1;
	public Color color2;
	public Color color3;
	public Color color4;
	public Color color5;

	public Texture texture1		 	;
	public Texture texture2		 	;
	public Texture texture3		 	;
	public Texture texture4		 	;
	public Texture texture5		 	;
	
	public List<GameObject> gameObjects;

	/// <summary>
	/// Returns the texture for a texture label. Any other label, such as color2, falls through to
	/// texture1.
	/// </summary>
	public Texture GetTexture(Label label)
	{
		if (label == Label.texture1) {
			return texture1;
		} else if  (label == Label.texture2) {
			return texture2;
		} else if  (label == Label.texture3) {
			return texture3;
		} else if  (label == Label.texture4) {
			return texture4;
		} else if  (label == Label.texture5) {
			return texture5;
		}
		
		return texture1;
	}

	/// <summary>
	/// Texture labels are not handled here, so Get(Label.texture3) falls through and returns
	/// foreground1.
	/// </summary>
	public Color Get(Label label)
	{
		if      (label == Label.foreground1)	{ return foreground1;	}
		else if (label == Label.foreground2)	{ return foreground2;	}
		else if (label == Label.foreground3)	{ return foreground3;	}
		else if (label == Label.foreground4)	{ return foreground4;	}
		else if (label == Label.foreground5)	{ return foreground5;	}

		else if (label == Label.background1)	{ return background1;	}
		else if (label == Label.background2)	{ return background2;	}
		else if (label == Label.background3)	{ return background3;	}
		else if (label == Label.background4)	{ return background4;	}
		else if (label == Label.background5)	{ return background5;	}

		else if (label == Label.color1)	{ return color1;	}
		else if (label == Label.color2)	{ return color2;	}
		else if (label == Label.color3)	{ return color3;	}
		else if (label == Label.color4)	{ return color4;	}
		else if (label == Label.color5)	{ return color5;	}
		
		return foreground1;
	}
}
