/*
 * Holds a single product key, NoAds, which is also the default value 0.
 */
namespace Watermelon
{
    public enum ProductKeyType
    {
 	    NoAds
    }
}
