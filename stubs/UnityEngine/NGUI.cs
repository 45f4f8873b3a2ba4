// Stand-in for NGUI 3.x widgets and input (UIRect/UIWidget/UILabel/UISprite/UITexture/UIPanel, UIButton, UIToggle, UISlider, UIEventListener, UICamera, EventDelegate, NGUITools, NGUIDebug): plain state holders, no rendering.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>NGUI's callback holder: a plain delegate, or a target script plus a parameterless method name (as wired in the inspector).</summary>
public class EventDelegate
{
	public delegate void Callback();

	public MonoBehaviour target;
	public string methodName;
	public bool oneShot;
	Callback mCallback;

	public EventDelegate() { }
	public EventDelegate(Callback call) { mCallback = call; }
	public EventDelegate(MonoBehaviour target, string methodName) { this.target = target; this.methodName = methodName; }

	public bool isValid { get { return mCallback != null || (target != null && !string.IsNullOrEmpty(methodName)); } }

	public bool Execute()
	{
		if (mCallback != null) { mCallback(); return true; }
		if (target == null || string.IsNullOrEmpty(methodName)) return false;
		for (Type t = target.GetType(); t != null; t = t.BaseType)
		{
			MethodInfo m = t.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public
				| BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
			if (m != null) { m.Invoke(m.IsStatic ? null : target, null); return true; }
		}
		Debug.LogError("EventDelegate: no method " + methodName + " on " + target.GetType().Name);
		return false;
	}

	public static void Execute(List<EventDelegate> list)
	{
		if (list == null) return;
		// A copy, so callbacks may change the list.
		EventDelegate[] copy = list.ToArray();
		foreach (EventDelegate del in copy)
		{
			if (del == null) continue;
			del.Execute();
			if (del.oneShot) list.Remove(del);
		}
	}

	public static EventDelegate Add(List<EventDelegate> list, Callback callback) { return Add(list, callback, false); }

	public static EventDelegate Add(List<EventDelegate> list, Callback callback, bool oneShot)
	{
		if (list == null) return null;
		EventDelegate del = new EventDelegate(callback);
		del.oneShot = oneShot;
		list.Add(del);
		return del;
	}

	public static void Add(List<EventDelegate> list, EventDelegate ev) { if (list != null && ev != null) list.Add(ev); }

	public static void Set(List<EventDelegate> list, Callback callback)
	{
		if (list == null) return;
		list.Clear();
		list.Add(new EventDelegate(callback));
	}
}

/// <summary>Helpers under NGUI's names. Lookups here never add components (unlike the engine's GetComponent for stand-in types).</summary>
public static class NGUITools
{
	/// <summary>The first component of type T on the object, or null; never adds one.</summary>
	public static T FindOn<T>(GameObject go) where T : Component
	{
		if (go == null) return null;
		T[] all = go.GetComponents<T>();
		return (all != null && all.Length > 0) ? all[0] : null;
	}

	/// <summary>The component T on the object or its nearest parent that has one, or null.</summary>
	public static T FindInParents<T>(GameObject go) where T : Component
	{
		for (Transform t = (go != null) ? go.transform : null; t != null; t = t.parent)
		{
			T comp = FindOn<T>(t.gameObject);
			if (comp != null) return comp;
		}
		return null;
	}
}

public static class NGUIDebug
{
	public static void Log(params object[] objs)
	{
		string text = "";
		if (objs != null)
		{
			for (int i = 0; i < objs.Length; i++)
			{
				if (i > 0) text += ", ";
				text += (objs[i] == null) ? "null" : objs[i].ToString();
			}
		}
		Debug.Log(text);
	}
}

/// <summary>Base of widgets and panels: keeps alpha.</summary>
public class UIRect : MonoBehaviour
{
	float mAlpha = 1f;
	public virtual float alpha { get { return mAlpha; } set { mAlpha = value; } }
}

public class UIWidget : UIRect
{
	Color mColor = Color.white;
	int mWidth = 100;
	int mHeight = 100;

	public Color color { get { return mColor; } set { mColor = value; } }
	/// <summary>The color's alpha, as in NGUI.</summary>
	public override float alpha { get { return mColor.a; } set { Color c = mColor; c.a = value; mColor = c; } }
	public int width { get { return mWidth; } set { mWidth = value < 2 ? 2 : value; } }
	public int height { get { return mHeight; } set { mHeight = value < 2 ? 2 : value; } }
}

public class UILabel : UIWidget
{
	string mText = "";
	public string text { get { return mText; } set { mText = value ?? ""; } }
}

public class UISprite : UIWidget
{
	string mSpriteName = "";
	public string spriteName { get { return mSpriteName; } set { mSpriteName = value; } }
}

public class UITexture : UIWidget
{
	Texture mTexture;
	public Texture mainTexture { get { return mTexture; } set { mTexture = value; } }
}

public class UIPanel : UIRect
{
}

/// <summary>A button. isEnabled is its own state (off: a click does nothing at all); onClick runs on a click while it is enabled.</summary>
public class UIButton : MonoBehaviour
{
	public static UIButton current;
	public List<EventDelegate> onClick = new List<EventDelegate>();
	bool mIsEnabled = true;

	public bool isEnabled { get { return mIsEnabled; } set { mIsEnabled = value; } }

