/*
 * Maps an XML description of user-defined objects and tables onto plain classes for XmlSerializer.
 * A Database holds Versions; each Version holds UserDefinedObjects and Tables. Tables nest
 * Columns, Keys and per-column ValidValues, while objects nest child objects and find and form
 * columns. Every list sits inside a wrapper element, for example Versions containing Version
 * items. Most attributes stay as raw strings, so apart from two numeric fields, reading them is
 * left to whatever consumes the objects.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace UDOFromXml
{
    /// <summary>
    /// With no XmlRoot attribute, the serializer expects the root element to be named after the
    /// class, so a document rooted at Database maps here.
    /// </summary>
    public class Database
    {
        [XmlAttribute("Code")]
        public string Code { get; set; }
        [XmlArray(ElementName = "Versions")]
        [XmlArrayItem(ElementName = "Version")]
        public List<Version> Versions { get; set; }
    }
    public class Version
    {
        [XmlAttribute("Number")]
        public Double Number { get; set; }
        [XmlArray(ElementName = "UserDefinedObjects")]
        [XmlArrayItem(ElementName = "UserDefinedObject")]
        public List<UserDefinedObject> UserDefinedObject { get; set; }
        [XmlArray(ElementName = "Tables")]
        [XmlArrayItem(ElementName = "Table")]
        public List<Table> Table { get; set; }
    }
    /// <summary>
    /// Flags such as CreateMenu, CreateForm and MenuPosition are kept as text, so values like "Y"
    /// or "1" are never checked or converted here.
    /// </summary>
    public class UserDefinedObject
    {
        [XmlAttribute("Code")]
        public string Code { get; set; }
        [XmlAttribute("Description")]
        public string Description { get; set; }
        [XmlAttribute("Name")]
        public string Name { get; set; }

        [XmlAttribute("Table")]
        public string Table { get; set; }
        [XmlAttribute("LogTable")]
        public string LogTable { get; set; }
        [XmlAttribute("DataType")]
        public string DataType { get; set; }
        [XmlAttribute("UseUniqueForm")]
        public string UseUniqueString { get; set; }
        [XmlAttribute("CreateMenu")]
        public string CreateMenu { get; set; }
        [XmlAttribute("MenuId")]
        public string MenuId { get; set; }
        [XmlAttribute("MenuParentId")]
        public string MenuParentId { get; set; }
        [XmlAttribute("MenuCaption")]
        public string MenuCaption { get; set; }
        [XmlAttribute("MenuPosition")]
        public string MenuPosition { get; set; }
        [XmlAttribute("CreateForm")]
        public string CreateForm { get; set; }
        [XmlAttribute("CreateHeaderStyleForm")]
        public string CreateHeaderStyleForm { get; set; }
        [XmlAttribute("FormDefinitionPath")]
        public string FormDefinitionPath { get; set; }
        /// <summary>
        /// Unlike its neighbours, this attribute is typed int, so CanDelete="Y" makes the whole
        /// document fail to deserialize. When the attribute is absent, the value stays 0.
        /// </summary>
        [XmlAttribute("CanDelete")]
        public int CanDelete { get; set; }
        [XmlArray(ElementName = "ChildObjects")]
        [XmlArrayItem(ElementName = "ChildObject")]
        public List<ChildObject> ChildObject { get; set; }
        [XmlArray(ElementName = "FindColumns")]
        [XmlArrayItem(ElementName = "FindColumn")]
        public List<FindColumn> FindColumn { get; set; }
        [XmlArray(ElementName = "FormColumns")]
        [XmlArrayItem(ElementName = "FormColumn")]
        public List<FormColumn> FormColumn { get; set; }
    }

    /// <summary>
    /// Columns and Keys of one table are separate lists, and key columns refer to columns only by
    /// Name text.
    /// </summary>
    public class Table
    {
        [XmlAttribute("Name")]
        public string Name { get; set; }
        [XmlAttribute("Description")]
        public string Description { get; set; }
        [XmlAttribute("DataType")]
        public string DataType { get; set; }

        [XmlArray(ElementName = "Columns")]
        [XmlArrayItem(ElementName = "Column")]
        public List<Column> Column { get; set; }
        [XmlArray(ElementName = "Keys")]
        [XmlArrayItem(ElementName = "Key")]
        public List<Key> Key { get; set; }
    }

    public class ValidValue
    {
        [XmlAttribute("Code")]
        public string Code { get; set; }
        [XmlAttribute("Description")]
        public string Description { get; set; }
    }

    public class Key
    {
        [XmlAttribute("Name")]
        public string Name { get; set; }
        [XmlAttribute("IsUnique")]
        public string IsUnique { get; set; }
        /// <summary>
        /// These use the same Columns/Column element names as a table's column list but map to
        /// KeyColumn. Only the Name attribute is read, and any other attribute on a key column is
        /// ignored.
        /// </summary>
        [XmlArray(ElementName = "Columns")]
        [XmlArrayItem(ElementName = "Column")]
        public List<KeyColumn> KeyColumn { get; set; }
    }
    public class KeyColumn
    {
        [XmlAttribute("Name")]
        public string Name { get; set; }
    }

    public class ChildObject
    {
        [XmlAttribute("Code")]
        public string Code { get; set; }
        [XmlAttribute("Table")]
        public string Table { get; set; }
        [XmlAttribute("LogTable")]
        public string LogTable { get; set; }
    }
    public class FindColumn
    {
        [XmlAttribute("Name")]
        public string Name { get; set; }
        [XmlAttribute("Description")]
        public string Description { get; set; }
    }
    public class FormColumn
    {
        [XmlAttribute("Name")]
        public string Name { get; set; }
        [XmlAttribute("Description")]
        public string Description { get; set; }
    }
    public class Column
    {
        [XmlAttribute("Name")]
        public string Name { get; set; }
        [XmlAttribute("Description")]
        public string Description { get; set; }
        [XmlAttribute("Type")]
        public string Type { get; set; }
        [XmlAttribute("SubType")]
        public string SubType { get; set; }
        /// <summary>
        /// Length is kept as a string, so Length="10" stays "10", and a non-numeric value passes
        /// through without error.
        /// </summary>
        [XmlAttribute("Length")]
        public string Length { get; set; }
        [XmlAttribute("IsMandatory")]
        public string IsMandatory { get; set; }
        [XmlAttribute("DefaultValue")]
        public string DefaultValue { get; set; }
        /// <summary>
        /// Each column carries its own ValidValues wrapper, so allowed code and description pairs
        /// are scoped to a single column.
        /// </summary>
        [XmlArray(ElementName = "ValidValues")]
        [XmlArrayItem(ElementName = "ValidValue")]
        public List<ValidValue> ValidValue { get; set; }
    }
}
