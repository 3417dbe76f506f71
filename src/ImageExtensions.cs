using UnityEngine;
using UnityEngine.UI;

public static class ImageExtensions {

	/// <summary>
	/// Sets the alpha of the image's colour, keeping its hue.
	/// </summary>
	public static void SetTransparency(this Image image, float transparency) {
		Color color = image.color;
		color.a = transparency;
		image.color = color;
	}
}
