using System;

namespace CylaLia.ProcessForce.API.Documents.QualityControl.TestProtocol
{
    // Descriptions of the test protocol's item property bean for the form and table generators.

    /// <summary>
    /// A bean class that gets no entries in the generated resources.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    internal sealed class ExcludeFromResourcesGeneration : Attribute
    {
    }

    /// <summary>
    /// A bean class that is a child table, not the header of its UDO.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    internal sealed class NotUDOHeaderClass : Attribute
    {
    }

    /// <summary>
    /// Validation of the bean's rows stops at the first failure.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    internal sealed class StopValidationOnFail : Attribute
    {
    }

    /// <summary>
    /// Whether the bean's form takes part in the page flow.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    internal sealed class PageFlowEnable : Attribute
    {
        public PageFlowEnable(bool enabled)
        {
            Enabled = enabled;
        }

        public bool Enabled { get; }
    }

    /// <summary>
    /// The control managers of the bean's form: a file that holds them, or their XML.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    internal sealed class ControlManagers : Attribute
    {
        public ControlManagers(string fileName, string xml)
        {
            FileName = fileName;
            Xml = xml;
        }

        public string FileName { get; }
        public string Xml { get; }
    }

    /// <summary>
    /// The UDO whose child the bean is.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    internal sealed class MasterUDO : Attribute
    {
        public MasterUDO(Type masterType)
        {
            MasterType = masterType;
        }

        public Type MasterType { get; }
    }

    /// <summary>
    /// A field of the bean's table that holds a double.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    internal sealed class UdtDoubleField : Attribute
    {
        public UdtDoubleField(string fieldName)
        {
            FieldName = fieldName;
        }

        public string FieldName { get; }
    }

    /// <summary>
    /// What a bean property holds and its database type.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    internal sealed class BeanAttribute : Attribute
    {
        public enum EDescription
        {
            EnumeratorType
        }

        public enum EDataType
        {
            dt_SHORT_TEXT
        }

        public BeanAttribute(EDescription description, EDataType dataType, bool mandatory)
        {
            Description = description;
            DataType = dataType;
            Mandatory = mandatory;
        }

        public EDescription Description { get; }
        public EDataType DataType { get; }
        public bool Mandatory { get; }
    }
}

namespace CylaLia.ProcessForce.API.Core
{
    /// <summary>
    /// The settings of the UDO a bean's table belongs to, in the order the bean gives them.
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.Class)]
    internal sealed class UdoObject : System.Attribute
    {
        public UdoObject(params object[] settings)
        {
            Settings = settings;
        }

        public object[] Settings { get; }
    }
}
