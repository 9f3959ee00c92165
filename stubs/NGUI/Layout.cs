// Stand-in for NGUI's layout helpers: UIGrid, UIScrollView, UIDragScrollView, SpringPanel, UICenterOnChild; each does its job at once, without animation.
using UnityEngine;

/// <summary>Lays active children out in rows (Horizontal) or columns (Vertical), cellWidth by cellHeight, at Start and on Reposition.</summary>
public class UIGrid : MonoBehaviour
{
	public enum Arrangement
	{
		Horizontal,
		Vertical
	}

	public Arrangement arrangement = Arrangement.Horizontal;
	public float cellWidth = 200f;
	public float cellHeight = 200f;
	public int maxPerLine;
	public bool sorting;
	public bool hideInactive = true;

	void Start()
	{
		Reposition();
	}

	public void Reposition()
	{
		var list = new System.Collections.Generic.List<Transform>();
		for (int i = 0; i < transform.childCount; ++i)
		{
			var child = transform.GetChild(i);
			if (!hideInactive || child.gameObject.activeSelf)
			{
				list.Add(child);
			}
		}
		if (sorting)
		{
			list.Sort((a, b) => string.CompareOrdinal(a.name, b.name));
		}
		int along = 0;
		int across = 0;
		foreach (var t in list)
		{
			float z = t.localPosition.z;
			t.localPosition = arrangement == Arrangement.Horizontal
				? new Vector3(cellWidth * along, -cellHeight * across, z)
				: new Vector3(cellWidth * across, -cellHeight * along, z);
			if (++along >= maxPerLine && maxPerLine > 0)
			{
				along = 0;
				++across;
			}
		}
	}
}

public class UIScrollView : MonoBehaviour
{
	public enum DragEffect
	{
		None,
		Momentum,
		MomentumAndSpring
	}

	public delegate void OnDragNotification();

	public DragEffect dragEffect = DragEffect.MomentumAndSpring;
	public OnDragNotification onDragFinished;
	public bool ShouldRestrictWithinBounds = true;

	public UIPanel panel { get { return GetComponent<UIPanel>(); } }

	bool dragged;

	/// <summary>While enabled, the view moves by the drag and its panel's clip offset against it, so the content follows the finger.</summary>
	public void Drag(Vector2 delta)
	{
		if (enabled)
		{
			transform.localPosition += (Vector3)delta;
			panel.clipOffset -= delta;
			dragged = true;
		}
	}

	/// <summary>The release of a drag calls onDragFinished.</summary>
	public void Press(bool pressed)
	{
		if (!pressed && dragged && onDragFinished != null)
		{
			onDragFinished();
		}
		dragged = false;
	}

	/// <summary>Back to the start: the view at its origin, the clip offset at zero.</summary>
	public void ResetPosition()
	{
		transform.localPosition = Vector3.zero;
		if (panel != null)
		{
			panel.clipOffset = Vector2.zero;
		}
	}
}

/// <summary>Sits on what covers a row of a scroll view's list: drags over it and their release go to the scroll view above.</summary>
public class UIDragScrollView : MonoBehaviour
{
	void OnDrag(Vector2 delta)
	{
		GetComponentInParent<UIScrollView>().Drag(delta);
	}

	void OnPress(bool pressed)
	{
		GetComponentInParent<UIScrollView>().Press(pressed);
	}
}

/// <summary>Moves a panel to the target position at once, shifting its clip offset so the content stays put on screen.</summary>
public class SpringPanel : MonoBehaviour
{
	public Vector3 target;
	public float strength = 10f;

	public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
	{
		var sp = go.GetComponent<SpringPanel>();
		if (sp == null)
		{
			sp = go.AddComponent<SpringPanel>();
		}
		sp.target = pos;
		sp.strength = strength;
		Vector3 delta = pos - go.transform.localPosition;
		go.transform.localPosition = pos;
		var panel = go.GetComponent<UIPanel>();
		if (panel != null)
		{
			panel.clipOffset = panel.clipOffset - (Vector2)delta;
		}
		return sp;
	}
}

/// <summary>Sits on the grid: CenterOn moves the panel above so the child is at its clip center; Recenter picks the active child nearest that center.</summary>
public class UICenterOnChild : MonoBehaviour
{
	public GameObject centeredObject { get; private set; }

	public void CenterOn(Transform target)
	{
		centeredObject = target == null ? null : target.gameObject;
		var panel = GetComponentInParent<UIPanel>();
		if (target == null || panel == null)
		{
			return;
		}
		Vector3 offset = panel.transform.InverseTransformPoint(target.position) - (Vector3)panel.clipOffset;
		offset.z = 0f;
		SpringPanel.Begin(panel.gameObject, panel.transform.localPosition - offset, 8f);
	}

	public void Recenter()
	{
		var panel = GetComponentInParent<UIPanel>();
		Transform best = null;
		float bestDistance = float.MaxValue;
		for (int i = 0; i < transform.childCount; ++i)
		{
			var child = transform.GetChild(i);
			if (!child.gameObject.activeInHierarchy)
			{
				continue;
			}
			float d = panel == null ? i : Vector2.Distance(panel.transform.InverseTransformPoint(child.position), panel.clipOffset);
			if (d < bestDistance)
			{
				best = child;
				bestDistance = d;
			}
		}
		CenterOn(best);
	}
}
