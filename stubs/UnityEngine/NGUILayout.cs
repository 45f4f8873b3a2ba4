// Stand-in for NGUI 3.x layout (UIGrid, UITable, UICenterOnChild, UICenterOnClick, SpringPanel): children are laid out in child order; centring keeps centeredObject and reports through onFinished.
using UnityEngine;

/// <summary>What UIGrid and UITable share: hideInactive, and the triggers that lay the children out again.</summary>
public abstract class UIWidgetContainer : MonoBehaviour
{
	public bool hideInactive = true;
	protected bool mReposition = false;

	public bool repositionNow
	{
		get { return mReposition; }
		set { if (value) { mReposition = true; enabled = true; } }
	}

	void Start() { Reposition(); }

	void OnEnable() { mReposition = true; }

	void Update()
	{
		if (mReposition) Reposition();
		enabled = false;
	}

	public abstract void Reposition();
}

/// <summary>Lays out its children in child order (inactive ones skipped when hideInactive) on Start, on the first
/// Update after repositionNow is set or the grid is enabled, or on Reposition(); then it disables itself, as NGUI does.
/// Child i (with maxPerLine 0: one line) goes to Horizontal (cellWidth*x, -cellHeight*y), Vertical (cellWidth*y, -cellHeight*x), keeping z.</summary>
public class UIGrid : UIWidgetContainer
{
	public enum Arrangement { Horizontal, Vertical }

	public Arrangement arrangement = Arrangement.Horizontal;
	public int maxPerLine = 0;
	public float cellWidth = 200f;
	public float cellHeight = 200f;

	public override void Reposition()
	{
		mReposition = false;
		Transform myTrans = transform;
		int x = 0, y = 0;
		for (int i = 0; i < myTrans.childCount; i++)
		{
			Transform t = myTrans.GetChild(i);
			if (t == null || (hideInactive && !t.gameObject.activeSelf)) continue;
			float depth = t.localPosition.z;
			t.localPosition = (arrangement == Arrangement.Horizontal)
				? new Vector3(cellWidth * x, -cellHeight * y, depth)
				: new Vector3(cellWidth * y, -cellHeight * x, depth);
			if (++x >= maxPerLine && maxPerLine > 0) { x = 0; ++y; }
		}
	}
}

/// <summary>Lays out its children in child order in rows of `columns` (0: one row), each child's size being the
/// UIWidget on it (none: 0 x 0), spaced by padding; Down puts later rows below, Up above. Same triggers as UIGrid.</summary>
public class UITable : UIWidgetContainer
{
	public enum Direction { Down, Up }

	public int columns = 0;
	public Direction direction = Direction.Down;
	public Vector2 padding = Vector2.zero;

	public override void Reposition()
	{
		mReposition = false;
		Transform myTrans = transform;
		float xOffset = 0f, yOffset = 0f, rowHeight = 0f;
		int col = 0;
		for (int i = 0; i < myTrans.childCount; i++)
		{
			Transform t = myTrans.GetChild(i);
			if (t == null || (hideInactive && !t.gameObject.activeSelf)) continue;
			UIWidget w = NGUITools.FindOn<UIWidget>(t.gameObject);
			float width = (w != null) ? w.width : 0f;
			float height = (w != null) ? w.height : 0f;
			float px = xOffset + width * 0.5f + padding.x;
			float py = yOffset + height * 0.5f + padding.y;
			t.localPosition = new Vector3(px, (direction == Direction.Down) ? -py : py, t.localPosition.z);
			xOffset += width + padding.x * 2f;
			if (height > rowHeight) rowHeight = height;
			if (columns > 0 && ++col >= columns)
			{
				col = 0;
				xOffset = 0f;
				yOffset += rowHeight + padding.y * 2f;
				rowHeight = 0f;
			}
		}
	}
}

/// <summary>NGUI's spring that scrolls a panel; only its finish callback type is used here.</summary>
public class SpringPanel : MonoBehaviour
{
	public delegate void OnFinished();
	public OnFinished onFinished;
}

/// <summary>Centres one child (centeredObject). CenterOn(t) makes t the centred child and, on this component's next Update
/// (the spring's end; never inside the caller), calls onFinished once. CenterOn on the child already centred with no
/// spring running does nothing, so an onFinished that centres the same child again does not loop.</summary>
public class UICenterOnChild : MonoBehaviour
{
	public SpringPanel.OnFinished onFinished;

	GameObject mCenteredObject;
	bool mSpringing = false;

	public GameObject centeredObject { get { return mCenteredObject; } }

	/// <summary>Centres on the current centred child if it is still an active child, else on the first active child.</summary>
	public void Recenter()
	{
		Transform target = null;
		if (mCenteredObject != null && mCenteredObject.activeSelf && mCenteredObject.transform.parent == transform)
			target = mCenteredObject.transform;
		for (int i = 0; target == null && i < transform.childCount; i++)
		{
			Transform t = transform.GetChild(i);
			if (t != null && t.gameObject.activeSelf) target = t;
		}
		if (target != null) CenterOn(target);
	}

	public void CenterOn(Transform target)
	{
		if (target == null) return;
		GameObject go = target.gameObject;
		if (go == mCenteredObject && !mSpringing) return;
		mCenteredObject = go;
		mSpringing = true;
	}

	void Update()
	{
		if (!mSpringing) return;
		mSpringing = false;
		if (mCenteredObject != null && onFinished != null) onFinished();
	}
}

/// <summary>On a child of a UICenterOnChild (e.g. each RoleListRollView/Grid/Item&lt;n&gt;): OnClick centres that UICenterOnChild on this object.</summary>
public class UICenterOnClick : MonoBehaviour
{
	void OnClick()
	{
		UICenterOnChild center = NGUITools.FindInParents<UICenterOnChild>(gameObject);
		if (center != null && center.enabled) center.CenterOn(transform);
	}
}
