/*
 * Auto-scrolls a UIScrollList of credits once SetStartScroll has been called, pausing while any
 * touch is down and wrapping to the top at the end.
 */
using UnityEngine;

public class CreditScroller : MonoBehaviour {
	
	private UIScrollList slComp;
	private MenuController m_pMenuControllerPtr;
	private float pos;
	private bool startScroll;
	// Use this for initialization
	void Start () {
		m_pMenuControllerPtr = GameObject.Find("menu").GetComponent<MenuController>();
		slComp = this.GetComponent<UIScrollList>();
		slComp.ScrollListTo(pos);
	}
	
	// Update is called once per frame
	void Update () {
		if(!startScroll)
		{
			return;
		}
		
		if(Input.touchCount > 0)
		{
			return;
		}
		
		// Reading the list's position each frame keeps any manual drag; at 0.03 per second, a full
		// pass takes about 33 seconds.
		pos = slComp.ScrollPosition;
		pos += 0.03f * Time.deltaTime;
		if(pos >= 1.0f)
		{
			pos = 0.0f;
		}
		slComp.ScrollPosition = pos;
 		
	}
	
	public void SetStartScroll()
	{
		slComp.ScrollPosition = 0.0f;
		startScroll = true;
	}
}
