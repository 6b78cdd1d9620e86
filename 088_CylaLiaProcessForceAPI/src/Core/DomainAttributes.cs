using System;

namespace CylaLia.ProcessForce.API.Core.Annotations
{
    // Descriptions of bean properties and classes: the database field behind a property, how the
    // form shows it, and the name under which it is known.

    /// <summary>
    /// The database field behind a property of a bean over a form data source: its SAP form
    /// field type, name, position in the table and size.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    internal sealed class PropertyAttributesAttribute : Attribute
    {
        public PropertyAttributesAttribute(SAPbouiCOM.BoFieldsType fieldType, string fieldName, int position, int size)
        {
            FieldType = fieldType;
            FieldName = fieldName;
            Position = position;
            Size = size;
        }

        public SAPbouiCOM.BoFieldsType FieldType { get; }
        public string FieldName { get; }
        public int Position { get; }
        public int Size { get; }
    }

    /// <summary>
    /// The line field of a ProcessForce object that a child property stands for.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    internal sealed class LinePropertyAttribute : Attribute
    {
        public LinePropertyAttribute(ObjectTypes objectType, string fieldName)
        {
            ObjectType = objectType;
            FieldName = fieldName;
        }

        public ObjectTypes ObjectType { get; }
        public string FieldName { get; }
    }

    /// <summary>
    /// The table field behind a property, with its size (0: the field's own size).
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    internal sealed class DBFieldAttribute : Attribute
    {
        public DBFieldAttribute(string fieldName, int size = 0)
        {
            FieldName = fieldName;
            Size = size;
        }

        public string FieldName { get; }
        public int Size { get; }
    }

    /// <summary>
    /// A user-defined field with its SAP type, size and subtype.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    internal sealed class UDFAttribute : Attribute
    {
        public UDFAttribute(SAPbobsCOM.BoFieldTypes fieldType, int size = 0, SAPbobsCOM.BoFldSubTypes subType = SAPbobsCOM.BoFldSubTypes.st_None)
        {
            FieldType = fieldType;
            Size = size;
            SubType = subType;
        }

        public SAPbobsCOM.BoFieldTypes FieldType { get; }
        public int Size { get; }
        public SAPbobsCOM.BoFldSubTypes SubType { get; }
    }

    /// <summary>
    /// The name under which a header property is known to the formulas of the child rows.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    internal sealed class ExtendAliasAttribute : Attribute
    {
        public ExtendAliasAttribute(string alias)
        {
            Alias = alias;
        }

        public string Alias { get; }
    }

    /// <summary>
    /// A property that is not stored in the database.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    internal sealed class IgnoreAttribute : Attribute
    {
    }

    /// <summary>
    /// The place of a property on the form: tab order, caption, column and row, and the valid
    /// values (an enum type) of a combo box.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    internal sealed class FormColumnAttribute : Attribute
    {
        public FormColumnAttribute(int position, string caption, int column, int row = 0, Type validValues = null)
        {
            Position = position;
            Caption = caption;
            Column = column;
            Row = row;
            ValidValues = validValues;
        }

        public int Position { get; }
        public string Caption { get; }
        public int Column { get; }
        public int Row { get; }
        public Type ValidValues { get; }
    }

    /// <summary>
    /// A table field of a query bean: name, description and type, its size and whether it is
    /// only read.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    internal sealed class FieldAttribute : Attribute
    {
        public FieldAttribute(string fieldName, string description, Type fieldType)
        {
            FieldName = fieldName;
            Description = description;
            FieldType = fieldType;
        }

        public string FieldName { get; }
        public string Description { get; }
        public Type FieldType { get; }
        public int Size { get; set; }
        public bool QueryOnly { get; set; }
    }

    /// <summary>
    /// The key field of a query bean.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    internal sealed class KeyAttribute : Attribute
    {
    }

    /// <summary>
    /// A value that is shown but not stored (it is read from other tables).
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    internal sealed class DispalyedValueAttribute : Attribute
    {
    }

    /// <summary>
    /// Labels of a form control in English, Polish and German.
    /// </summary>
    internal abstract class LocalizedLabelAttribute : Attribute
    {
        public string LabelAfterText_EN { get; set; }
        public string LabelAfterText_PL { get; set; }
        public string LabelAfterText_DE { get; set; }
    }

    /// <summary>
    /// An edit box with its labels and size.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    internal sealed class EditBoxSettingsAttribute : LocalizedLabelAttribute
    {
        public int Size { get; set; }
    }

    /// <summary>
    /// A numeric edit box with its labels and size.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    internal sealed class NumericBoxSettingsAttribute : LocalizedLabelAttribute
    {
        public int Size { get; set; }
    }

    /// <summary>
    /// A read-only edit box with its labels and size.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    internal sealed class ReadOnlyEditBoxAttribute : LocalizedLabelAttribute
    {
        public int Size { get; set; }
    }

