using UnityEngine;

/// <summary>
/// The car's own script. When the level ends it turns itself off, so the player has no more
/// control of the car.
/// </summary>
[System.Serializable]
public class Car : MonoBehaviour {

	// Called by game when the countdown reaches zero.
	public void OutOfTime() {
		enabled = false;
	}

	// Called by game every frame while the car (and trailer) is parked.
	public void Clear() {
		enabled = false;
	}
}
