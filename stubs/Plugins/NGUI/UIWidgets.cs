// Stand-in for NGUI's widgets (UIRect, UIWidget, UILabel, UISprite, UI2DSprite, UITexture, UIPanel, UIScrollView): plain data the host prints.
using UnityEngine;

public abstract class UIRect : MonoBehaviour {
}

public class UIWidget : UIRect {
	public Color color = Color.white;
	public int width = 100, height = 100;
	public float alpha { get { return color.a; } set { color.a = value; } }
	public Vector2 localSize { get { return new Vector2(width, height); } }
}

public class UILabel : UIWidget {
	public string text = "";
}

public abstract class UIBasicSprite : UIWidget {
	public float fillAmount = 1f;
}

public class UISprite : UIBasicSprite {
	public string spriteName = "";
}

public class UI2DSprite : UIBasicSprite {
	public Sprite sprite2D;
}

public class UITexture : UIBasicSprite {
	public Texture mainTexture;
}

public class UIPanel : UIRect {
	public Vector2 clipOffset;
}

public class UIScrollView : MonoBehaviour {
}
