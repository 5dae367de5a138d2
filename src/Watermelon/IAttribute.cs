/*
 * Exposes, as a System.Type, the attribute type that an implementer targets.
 */
using System;

namespace Watermelon
{
    public interface IAttribute
    {
        Type TargetAttributeType { get; }
    }
}
