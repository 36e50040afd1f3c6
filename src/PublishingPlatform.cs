/// <summary>
/// Publishing settings of a build: the bundle id that prefixes product ids, the kind of build and its platform family.
/// </summary>
public class PublishingPlatform
{
	public enum PlatformType { Free, Paid, Premium, Underground }
	public enum PlatformFamily { Windows10, AppleMacOSX }

	public string bundleID;
	public PlatformType platformType;
	public PlatformFamily platformFamily;
}
