using System;

namespace CylaLia.AppEngine.Base.Infrastructure.Attributes
{
    /// <summary>
    /// The column of a UDO's table (or a computed value of its bean) that a model property shows,
    /// with the kind of column it is and where it is shown.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class DataRowAttribute : Attribute
    {
        public DataRowAttribute(string name, DataColumnType columnType = DataColumnType.Default)
        {
            Name = name;
            ColumnType = columnType;
        }

        public string Name { get; }

        public DataColumnType ColumnType { get; }

        public DSVisibilityKind ColumnKind { get; set; } = DSVisibilityKind.All;
    }

    /// <summary>The kind of a model's column.</summary>
    public enum DataColumnType
    {
        Default,
        CodeField,
        NameField,
        NonEditable,
        UserField,
        EmployeeField
    }

    /// <summary>Where a column is shown: everywhere, only in a view, only in the grid or only in the form.</summary>
    public enum DSVisibilityKind
    {
        All,
        View,
        GridOnly,
        FormOnly
    }

    /// <summary>The registration code under which a model is described.</summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public class ModelDescriptionAttribute : Attribute
    {
        public ModelDescriptionAttribute(string code)
        {
            Code = code;
        }

        public string Code { get; }
    }
}
