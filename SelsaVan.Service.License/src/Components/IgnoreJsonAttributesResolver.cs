/*
 * Makes Json.NET include every property the default resolver finds, under its plain member name
 * and with no converter. As a result, JsonIgnore, JsonConverter and renaming attributes on a type
 * have no effect on output, which lets the JSON deep clone carry every public member.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using System.Collections.Generic;

namespace SelsaVan.Service.License.Components
{
    public class IgnoreJsonAttributesResolver : DefaultContractResolver
    {
        protected override IList<JsonProperty> CreateProperties(System.Type type, MemberSerialization memberSerialization)
        {
            IList<JsonProperty> props = base.CreateProperties(type, memberSerialization);

            foreach (var prop in props)
            {
                // Ignore property settings from JsonIgnore attributes
                prop.Ignored = false;

                // Ignore property settings from JsonConverter attributes
                prop.Converter = null;

                // Map property name to original member name
                prop.PropertyName = prop.UnderlyingName;
            }

            return props;
        }
    }
}
