// Stands in for the ad service's plugin: prints the banner request and shows no ad.
public static class AdBannerObserver {
	public static void Initialize(string publisherId, string testDevice, float refreshRate) =>
		System.Console.WriteLine("ad banner requested: publisher " + publisherId + ", test device " + testDevice + ", refresh every " + refreshRate + " s");
}
