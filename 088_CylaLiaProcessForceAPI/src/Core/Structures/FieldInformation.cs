using System;
using System.Linq;
using CylaLia.Core.DI.Attributes;

namespace CylaLia.ProcessForce.API.Core.Structures
{
    /// <summary>
    /// Describes one field of a UDO table as the bean sees it: its database name, .NET type,
    /// subtype, size and default value, and whether it is a user, system or form data source field.
    /// </summary>
    public class FieldInformation
    {
        internal FieldInformation(FieldSubTypes subType)
        {
            SubType = subType;
        }

        /// <summary>
        /// Built from a table field description; the size is the edit size (or the precision of
        /// a double), and SAP's type "M" marks a memo field.
        /// </summary>
        internal FieldInformation(FieldSubTypes subType, int fieldMaxLength, object defaultValue, string sapType)
        {
            SubType = subType;
            FieldMaxLength = fieldMaxLength;
            DefaultValue = defaultValue;
            IsMemo = string.Equals(sapType?.Trim(), "M", StringComparison.OrdinalIgnoreCase);
        }

        internal FieldSubTypes SubType { get; set; }

        public int FieldMaxLength { get; set; }

        public dynamic DefaultValue { get; set; }

        public string DatabasePropertyName { get; set; }

        public string FieldDescription { get; set; }

        public string RelatedHeaderPropertyName { get; set; }

        public string FormUDSName { get; set; }

        public Type FieldType { get; set; }

        public bool IsUDF { get; set; }

        public bool IsSystem { get; set; }

        public bool IsUDS { get; set; }

        public bool IsMemo { get; set; }

        public bool HasValidValues { get; set; }

        /// <summary>
        /// The value mapping of an enum field: the EnumType attribute of its enum type, or null.
        /// </summary>
        public EnumType EnumType
        {
            get
            {
                if (FieldType == null || !FieldType.IsEnum)
                    return null;
                return FieldType.GetCustomAttributes(typeof(EnumType), false).FirstOrDefault() as EnumType;
            }
        }

        /// <summary>
        /// A text longer than the field's size is refused; memo fields have no size limit.
        /// </summary>
        public void Validate(object value)
        {
            var text = value as string;
            if (text != null && !IsMemo && FieldMaxLength > 0 && text.Length > FieldMaxLength)
                throw new ArgumentException($"Value of {DatabasePropertyName} is longer than {FieldMaxLength} characters.");
        }
    }
}
