/*
 * Holds one user-defined table field's definition as mutable state. It stores the name,
 * description, type, subtype, edit size, primary-key flag, default value, mandatory flag, valid
 * values and a numeric ID. Get/Set method pairs and properties store and return these values
 * without validation, so callers can fill them in any order.
 */
using CylaLia.BaseLayer.DI;
using System;
using System.Collections.Generic;

namespace CylaLia.Core2.DI.Setup.UDO.Model
{
    public class UDOTableField : IUDOField
    {
        private String Name;
        private String Description;
        private BoFieldTypes Type;
        private int EditSize;
        /// <summary>
        /// Stays false until SetPrimaryKey is called.
        /// </summary>
        private Boolean PrimaryKey;
        string defaultValue;
        BoFldSubTypes SubType;
        BoYesNoEnum mandatory;
        /// <summary>
        /// Starts as an empty map, so ValidValuesMD is non-null unless a caller assigns null
        /// through its setter.
        /// </summary>
        Dictionary<string, string> validValues = new Dictionary<string, string>();
        public void SetName(String name)
        {
            Name = name;
        }
        public String GetName()
        {
            return Name;
        }

        public void SetDescription(String description)
        {
            Description = description;
        }
        public String GetDescription()
        {
            return Description;
        }

        public void SetType(BoFieldTypes type)
        {
            Type = type;
        }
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

        public void SetPrimaryKey(Boolean primaryKey)
        {
            PrimaryKey = primaryKey;
        }
        public Boolean IsPrimaryKey()
        {
            return PrimaryKey;
        }

        public void SetSubType(CylaLia.BaseLayer.DI.BoFldSubTypes subType)
        {
            SubType = subType;
        }
        public CylaLia.BaseLayer.DI.BoFldSubTypes GetSubType()
        {
            return SubType;
        }

        /// <summary>
        /// The setter swaps the whole dictionary reference, so a map read earlier no longer
        /// reflects later entries.
        /// </summary>
        public Dictionary<string, string> ValidValuesMD { get => validValues; set => validValues = value; }
        public string DefaultValue { get => defaultValue; set => defaultValue = value; }
        public BoYesNoEnum Mandatory { get => mandatory; set => mandatory = value; }
        /// <summary>
        /// Defaults to 0 until assigned.
        /// </summary>
        public int FieldID { get; set; }
    }
}
