/*
 * Holds the settings of one custom field on a table (name, description, type, subtype, edit size,
 * default, mandatory flag, ID and valid values), each read and written through plain get/set pairs
 * with no checks.
 */
using CylaLia.BaseLayer.DI;
using System.Collections.Generic;

namespace CylaLia.Core2.DI.Setup.UDO.Model
{
    public class TableCustomField : ICustomField
    {
        private string TableName;
        private string Name;
        private string Description;
        private BoFieldTypes Type;

        private int EditSize;
        private string defaultValue;

        private BoFldSubTypes SubType;
        private BoYesNoEnum mandatory;
        private Dictionary<string, string> validValues;

        /// <summary>
        /// Returns the dictionary built in the constructor, so callers add valid values to it
        /// directly and cannot replace it.
        /// </summary>
        public System.Collections.Generic.Dictionary<string, string> ValidValuesMD { get => validValues; }

        public TableCustomField()
        {
            validValues = new Dictionary<string, string>();
        }

        public void SetTableName(string name) => TableName = name;

        public string GetTableName() => TableName;

        public void SetName(string name) => Name = name;

        public string GetName() => Name;

        public void SetDescription(string description) => Description = description;

        public string GetDescription() => Description;

        public void SetType(BoFieldTypes type) => Type = type;

        /// <summary>
        /// Shares its name with object.GetType, so on this class it hides that method and returns
        /// the field type, not the runtime type.
        /// </summary>
        public BoFieldTypes GetType() => Type;

        public void SetEditSize(int editSize) => EditSize = editSize;

        public int GetEditSize() => EditSize;

        public void SetSubType(BoFldSubTypes subType) => SubType = subType;

        public BoFldSubTypes GetSubType() => SubType;

        public string DefaultValue { get => defaultValue; set => defaultValue = value; }
        public BoYesNoEnum Mandatory { get => mandatory; set => mandatory = value; }
        public int FieldID { get; set; }
    }
}
