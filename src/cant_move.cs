using UnityEngine;

/// <summary>
/// Marks the fighter's "Hit" point, where walls are detected.
/// </summary>
public class cant_move : MonoBehaviour {

}
