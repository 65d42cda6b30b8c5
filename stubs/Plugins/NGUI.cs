// Stand-in for the UI kit's widgets (UILabel, UISprite, UIPanel, UIRoot, UITexture): plain components holding what the scripts set.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
	public Color color = Color.white;
}

public class UISprite : MonoBehaviour
{
	public string spriteName = "";
	public Color color = Color.white;
}

public class UIPanel : MonoBehaviour
{
	public float alpha = 1f;
}

public class UIRoot : MonoBehaviour
{
	public int manualHeight;
}

public class UITexture : MonoBehaviour
{
	public Texture mainTexture;
}
