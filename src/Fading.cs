using UnityEngine;

/// <summary>
/// The screen fade that GameController holds; nothing of it is called.
/// </summary>
public class Fading : MonoBehaviour {
}
