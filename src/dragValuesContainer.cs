using UnityEngine;

/// <summary>
/// Inspector values of one draggable tool: its drop box (Gx &lt; x &lt; Lx, Gy &lt; y &lt; Ly), the
/// position it snaps to, its sorting order, which spoon step it is on, and the hint hand's path.
/// </summary>
public class dragValuesContainer : MonoBehaviour {

	public float Gx, Lx, Gy, Ly;
	public Vector3 pos;
	public int i_val;
	public bool rect2cont;
	public Vector3 oldPs, newPs;
}
