// Stands in for the VMAX ads plugin's VMAXPlugin: the type name only, as no ad is ever shown.
public class VMAXPlugin
{
}
