/// <summary>
/// this enum is used to specify the mode of the Messenger
/// </summary>
public enum MessengerMode
{
    /// <summary>
    /// DONT_REQUIRE_LISTENER is 0, so it is the mode of any unset field.
    /// </summary>
    DONT_REQUIRE_LISTENER,
    REQUIRE_LISTENER
};
