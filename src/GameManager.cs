using UnityEngine;

/// <summary>
/// Shared state with no scene object: is_old_position is where the tool being dragged was picked
/// up.
/// </summary>
public class GameManager {

	public static readonly GameManager Instance = new GameManager();

	public Vector3 is_old_position;
}
