/*
 * Holds the definition of one table field as plain state: name, description, SAPbobsCOM field type
 * and subtype, edit size, primary-key flag, valid values, default value and a numeric ID. Each
 * setter stores its argument without checks, and each getter returns whatever was stored last.
 */
using System.Collections.Generic;
using CylaLia.Core.DI.Database;
using PostSharp.Patterns.Diagnostics;
using PostSharp.Patterns.Diagnostics.Backends.NLog;

namespace CylaLia.Core.DI.Setup.UDO.Model
{
    public class UDOTableField: IUDOField
    {
        private string Name;
        private string Description;
        private SAPbobsCOM.BoFieldTypes Type;
        private int EditSize;
        /// <summary>
        /// Stays false unless SetPrimaryKey is called.
        /// </summary>
        private bool PrimaryKey = false;
        /// <summary>
        /// Starts as an empty map rather than null, so callers can add entries without creating one
        /// first.
        /// </summary>
        private Dictionary<string, string> validValues = new Dictionary<string, string>();
        private string defaultValue;
        private SAPbobsCOM.BoFldSubTypes SubType;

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

        public void SetType(SAPbobsCOM.BoFieldTypes type)
        {
            Type = type;
        }

        public SAPbobsCOM.BoFieldTypes GetType()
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

        public void SetPrimaryKey(bool primaryKey)
        {
            PrimaryKey = primaryKey;
        }

        public bool IsPrimaryKey()
        {
            return PrimaryKey;
        }

        public void SetSubType(SAPbobsCOM.BoFldSubTypes subType)
        {
            SubType = subType;
        }

        public SAPbobsCOM.BoFldSubTypes GetSubType()
        {
            return SubType;
        }

        /// <summary>
        /// The getter hands out the live dictionary, so additions made through it change this
        /// field; the setter replaces the reference and accepts null.
        /// </summary>
        public Dictionary<string, string> ValidValuesMD
        {
            get { return validValues; }
            set { validValues = value; }
        }

        public string DefaultValue
        {
            get { return defaultValue; }
            set { defaultValue = value; }
        }

        /// <summary>
        /// Stays 0 until a caller assigns it.
        /// </summary>
        public int FieldID { get; set; }

        public UDOTableField()
        {
        }
    }
}
