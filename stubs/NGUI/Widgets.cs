// Stand-in for NGUI's widgets and panel (UIWidget, UILabel, UISprite, UITexture, UIAtlas, UIPanel, UISlider): they only hold their values.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color { get; set; } = Color.white;
	public int depth { get; set; }
	public int width { get; set; } = 100;
	public int height { get; set; } = 100;

	public float alpha
	{
		get { return color.a; }
		set { color = new Color(color.r, color.g, color.b, value); }
	}

	public void ParentHasChanged()
	{
	}

	public void MarkAsChanged()
	{
	}
}

public class UILabel : UIWidget
{
	public string text { get; set; } = "";
}

public class UISprite : UIWidget
{
	public UIAtlas atlas { get; set; }
	public string spriteName { get; set; } = "";
	public float fillAmount { get; set; } = 1f;

	/// <summary>
	/// Empty here, so the size stays; NGUI's sets a simple sprite to its pixel size in the atlas.
	/// </summary>
	public void MakePixelPerfect()
	{
	}
}

public class UITexture : UIWidget
{
	public Texture mainTexture { get; set; }
}

public class UIAtlas : MonoBehaviour
{
}

public class UIPanel : MonoBehaviour
{
	public int depth { get; set; }
	public float alpha { get; set; } = 1f;
	public Vector2 clipOffset { get; set; }

	public void SetDirty()
	{
	}

	public void Refresh()
	{
	}
}

public class UISlider : MonoBehaviour
{
	public float value { get; set; }
}
