/*
 * Stand-in for the EZ GUI controls (UIButton, SpriteText, UIScrollList, UIProgressBar,
 * EZScreenPlacement): plain components holding the state the scripts read and set. Nothing is
 * drawn; a host or test sets what input would (a button's controlState) and reads the rest.
 */
using UnityEngine;

// A button; controlState is what the pointer is doing to it, set by the host or a test.
public class UIButton : MonoBehaviour
{
	public enum CONTROL_STATE
	{
		NORMAL,
		OVER,
		ACTIVE,
		DISABLED
	}

	public CONTROL_STATE controlState = CONTROL_STATE.NORMAL;
	public Camera renderCamera;
	public Color color = Color.white;

	public void SetColor(Color c)
	{
		color = c;
	}
}

// A text label.
public class SpriteText : MonoBehaviour
{
	public Color color = Color.white;
	private string m_text = "";

	public string Text
	{
		get { return m_text; }
		set { m_text = value; }
	}

	public void SetColor(Color c)
	{
		color = c;
	}
}

// A scrolling list; ScrollPosition runs from 0 (top) to 1 (end).
public class UIScrollList : MonoBehaviour
{
	private float m_scrollPosition = 0.0f;

	public float ScrollPosition
	{
		get { return m_scrollPosition; }
		set { m_scrollPosition = Mathf.Clamp01(value); }
	}

	public void ScrollListTo(float pos)
	{
		ScrollPosition = pos;
	}
}

// A progress bar.
public class UIProgressBar : MonoBehaviour
{
	public Color color = Color.white;

	public void SetColor(Color c)
	{
		color = c;
	}
}

// Places its object on screen: screenPos is in pixels from the screen's centre (y up), z the
// distance in front of renderCamera, through which the point is placed in the world.
public class EZScreenPlacement : MonoBehaviour
{
	public Camera renderCamera;
	public Vector3 screenPos = Vector3.zero;

	public void PositionOnScreen()
	{
		Vector3 pixel = new Vector3(Screen.width * 0.5f + screenPos.x, Screen.height * 0.5f + screenPos.y, screenPos.z);
		if (renderCamera == null)
		{
			transform.position = pixel;
			return;
		}
		transform.position = renderCamera.ScreenToWorldPoint(pixel);
	}
}
