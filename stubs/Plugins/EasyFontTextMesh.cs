// Stand-in for the font component EasyFontTextMesh: a plain component holding the text and its two gradient colours.
using UnityEngine;

public class EasyFontTextMesh : MonoBehaviour
{
	public string Text = "";
	public Color FontColorTop = Color.white;
	public Color FontColorBottom = Color.white;
}
