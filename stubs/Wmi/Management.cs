// Stand-in for System.Management (WMI) off Windows: Mono's System.Management throws on every
// query, so this small assembly answers SmartForm's and IOGraph's queries from the XML file named
// by the environment variable WMI_DATA, read anew on every Get(). Each element named after a WMI
// class is one instance, its attributes are the properties ("True"/"False" a bool, "{1,2,3}" a
// byte[], anything else a string) and its child elements are what GetRelated returns.
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace System.Management
{
    public class ManagementScope
    {
        public ManagementScope(string path) { }
    }

    public class ObjectQuery
    {
        public ObjectQuery(string query) { QueryString = query; }
        public string QueryString { get; }
    }

    public class ManagementObjectSearcher
    {
        public ManagementObjectSearcher(string query) { Query = new ObjectQuery(query); }
        public ManagementScope Scope { get; set; }
        public ObjectQuery Query { get; set; }

        public ManagementObjectCollection Get()
        {
            Match m = Regex.Match(Query.QueryString, @"\bfrom\s+(\w+)(?:\s+where\s+(\w+)\s*=\s*'([^']*)')?", RegexOptions.IgnoreCase);
            XDocument data = XDocument.Load(Environment.GetEnvironmentVariable("WMI_DATA"));
            IEnumerable<XElement> found = data.Descendants(m.Groups[1].Value);
            if (m.Groups[2].Success)
                found = found.Where(e => (string)e.Attribute(m.Groups[2].Value) == m.Groups[3].Value);
            return new ManagementObjectCollection(found);
        }
    }

    public class ManagementObjectCollection : List<ManagementObject>
    {
        internal ManagementObjectCollection(IEnumerable<XElement> elements) : base(elements.Select(e => new ManagementObject(e))) { }
    }

    public class ManagementObject
    {
        private readonly XElement element;

        internal ManagementObject(XElement element) { this.element = element; }

        public object this[string name]
        {
            get
            {
                string text = (string)element.Attribute(name);
                if (text == "True" || text == "False")
                    return text == "True";
                if (text != null && text.StartsWith("{") && text.EndsWith("}"))
                    return text.Trim('{', '}').Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(byte.Parse).ToArray();
                return text;
            }
        }

        public PropertyDataCollection Properties { get { return new PropertyDataCollection(this); } }

        public ManagementObjectCollection GetRelated(string relatedClass)
        {
            return new ManagementObjectCollection(element.Elements(relatedClass));
        }
    }

    public class PropertyDataCollection
    {
        private readonly ManagementObject owner;

        internal PropertyDataCollection(ManagementObject owner) { this.owner = owner; }

        public PropertyData this[string name] { get { return new PropertyData(owner[name]); } }
    }

    public class PropertyData
    {
        internal PropertyData(object value) { Value = value; }
        public object Value { get; }
    }
}
