// A plain stand-in for the ad plugin's MonoBehaviour: there is no ad network here, so Load and
// Hide only show and hide a placeholder banner, writing one line each.
using System;
using UnityEngine;

public class AdMobPlugin : MonoBehaviour {
	public void Load() {
		Console.WriteLine("AdMobPlugin.Load: placeholder banner shown");
	}

	public void Hide() {
		Console.WriteLine("AdMobPlugin.Hide: banner hidden");
	}
}
