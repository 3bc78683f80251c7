// Stand-in for the NGUI widget kit (not NGUI itself): the widgets keep the state that the scripts
// set and read, and nothing is drawn. A click reaches UIEventListener.OnClick from the host.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
	public Color color = new Color (1, 1, 1);
}

public class UIPanel : MonoBehaviour
{
	public float alpha = 1f;
}

public class UIInput : MonoBehaviour
{
	public string value = "";
}

public class UISprite : MonoBehaviour
{
	public string spriteName = "";
}

public class UIAnchor : MonoBehaviour
{
	public Vector2 relativeOffset;
}

// Scales its object from "from" to "to" over duration seconds while enabled.
public class TweenScale : MonoBehaviour
{
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;
	public float duration = 1f;
	float factor;

	void Update ()
	{
		factor = Mathf.Clamp (factor + Time.deltaTime / duration, 0, 1);
		transform.localScale = from + (to - from) * factor;
	}

	public void Reset ()
	{
		factor = 0;
		transform.localScale = from;
	}
}

public class SpringPanel : MonoBehaviour
{
}

public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate (GameObject go);

	public VoidDelegate onClick;

	public static UIEventListener Get (GameObject go)
	{
		UIEventListener listener = go.GetComponent<UIEventListener> ();
		return listener != null ? listener : go.AddComponent<UIEventListener> ();
	}

	public void OnClick ()
	{
		if (onClick != null)
			onClick (gameObject);
	}
}
