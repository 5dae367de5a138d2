/*
 * Gives the two banner placements used by the ad interface; Bottom is the default value 0.
 */
namespace Jalnono.Tools
{
    /// <summary>
    /// 根据业务变化暂时增加的内容，出现不好的地方直接添加或减少枚举即可
    /// </summary>
    public enum BannerPos
    {
        Bottom,
        Top
    }
}
