/// <summary>
/// Holds the publishing settings of this build: the free build.
/// </summary>
public static class PublishSettingsController
{
	public static PublishingPlatform publishingPlatform = new PublishingPlatform {
		bundleID = "com.example.flightgame",
		platformType = PublishingPlatform.PlatformType.Free,
		platformFamily = PublishingPlatform.PlatformFamily.Windows10
	};
}
