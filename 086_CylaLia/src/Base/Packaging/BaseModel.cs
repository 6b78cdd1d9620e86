using System.Collections.Generic;

namespace CylaLia.Base.Packaging
{
    /// <summary>
    /// A master-data UDO record held as field name → value (Code and Name as they are, the other fields without
    /// their "U_" prefix), with its child tables; WMSConnectionExtension saves and deletes it.
    /// </summary>
    public class BaseModel
    {
        public string TableName { get; set; }
        public string UdoKey { get; set; }
        public Dictionary<string, dynamic> Properties { get; } = new Dictionary<string, dynamic>();
        public List<BaseModelChild> Children { get; } = new List<BaseModelChild>();

        public string Code
        {
            get { return GetDataProperty("Code"); }
            set { SetDataProperty(value, "Code"); }
        }

        public string Name
        {
            get { return GetDataProperty("Name"); }
            set { SetDataProperty(value, "Name"); }
        }

        protected dynamic GetDataProperty(string name)
        {
            dynamic value;
            // A field not set yet reads as its property's default (0 for a number), as a stored field would.
            var type = GetType().GetProperty(name)?.PropertyType;
            return Properties.TryGetValue(name, out value) ? value : type != null && type.IsValueType ? System.Activator.CreateInstance(type) : null;
        }

        protected void SetDataProperty(dynamic value, string name)
        {
            Properties[name] = value;
        }
    }

    /// <summary>A child table of a BaseModel and its rows.</summary>
    public class BaseModelChild
    {
        public string TableName { get; set; }
        public string UdoKey { get; set; }
        public List<BaseModel> Rows { get; } = new List<BaseModel>();
    }
}
