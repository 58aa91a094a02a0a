/*
 * Passes the inspector-set publisher ID, test device and refresh rate to
 * AdBannerObserver.Initialize once at start.
 */
using UnityEngine;

[System.Serializable]
public class AdmobBanner : MonoBehaviour {
	public string publisherId = "YOUR_PUBLISHER_ID";
	public float refreshRate = 60f;
	public string testDevice = "test_device_code_here";



	void Start () {
		AdBannerObserver.Initialize(publisherId, testDevice, refreshRate);
	}
}
