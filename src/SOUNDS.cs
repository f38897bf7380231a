using UnityEngine;

/// <summary>
/// last must stay final: its value (12) is the sound count that a.cs loops to and sizes its arrays
/// with.
/// </summary>
public enum SOUNDS {
		click,
		menuMusic, 
		gameMusic, 
		bubble, 
		bublev1, 
		bublev2, 
		bublev3, 
		bublev4, 
		bublev5, 
		bublev6, 
		bublev7,
		heart,
		last
}
