using UnityEngine;

/// <summary>
/// A button with a collider. It raises TouchDown when touched and TouchUp when released, with its own
/// object as sender; the engine sends neither while the collider is disabled.
/// </summary>
public class DialogButton : MonoBehaviour {

	public delegate void ClickHandler(GameObject sender);

	public event ClickHandler TouchDown_Click_Event;

	public event ClickHandler TouchUp_Click_Event;

	void OnMouseDown() {
		if(TouchDown_Click_Event != null) {
			TouchDown_Click_Event(gameObject);
		}
	}

	void OnMouseUp() {
		if(TouchUp_Click_Event != null) {
			TouchUp_Click_Event(gameObject);
		}
	}
}
