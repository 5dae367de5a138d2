/*
 * Selects an ad backend; Disable is the default value 0.
 */
namespace Watermelon
{
    public enum AdvertisingModules
    {
        Disable,
        Dummy,
        AdMob,
        UnityAds,
    }
}
