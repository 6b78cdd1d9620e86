/*
 * XmlSerializer model of a user-fields definition document. The root element, named after the
 * class, holds one Version element with a Number attribute. Its UserFields element wraps Table
 * elements, each naming a table and listing UserField elements. Every UserField attribute,
 * including type, length and the mandatory flag, is kept as a raw string. A UserField may carry a
 * ValidValues list of Code/Description pairs.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace UDOFromXml.NewUserFields
{
    public class newUserFields { 
        
        [System.Xml.Serialization.XmlElementAttribute("Version")]
        public Version Version { get; set; }
    }

    public class Version
    {

        [XmlAttributeAttribute("Number")]
        public string Number { get;set;}

        /// <summary>
        /// The list property named Table maps to a &lt;UserFields&gt; wrapper containing
        /// &lt;Table&gt; items.
        /// </summary>
        [XmlArrayAttribute(ElementName ="UserFields")]
        [XmlArrayItemAttribute(ElementName = "Table")]
        public List<Table> Table { get; set; }
    }

    public class Table
    {
        [XmlAttributeAttribute("Name")]
        public string Name { get; set; }

        /// <summary>
        /// With XmlElement on a list, the UserField elements sit directly inside Table, with no
        /// wrapper element.
        /// </summary>
        [XmlElementAttribute("UserField")]
        public List<UserField> UserField { get; set; } 

     }

    public class UserField
    {
        [XmlAttributeAttribute("Name")]
        public string Name { get; set; }

        [XmlAttributeAttribute("Description")]
        public string Description { get; set; }

        [XmlAttributeAttribute("Type")]
        public string Type { get; set; }

        [XmlAttributeAttribute("Subtype")]
        public string Subtype { get; set; }

        /// <summary>
        /// The length is read as text, so a non-numeric value still deserializes.
        /// </summary>
        [XmlAttributeAttribute("Length")]
        public string Length { get; set; }

        [XmlAttributeAttribute("DefaultValue")]
        public string DefaultValue { get; set; }

        [XmlAttributeAttribute("IsMandatory")]
        public string IsMandatory { get; set; }


        [XmlArrayAttribute(ElementName = "ValidValues")]
        [XmlArrayItemAttribute(ElementName = "ValidValue")]
        public List<ValidValue> ValidValue { get; set; } 
     }

    public class ValidValue
    {
        [XmlAttributeAttribute("Code")]
        public string Code { get; set; }

        [XmlAttributeAttribute("Description")]
        public string Description { get; set; }
    }
}
