/*
 * Names the three Unity update phases: Update, FixedUpdate and LateUpdate, with Update as 0.
 */
namespace Watermelon
{
    public enum TweenType
    {
        Update,
        FixedUpdate,
        LateUpdate
    }
}
