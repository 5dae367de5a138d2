namespace Watermelon
{
    public enum BannerPosition
    {
        /// <summary>
        /// These are the same members as Jalnono.Tools.BannerPos, but in a distinct type, so
        /// convert between them explicitly.
        /// </summary>
        Bottom,
        Top
    }
}
