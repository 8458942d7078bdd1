using UnityEngine;

public static class Utility {

	/// <summary>
	/// True on the frame the pointer goes down over the collider.
	/// </summary>
	public static bool isClicked_2D(Collider2D col) {
		if (!Input.GetMouseButtonDown (0))
			return false;
		return col.OverlapPoint (Camera.main.ScreenToWorldPoint (Input.mousePosition));
	}
}
