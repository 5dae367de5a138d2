/*
 * Lets Json.NET deserialize into properties with non-public setters by marking them writable when
 * any setter exists.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using System.Reflection;

public class JsonPrivateResolver : DefaultContractResolver
{
    protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
    {
        JsonProperty prop = base.CreateProperty(member, memberSerialization);
        if (!prop.Writable)
        {
            // GetSetMethod(true) also returns private setters.
            prop.Writable = (member as PropertyInfo)?.GetSetMethod(true) != null;
        }

        return prop;
    }
}
