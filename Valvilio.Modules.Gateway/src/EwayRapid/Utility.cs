using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace Valvilio.Modules.Gateway.EwayRapid {

	public class Utility {

		/// <summary>
		/// Generic method to serialize an object to JSON request format
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public static string SerializeObjectToJSON( object obj ) {
			JsonSerializerSettings settings = new JsonSerializerSettings();
			settings.Formatting = Newtonsoft.Json.Formatting.Indented;
			// Enums are written by name rather than number, and members that are null are left out
			// of the JSON.
			settings.Converters.Add( new StringEnumConverter() );
			settings.NullValueHandling = NullValueHandling.Ignore;
			return JsonConvert.SerializeObject(obj, settings);
		}

		public static string TrimWithUnicodeWhitespace(string value) {
			return value.Trim().Trim(new[] {'\u200B', '\uFEFF'});
		}

		/// <summary>
		/// Generic method to serialize an object to XML request format
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public static string SerializeObjectToXML( object obj ) {

				XmlSerializer serializer = new XmlSerializer( obj.GetType() );												
				StringBuilder sb = new StringBuilder();
				
				//Setting used to invoke omitting the xml declaration "<xml version="1.0" encoding="utf-16" ?>"
				XmlWriterSettings settings = new 	XmlWriterSettings();
				settings.Indent = true;
				settings.OmitXmlDeclaration = true;
				using (XmlWriter writer = XmlWriter.Create(sb, settings)) {
					serializer.Serialize(writer, obj);
					return TrimWithUnicodeWhitespace(sb.ToString());					
				}
		}

		/// <summary>
		/// XmlSerializer throws InvalidOperationException when content does not match the XML shape
		/// of T.
		/// </summary>
		public static T DeserializeXMLResponse< T >( string content ) {
			XmlSerializer serializer = new XmlSerializer(typeof(T));
			using (var reader = new StringReader(content)) {
				return (T) serializer.Deserialize(reader);
			}
		}


		/// <summary>
		/// Uses default Json.NET settings, so the indented, null-skipping settings above apply only
		/// to writing.
		/// </summary>
		public static T DeserializeJSONResonse<T>(string json) {
			return JsonConvert.DeserializeObject<T>(json);

		}
	}
}