	void OnClick()
	{
		if (current != null || !enabled || !mIsEnabled) return;
		current = this;
		try { EventDelegate.Execute(onClick); }
		finally { current = null; }
	}
}

/// <summary>Check box / radio button. A toggle with group != 0 turning on turns the others of its group off;
/// a click turns it over, but cannot turn off the active toggle of a group (unless optionCanBeNone).</summary>
public class UIToggle : MonoBehaviour
{
	public static List<UIToggle> list = new List<UIToggle>();
	public static UIToggle current;

	public int group = 0;
	public bool optionCanBeNone = false;
	public List<EventDelegate> onChange = new List<EventDelegate>();
	bool mIsActive;

	public bool value
	{
		get { return mIsActive; }
		set { Set(value); }
	}

	/// <summary>The active toggle of a group, or null.</summary>
	public static UIToggle GetActiveToggle(int group)
	{
		foreach (UIToggle t in list)
			if (t != null && t.group == group && t.mIsActive) return t;
		return null;
	}

	void Register() { if (!list.Contains(this)) list.Add(this); }

	void Awake() { Register(); }
	void OnEnable() { Register(); }
	void OnDestroy() { list.Remove(this); }

	void OnClick()
	{
		if (!enabled) return;
		if (mIsActive && group != 0 && !optionCanBeNone) return;
		Set(!mIsActive);
	}

	void Set(bool state)
	{
		Register();
		if (mIsActive == state) return;
		if (state && group != 0)
		{
			foreach (UIToggle other in list.ToArray())
			{
				if (other != null && other != this && other.group == group && other.mIsActive) other.Set(false);
			}
		}
		mIsActive = state;
		if (current == null)
		{
			current = this;
			try { EventDelegate.Execute(onChange); }
			finally { current = null; }
		}
	}
}

/// <summary>Slider / progress bar: value is kept in 0..1 (default 1, as NGUI); onChange runs when it changes. As NGUI's
/// keyboard control, OnKey(LeftArrow/RightArrow) moves it down/up by 0.125 (a user's drag: `send PATH OnKey LeftArrow`).</summary>
public class UISlider : MonoBehaviour
{
	public static UISlider current;
	public List<EventDelegate> onChange = new List<EventDelegate>();
	float mValue = 1f;

	public float value
	{
		get { return mValue; }
		set
		{
			float v = Mathf.Clamp01(value);
			if (v == mValue) return;
			mValue = v;
			if (current == null)
			{
				current = this;
				try { EventDelegate.Execute(onChange); }
				finally { current = null; }
			}
		}
	}

	void OnKey(KeyCode key)
	{
		if (!enabled) return;
		if (key == KeyCode.LeftArrow) value = mValue - 0.125f;
		else if (key == KeyCode.RightArrow) value = mValue + 0.125f;
	}
}

/// <summary>Per-object event delegates; NGUI delivers OnClick/OnPress to it like to any script.</summary>
public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);
	public delegate void BoolDelegate(GameObject go, bool state);

	public VoidDelegate onClick;
	public BoolDelegate onPress;

	void OnClick() { if (onClick != null) onClick(gameObject); }
	void OnPress(bool isPressed) { if (onPress != null) onPress(gameObject, isPressed); }

	public static UIEventListener Get(GameObject go)
	{
		UIEventListener listener = NGUITools.FindOn<UIEventListener>(go);
		if (listener == null) listener = go.AddComponent<UIEventListener>();
		return listener;
	}
}

/// <summary>NGUI's event sender. Click and Press are what a touch on an object would deliver (the player's click/press commands);
/// a real tap is Press then Click.</summary>
public class UICamera : MonoBehaviour
{
	/// <summary>Sends funcName (with obj as argument unless null) to the object's scripts, NGUI components included.</summary>
	public static void Notify(GameObject go, string funcName, object obj)
	{
		if (go == null) return;
		if (obj == null) go.SendMessage(funcName);
		else go.SendMessage(funcName, obj);
	}

	/// <summary>Whether a touch can reach the object: active, its colliders (if any) not all off, and its UIButton (if any) isEnabled.</summary>
	public static bool CanTouch(GameObject go)
	{
		if (go == null || !go.activeInHierarchy) return false;
		Collider[] cols = go.GetComponents<Collider>();
		if (cols != null && cols.Length > 0)
		{
			bool any = false;
			foreach (Collider c in cols) if (c.enabled) any = true;
			if (!any) return false;
		}
		UIButton button = NGUITools.FindOn<UIButton>(go);
		if (button != null && !button.isEnabled) return false;
		return true;
	}

	/// <summary>A click: "OnClick" to every script on the object (UIEventListener.onClick, UIButton.onClick, UIToggle turns over,
	/// UICenterOnClick centres, game scripts' OnClick). False, and nothing sent, when the object cannot be touched.</summary>
	public static bool Click(GameObject go)
	{
		if (!CanTouch(go)) return false;
		Notify(go, "OnClick", null);
		return true;
	}

	/// <summary>A press and release: "OnPress" true then false (UIEventListener.onPress(go, true/false)).</summary>
	public static bool Press(GameObject go)
	{
		if (!CanTouch(go)) return false;
		Notify(go, "OnPress", true);
		Notify(go, "OnPress", false);
		return true;
	}
}
