/*
 * Deep-copies an object by writing it to JSON with the attribute-ignoring resolver and reading a
 * new T back, so only members that JSON can both write and read survive; a null source returns
 * default(T) without serializing.
 */
namespace SelsaVan.Service.License.Components
{
    using Newtonsoft.Json;

    internal static class ObjectExtension
    {
        public static T DeepClone<T>(this T source)
        {
            if (source == null)
            {
                return default(T);
            }
            else
            {
                var serializerSettings = new JsonSerializerSettings()
                {
                    ObjectCreationHandling = ObjectCreationHandling.Replace,
                    ContractResolver = new IgnoreJsonAttributesResolver()
                };

                var json = JsonConvert.SerializeObject(source, serializerSettings);
                return JsonConvert.DeserializeObject<T>(json);
            }
        }
    }
}
