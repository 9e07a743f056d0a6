// Stand-in for DotNetNuke (DotNetNuke.Common.Utilities): the members the modules call, written from their callers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Web;

namespace DotNetNuke.Common.Utilities
{
    /// <summary>DNN's sentinel values for "no value", and their mapping to DBNull.</summary>
    public static class Null
    {
        public const int NullInteger = -1;
        public const short NullShort = -1;
        public const byte NullByte = 255;
        public const float NullSingle = float.MinValue;
        public const double NullDouble = double.MinValue;
        public const decimal NullDecimal = decimal.MinValue;
        public const bool NullBoolean = false;
        public const string NullString = "";
        public static readonly DateTime NullDate = DateTime.MinValue;
        public static readonly Guid NullGuid = Guid.Empty;

        public static bool IsNull(object field)
        {
            if (field == null || field == DBNull.Value) return true;
            switch (field)
            {
                case int i: return i == NullInteger;
                case short s: return s == NullShort;
                case byte b: return b == NullByte;
                case float f: return f == NullSingle;
                case double d: return d == NullDouble;
                case decimal m: return m == NullDecimal;
                case DateTime t: return t == NullDate;
                case string str: return str == NullString;
                case Guid g: return g == NullGuid;
                default: return false;
            }
        }

        public static object GetNull(object field, object dbNull)
        {
            return field is bool || !IsNull(field) ? field : dbNull;
        }

        internal static object NullOf(Type type)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            if (type == typeof(int)) return NullInteger;
            if (type == typeof(short)) return NullShort;
            if (type == typeof(byte)) return NullByte;
            if (type == typeof(float)) return NullSingle;
            if (type == typeof(double)) return NullDouble;
            if (type == typeof(decimal)) return NullDecimal;
            if (type == typeof(DateTime)) return NullDate;
            if (type == typeof(bool)) return NullBoolean;
            if (type == typeof(string)) return NullString;
            if (type == typeof(Guid)) return NullGuid;
            return type.IsValueType ? Activator.CreateInstance(type) : null;
        }
    }

    /// <summary>Fills objects from a data reader: each column goes to the public settable property of the same name.</summary>
    public static class CBO
    {
        public static T FillObject<T>(IDataReader dr)
        {
            return (T)FillObject(dr, typeof(T));
        }

        public static object FillObject(IDataReader dr, Type objType)
        {
            try
            {
                return dr != null && dr.Read() ? CreateObject(dr, objType) : null;
            }
            finally
            {
                dr?.Close();
            }
        }

        public static List<T> FillCollection<T>(IDataReader dr)
        {
            var list = new List<T>();
            try
            {
                while (dr != null && dr.Read()) list.Add((T)CreateObject(dr, typeof(T)));
            }
            finally
            {
                dr?.Close();
            }
            return list;
        }

        public static ArrayList FillCollection(IDataReader dr, Type objType)
        {
            var list = new ArrayList();
            try
            {
                while (dr != null && dr.Read()) list.Add(CreateObject(dr, objType));
            }
            finally
            {
                dr?.Close();
            }
            return list;
        }

        internal static object CreateObject(IDataRecord dr, Type objType)
        {
            var target = Nullable.GetUnderlyingType(objType) ?? objType;
            if (target.IsPrimitive || target == typeof(string) || target == typeof(decimal) || target == typeof(DateTime) || target == typeof(Guid))
            {
                return ConvertValue(dr.GetValue(0), objType);
            }
            var obj = Activator.CreateInstance(objType);
            var properties = new Dictionary<string, PropertyInfo>(StringComparer.OrdinalIgnoreCase);
            foreach (var property in objType.GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (property.CanWrite && property.GetIndexParameters().Length == 0) properties[property.Name] = property;
            }
            for (var i = 0; i < dr.FieldCount; i++)
            {
                if (properties.TryGetValue(dr.GetName(i), out var property))
                {
                    property.SetValue(obj, ConvertValue(dr.GetValue(i), property.PropertyType), null);
                }
            }
            return obj;
        }

        internal static object ConvertValue(object value, Type type)
        {
            if (value == null || value == DBNull.Value) return Null.NullOf(type);
            var target = Nullable.GetUnderlyingType(type) ?? type;
            if (target.IsInstanceOfType(value)) return value;
            if (target.IsEnum) return value is string s ? Enum.Parse(target, s) : Enum.ToObject(target, Convert.ToInt64(value));
            if (target == typeof(Guid)) return new Guid(value.ToString());
            if (target == typeof(bool) && value is string b) return b == "1" || bool.Parse(b);
            return Convert.ChangeType(value, target, System.Globalization.CultureInfo.InvariantCulture);
        }
    }

    /// <summary>The host's cache: the site keeps what it caches in the ASP.NET cache.</summary>
    public static class DataCache
    {
        public static void ClearCache()
        {
            var keys = new List<string>();
            foreach (DictionaryEntry entry in HttpRuntime.Cache) keys.Add((string)entry.Key);
            keys.ForEach(key => HttpRuntime.Cache.Remove(key));
        }

        /// <summary>Drops the user that the current request keeps (all users when username is null), so it is read again.</summary>
        public static void ClearUserCache(int portalId, string username)
        {
            // portalId is ignored here, and only the user held in the current request's items is
            // dropped. DNN's own ClearUserCache removes the user's entry from its cache, keyed by
            // portal and username.
            var user = HttpContext.Current?.Items["UserInfo"] as Entities.Users.UserInfo;
            if (user != null && (username == null || user.Username == username)) HttpContext.Current.Items.Remove("UserInfo");
        }
    }

    public static class JsonExtensionsWeb
    {
        public static string ToJson(this object value)
        {
            // Json.NET does the serializing here, while DNN's ToJson uses the framework's
            // JavaScriptSerializer, so output such as dates can differ.
            return Newtonsoft.Json.JsonConvert.SerializeObject(value);
        }
    }
}
