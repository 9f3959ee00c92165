// Stand-in for NGUI's UIButton and UIEventListener, and for UICamera's delivery of clicks, presses and drags (NGUITools.Click/Press/Drag).
using System;
using UnityEngine;

public class UIButton : MonoBehaviour
{
	public Color defaultColor { get; set; } = Color.white;
	public Color hover = new Color(0.88f, 0.88f, 0.88f, 1f);
	public Color pressed = new Color(0.72f, 0.72f, 0.72f, 1f);
	public Color disabledColor = Color.gray;

	/// <summary>False stops clicks, presses and drags; `enabled = false` does not.</summary>
	public bool isEnabled { get; set; } = true;

	string normal;

	/// <summary>Also shows the sprite on the button's own UISprite, if any.</summary>
	public string normalSprite
	{
		get { return normal; }
		set
		{
			normal = value;
			var sprite = GetComponent<UISprite>();
			if (sprite != null)
			{
				sprite.spriteName = value;
			}
		}
	}
}

public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);
	public delegate void BoolDelegate(GameObject go, bool state);
	public delegate void VectorDelegate(GameObject go, Vector2 delta);

	public VoidDelegate onClick;
	public BoolDelegate onPress;
	public VectorDelegate onDrag;

	void OnClick()
	{
		if (onClick != null)
		{
			onClick(gameObject);
		}
	}

	void OnPress(bool isPressed)
	{
		if (onPress != null)
		{
			onPress(gameObject, isPressed);
		}
	}

	void OnDrag(Vector2 delta)
	{
		if (onDrag != null)
		{
			onDrag(gameObject, delta);
		}
	}

	public static UIEventListener Get(GameObject go)
	{
		var listener = go.GetComponent<UIEventListener>();
		if (listener == null)
		{
			listener = go.AddComponent<UIEventListener>();
		}
		return listener;
	}
}

/// <summary>
/// What NGUI's camera does on a touch: sends OnClick/OnPress/OnDrag to every script on the object (the listener's
/// delegates included). Each returns null when delivered, else why not: the object is gone or inactive, its UIButton is
/// not isEnabled, or nothing on it listens.
/// </summary>
public static class NGUITools
{
	public static string Click(GameObject go)
	{
		return Send(go, "OnClick", l => l.onClick != null);
	}

	public static string Press(GameObject go, bool pressed)
	{
		return Send(go, "OnPress", l => l.onPress != null, pressed);
	}

	public static string Drag(GameObject go, Vector2 delta)
	{
		return Send(go, "OnDrag", l => l.onDrag != null, delta);
	}

	static string Send(GameObject go, string message, Func<UIEventListener, bool> listens, params object[] args)
	{
		if (go == null)
		{
			return "it is destroyed";
		}
		if (!go.activeInHierarchy)
		{
			return "it is inactive";
		}
		var button = go.GetComponent<UIButton>();
		if (button != null && !button.isEnabled)
		{
			return "its button is disabled";
		}
		bool heard = false;
		foreach (var c in go.GetComponents<MonoBehaviour>())
		{
			if (Engine.Find(c.GetType(), message, args.Length) == null)
			{
				continue;
			}
			heard |= !(c is UIEventListener) || listens((UIEventListener)c);
			Engine.Call(c, message, args);
		}
		return heard ? null : "nothing listens to " + message;
	}

	public static void SetActive(GameObject go, bool state)
	{
		go.SetActive(state);
	}
}
