/*
 * Returns a map of property names to values, computed by the implementer each time it is asked.
 */
using System.Collections.Generic;


namespace ThinkingAnalytics
{
    public interface IDynamicSuperProperties
    {
        Dictionary<string, object> GetDynamicSuperProperties();
    }
}
