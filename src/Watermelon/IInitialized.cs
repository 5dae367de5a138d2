/*
 * Has a single parameterless Init method for objects that need setting up.
 */
using UnityEngine;

namespace Watermelon
{
    public interface IInitialized
    {
        void Init();
    }
}
