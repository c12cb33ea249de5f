using UnityEngine;

/// <summary>
/// Marks a mackerel; it has no behaviour of its own beyond AiBehaviourScript_m.
/// </summary>
public class MackerelBehaviour : MonoBehaviour {
}
