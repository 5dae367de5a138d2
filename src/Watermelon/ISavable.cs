/*
 * Round-trips state through a SavableObject: SaveObject produces one and LoadObject restores from
 * it.
 */
namespace Watermelon
{
    public interface ISavable
    {
        SavableObject SaveObject();
        void LoadObject(SavableObject savableObject);
    }
}
