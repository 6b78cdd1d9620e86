/*
 * Describes a business object as a list of header property descriptions plus named child groups,
 * each holding its own property list, for XML serialization. Cloning runs top-down:
 * BusinessObject.Clone replaces Header and Childs with their own clones, PropertyInfos.Clone
 * rebuilds the list from per-item clones, and SubBusinessObject.Clone clones its Properties the
 * same way.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace CylaLia.WebAPI.Model.BO
{
    public class BusinessObject : ICloneable
    {
        public BusinessObject()
        {
            Header = new PropertyInfos();
            Childs = new SubBusinessObjects();
        }

        public PropertyInfos Header { get; set; }

        public SubBusinessObjects Childs { get; set; }

        public object Clone()
        {
            // MemberwiseClone shares the Header and Childs references, so the next lines replace
            // them; a null Header or Childs stays null in the copy.
            var res = MemberwiseClone() as BusinessObject;
            if (this.Header != null)
                res.Header = this.Header.Clone() as PropertyInfos;
            if (this.Childs != null)
                res.Childs = this.Childs.Clone() as SubBusinessObjects;
            return res;
        }
    }

    public class PropertyInfo : ICloneable
    {
        public PropertyInfo()
        {
            Name = "";
            DBField = "";
            SQL = "";
            FormatString = "";
        }

        public string Name { get; set; }

        public PropertyDataType DataType { get; set; }

        public object DefaultValue { get; set; }

        public bool Required { get; set; }

        [XmlAttribute("udf")]
        public bool IsUdf { get; set; }

        public string DBField { get; set; }

        public string SQL { get; set; }

        public string FormatString { get; set; }

        public object Clone()
        {
            // A shallow copy: the clone's DefaultValue refers to the same object as the source's.
            var res = MemberwiseClone() as PropertyInfo;
            return res;
        }
    }

    public class PropertyInfos : List<PropertyInfo>, ICloneable
    {
        public object Clone()
        {
            var res = new PropertyInfos();
            // Each item is cloned in order, so editing an item in the copy leaves the source
            // unchanged; an empty list gives an empty copy.
            res.AddRange(from p in this select p.Clone() as PropertyInfo);
            return res;
        }
    }

    public class SubBusinessObject : ICloneable
    {
        public SubBusinessObject()
        {
            Properties = new PropertyInfos();
            Name = "";
        }

        [XmlAttribute("name")]
        public string Name { get; set; }

        public PropertyInfos Properties { get; set; }

        public object Clone()
        {
            var res = MemberwiseClone() as SubBusinessObject;
            res.Properties = this.Properties.Clone() as PropertyInfos;
            return res;
        }
    }
}
