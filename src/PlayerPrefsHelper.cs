/*
 * Counts events in PlayerPrefs by adding one to a stored integer.
 */
using UnityEngine;

public static class PlayerPrefsHelper {

	public static void IncInt(string key) {
		// A missing key reads as 0, so the first call stores 1.
		PlayerPrefs.SetInt (key, PlayerPrefs.GetInt (key) + 1);
	}
}