    /// <summary>
    /// A combo box with its labels; its values come from ValidValuesLocalizableAttribute.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    internal sealed class ComboBoxLocalizableAttribute : LocalizedLabelAttribute
    {
    }

    /// <summary>
    /// One valid value of a combo box with its descriptions.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
    internal sealed class ValidValuesLocalizableAttribute : Attribute
    {
        public string Value { get; set; }
        public string Description_EN { get; set; }
        public string Description_PL { get; set; }
        public string Description_DE { get; set; }
    }

    /// <summary>
    /// The choose-from-list of a field: query, list id, the alias it searches and whether it
    /// shows the description.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    internal sealed class SearchFilterAttribute : Attribute
    {
        public string QueryID { get; set; }
        public string CFL_ID { get; set; }
        public string AliasID { get; set; }
        public bool UseDescription { get; set; } = true;
    }

    /// <summary>
    /// A check made on save: the value must match Regex, else the message is shown.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    internal sealed class OnSaveValidationAttribute : Attribute
    {
        public string UserDefineMessage_EN { get; set; }
        public string UserDefineMessage_PL { get; set; }
        public string UserDefineMessage_DE { get; set; }
        public string Regex { get; set; }
    }

    /// <summary>
    /// A field whose change is handled at once (raises ValueChanged while typing).
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    internal sealed class UpdateOnChangeAttribute : Attribute
    {
    }

    /// <summary>
    /// A Yes/No field that defaults to No.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    internal sealed class UserDefinedFalseAttribute : Attribute
    {
    }

    /// <summary>
    /// A field with a query help (formatted search).
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    internal sealed class QueryHelpAttribute : Attribute
    {
    }

    /// <summary>
    /// The UDO code and table of a child bean.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    internal sealed class UdoChildBeanAttribute : Attribute
    {
        public UdoChildBeanAttribute(string udoCode, string tableName)
        {
            UdoCode = udoCode;
            TableName = tableName;
        }

        public string UdoCode { get; }
        public string TableName { get; }
    }

    /// <summary>
    /// The form data sources of the header and of the table of a bean.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    internal sealed class HeaderAndTableDataSourceAttribute : Attribute
    {
        public HeaderAndTableDataSourceAttribute(string headerDataSource, string tableDataSource)
        {
            HeaderDataSource = headerDataSource;
            TableDataSource = tableDataSource;
        }

        public string HeaderDataSource { get; }
        public string TableDataSource { get; }
    }

    /// <summary>
    /// The name of one row of a bean in English, Polish and German.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    internal sealed class HeaderAndTableLocalisationsAttribute : Attribute
    {
        public string Singular_EN { get; set; }
        public string Singular_PL { get; set; }
        public string Singular_DE { get; set; }
    }

    /// <summary>
    /// The column that numbers the rows for object-level security.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    internal sealed class ObjectLevelSecurityAttribute : Attribute
    {
        public string RowNumberingColumn { get; set; }
    }

    /// <summary>
    /// A property of a view over the table: its field, type, size and whether it is read-only and
    /// part of the key.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    internal sealed class UDVPropertyAttribute : Attribute
    {
        public UDVPropertyAttribute(string fieldName, SAPbouiCOM.BoDataType dataType, int size, bool editable, bool isKey)
        {
            FieldName = fieldName;
            DataType = dataType;
            Size = size;
            Editable = editable;
            IsKey = isKey;
        }

        public string FieldName { get; }
        public SAPbouiCOM.BoDataType DataType { get; }
        public int Size { get; }
        public bool Editable { get; }
        public bool IsKey { get; }
    }

    /// <summary>
    /// The first version of the database in which a member exists.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Method)]
    internal sealed class VersionInfoAttribute : Attribute
    {
        public string From { get; set; }
    }

    /// <summary>
    /// A field of a bean: its database name, default value and size.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    internal sealed class FieldInfoAttribute : Attribute
    {
        public FieldInfoAttribute(string InternalFieldName, string DefaultValue, int Size)
        {
            this.InternalFieldName = InternalFieldName;
            this.DefaultValue = DefaultValue;
            this.Size = Size;
        }

        public string InternalFieldName { get; }
        public string DefaultValue { get; }
        public int Size { get; }
    }
}

namespace CylaLia.ProcessForce.API.Core
{
    /// <summary>
    /// A property of a form-backed bean: its field, the form data source that holds it, its type
    /// and whether it is stored.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    internal sealed class UdfAttribute : Attribute
    {
        public UdfAttribute(string fieldName, string dataSource, Type fieldType, bool stored = true)
        {
            FieldName = fieldName;
            DataSource = dataSource;
            FieldType = fieldType;
            Stored = stored;
        }

        public string FieldName { get; }
        public string DataSource { get; }
        public Type FieldType { get; }
        public bool Stored { get; }
    }
}
