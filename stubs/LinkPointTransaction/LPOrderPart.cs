// Stand-in for the LinkPoint API (LinkPointTransaction): the order parts that build the XML order the gateway takes.
using System.Collections.Generic;
using System.Security;
using System.Text;

namespace LinkPointTransaction
{
    public static class LPOrderFactory
    {
        public static LPOrderPart createOrderPart()
        {
            return new LPOrderPart(null);
        }

        public static LPOrderPart createOrderPart(string name)
        {
            return new LPOrderPart(name);
        }
    }

    /// <summary>
    /// A named element holding values and sub-parts. addPart keeps a copy, so a part may be cleared and
    /// filled again for the next section.
    /// </summary>
    public class LPOrderPart
    {
        private readonly string _name;
        private readonly List<KeyValuePair<string, string>> _values = new List<KeyValuePair<string, string>>();
        private readonly List<KeyValuePair<string, LPOrderPart>> _parts = new List<KeyValuePair<string, LPOrderPart>>();

        internal LPOrderPart(string name)
        {
            _name = name;
        }

        public void put(string name, string value)
        {
            _values.RemoveAll(v => v.Key == name);
            _values.Add(new KeyValuePair<string, string>(name, value));
        }

        public void addPart(string name, LPOrderPart part)
        {
            var copy = new LPOrderPart(name);
            copy._values.AddRange(part._values);
            copy._parts.AddRange(part._parts);
            _parts.RemoveAll(p => p.Key == name);
            _parts.Add(new KeyValuePair<string, LPOrderPart>(name, copy));
        }

        public void clear()
        {
            _values.Clear();
            _parts.Clear();
        }

        public string toXML()
        {
            var xml = new StringBuilder();
            Write(xml, _name);
            return xml.ToString();
        }

        private void Write(StringBuilder xml, string name)
        {
            if (name != null)
            {
                xml.Append('<').Append(name).Append('>');
            }
            foreach (var value in _values)
            {
                xml.Append('<').Append(value.Key).Append('>').Append(SecurityElement.Escape(value.Value ?? string.Empty)).Append("</").Append(value.Key).Append('>');
            }
            foreach (var part in _parts)
            {
                part.Value.Write(xml, part.Key);
            }
            if (name != null)
            {
                xml.Append("</").Append(name).Append('>');
            }
        }
    }
}
