/// <summary>
/// Contract for parsing a native ad's raw response string, given the plugin and the ad.
/// </summary>
public interface IResponseParser
{
    void OnResponseParse(VMAXPlugin adref, VmaxNativeAd nativeAd, string response);
}
