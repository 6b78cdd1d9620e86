/*
 * Holds the definition of one user-defined field: the target table, the field name and
 * description, its type and subtype, an optional list of valid values, the edit size and a default
 * value. It only carries data. The full constructor copies each argument to the matching settable
 * property. The parameterless constructor leaves every property at its default, so the valid-value
 * list is null until it is set.
 */
using CylaLia.BaseLayer.DI;
using System;
using System.Collections.Generic;

namespace CylaLia.WMS.Database
{
    public class CustomFieldModel
    {
        public string TableName { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public BoFieldTypes Type { get; set; }
        public BoFldSubTypes SubType { get; set; }
        /// <summary>
        /// Each pair is one allowed value for the field; this stays null when the object comes from
        /// the parameterless constructor.
        /// </summary>
        public List<KeyValuePair<string, string>> ValidValuesMD { get; set; }
        /// <summary>
        ///  existing property EditSize, use to set Alpha and Number fields size, exp '20'
        /// </summary>
        public int EditSize { get; set; }
        public String DefaultValue { get; set; }
        /// <summary>
        /// Base default constructor
        /// </summary>
        public CustomFieldModel()
        {
        }

        /// <param name="editSize">length</param>
        public CustomFieldModel(string tableName, string name, string description, BoFieldTypes type, BoFldSubTypes subType, List<KeyValuePair<string, string>> validValuesMD, int editSize, String defaultValue)
        {
            TableName = tableName;
            Name = name;
            Description = description;
            Type = type;
            SubType = subType;
            ValidValuesMD = validValuesMD;
            EditSize = editSize;
            DefaultValue = defaultValue;
        }
    }
}
