/*
 * Holds the settings for one user field on an SAP Business One table: table name, field name,
 * description, type, subtype, edit size, default value, valid values and a numeric ID. Each value
 * is stored and returned exactly as given, with no checks, so any order of setter calls gives the
 * same result.
 */
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;
using System;
using System.Collections.Generic;

namespace CylaLia.Core.DI.Setup.UDO.Model
{
    /// <summary>
    /// PostSharp's Log aspect adds logging around the members of this class.
    /// </summary>
    [Log]
    public class TableCustomField : ICustomField
    {
        private string TableName;
        private string Name;
        private string Description;
        private SAPbobsCOM.BoFieldTypes Type;
        private int EditSize;
        private string defaultValue;
        private SAPbobsCOM.BoFldSubTypes SubType;
        /// <summary>
        /// The dictionary is created with the object and has no setter, so ValidValuesMD is never
        /// null. Callers fill it through the returned reference, and adding a key that is already
        /// present throws ArgumentException.
        /// </summary>
        private Dictionary<string, string> validValues = new Dictionary<string, string>();

        public void SetTableName(string name)
        {
            TableName = name;
        }

        public string GetTableName()
        {
            return TableName;
        }

        public void SetName(string name)
        {
            Name = name;
        }

        public string GetName()
        {
            return Name;
        }

        public void SetDescription(string description)
        {
            Description = description;
        }

        public string GetDescription()
        {
            return Description;
        }

        public void SetType(BoFieldTypes type)
        {
            Type = type;
        }

        /// <summary>
        /// This method has the same signature as object.GetType() and hides it, so a call made
        /// through an object reference still returns the runtime type rather than the field type.
        /// </summary>
        public BoFieldTypes GetType()
        {
            return Type;
        }

        public void SetEditSize(int editSize)
        {
            EditSize = editSize;
        }

        public int GetEditSize()
        {
            return EditSize;
        }

        public void SetSubType(BoFldSubTypes subType)
        {
            SubType = subType;
        }

        public BoFldSubTypes GetSubType()
        {
            return SubType;
        }
        public Dictionary<string, string> ValidValuesMD
        {
            get
            {
                return validValues;
            }
        }

        public string DefaultValue
        {
            get
            {
                return defaultValue;
            }
            set
            {
                defaultValue = value;
            }
        }

        public int FieldID { get; set; }
    }
}
