using UnityEngine;
using System.Collections;

/// <summary>
/// Blinks the indicator's renderer on and off about twice a second until stopped. The object
/// itself stays active, since Controllsnew finds it by name at every tap.
/// </summary>
public class BlinkEffect : MonoBehaviour {

	private int blinkCount;

	public void startBlinkEffect () {
		blinkCount++;
		StartCoroutine (blink (blinkCount));
	}

	public void stopBlinkEffec () {
		blinkCount++;
		gameObject.renderer.enabled = false;
	}

	// A newer start or stop ends this one.
	IEnumerator blink (int count) {
		while (count == blinkCount) {
			gameObject.renderer.enabled = !gameObject.renderer.enabled;
			yield return new WaitForSeconds (0.25f);
		}
	}
}
