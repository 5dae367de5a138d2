/*
 * Names hour, minute and second units; Hour is the default value 0.
 */
namespace Jalnono
{
    public enum TimeType
    {
        Hour,
        Minute,
        Second
    }
}
