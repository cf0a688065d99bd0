/*
 * Enlarges a UIButton to 1.1 on every axis while it is hovered or pressed, and otherwise restores
 * the scale captured in Start; it does nothing if the object has no UIButton.
 */
using UnityEngine;

public class ButtonRollOver : MonoBehaviour {

	private UIButton btn;
	private Vector3 btnOriginalScale;

	// Use this for initialization
	void Start () {
	
		btn = this.gameObject.GetComponent<UIButton>();
		btnOriginalScale = btn.gameObject.transform.localScale;
	}
	
	// Update is called once per frame
	void Update () {
		
		if (btn != null)
		{
			if ((btn.controlState == UIButton.CONTROL_STATE.ACTIVE) || (btn.controlState == UIButton.CONTROL_STATE.OVER))
			{
				btn.gameObject.transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);
			}
			else
			{
				btn.gameObject.transform.localScale = btnOriginalScale;
			}	
		}
	}
}
