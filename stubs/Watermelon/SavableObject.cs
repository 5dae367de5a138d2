// Stand-in for the Watermelon toolkit's save-data base class (named by src's ISavable; the game saves nothing through it).
namespace Watermelon
{
    [System.Serializable]
    public class SavableObject
    {
    }
}
