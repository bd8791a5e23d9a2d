/*
 * Seeds saved settings on the first Start where isFirstTime is unset, writing starting fuel, life,
 * money, track count and purchase flags.
 */
using UnityEngine;

public class LockInApps : MonoBehaviour {

	// Use this for initialization
		void Start () {
	// The flag is set before anything else, so every later launch skips these resets and keeps
	// earned money and unlocks.
	if (!PlayerPrefsX.GetBool ("isFirstTime", false)) {
						PlayerPrefsX.SetBool ("isFirstTime", true);
						PlayerPrefsX.SetBool ("ctss_unlock_remove_ads", false);

						PlayerPrefs.SetInt ("rating_dialog", 0);
						PlayerPrefs.SetInt ("trackcounter", 1);
						PlayerPrefs.SetString ("THIRD_TYR", "False");
						PlayerPrefs.SetString ("FOTH_TYRE", "False");
						PlayerPrefs.SetFloat ("Fuelvalue", 250);
						PlayerPrefs.SetFloat ("life", 114f);
						PlayerPrefs.SetInt ("money", 50);
				}
	
	}
}
