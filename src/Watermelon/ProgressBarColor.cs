namespace Watermelon
{
    /// <summary>
    /// Nine named progress bar colors, numbered from Red (0) through White (8).
    /// </summary>
    public enum ProgressBarColor
    {
        Red,
        Pink,
        Orange,
        Yellow,
        Green,
        Blue,
        Indigo,
        Violet,
        White
    }
}
