/*
 * Gives three severity levels for an info box; Normal is the default value 0.
 */
namespace Watermelon
{
    public enum InfoBoxType
    {
        Normal,
        Warning,
        Error
    }
}
