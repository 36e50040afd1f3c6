/// <summary>
/// ADC video zone type.
/// </summary>
public enum ADCVideoZoneType
{
    /// <summary>
    /// The none.
    /// </summary>
    None,
    /// <summary>
    /// The interstitial.
    /// </summary>
    Interstitial,
    /// <summary>
    /// The V4 VC.
    /// </summary>
    V4VC
}
