// Stands in for the VMAX ads plugin's VmaxNativeAd: the type name only, as no ad is ever shown.
public class VmaxNativeAd
{
}
