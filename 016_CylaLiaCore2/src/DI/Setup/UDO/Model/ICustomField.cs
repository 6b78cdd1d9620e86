using CylaLia.BaseLayer.DI;
using System.Collections.Generic;

namespace CylaLia.Core2.DI.Setup.UDO.Model
{
    /// <summary>
    /// Describes one custom field before it is created: its table, name, type, size, subtype, valid
    /// values, default, mandatory flag and field number.
    /// </summary>
    public interface ICustomField
    {
        /// <summary>
        /// Sets table name of Custom Field.
        /// </summary>
        /// <param name="name">Table name of Custom Field</param>
        void SetTableName(string name);

        /// <summary>
        /// Gets table name of Custom Field.
        /// </summary>
        /// <returns>Table name of Custom Field</returns>
        string GetTableName();

        /// <summary>
        /// Sets name of Custom Filed.
        /// </summary>
        /// <param name="name">Name of Custom Field</param>
        void SetName(string name);

        /// <summary>
        /// Gets name of Custom Wield.
        /// </summary>
        /// <returns>Name of Custom Filed </returns>
        string GetName();

        /// <summary>
        /// Sets Decscription of Custom Field
        /// </summary>
        /// <param name="description">Description of Custom Field</param>
        void SetDescription(string description);

        /// <summary>
        /// Gets Description of Custom Field
        /// </summary>
        /// <returns>Description of Custom Filed</returns>
        string GetDescription();

        /// <summary>
        /// Sets Type of Custom Field
        /// </summary>
        /// <param name="type">Type of Custom Field</param>
        void SetType(BoFieldTypes type);

        /// <summary>
        /// Gets Type of Custom Field
        /// </summary>
        /// <returns>Type of Custom Field</returns>
        BoFieldTypes GetType();

        /// <summary>
        /// Sets Edit Size of Custom Field
        /// </summary>
        /// <param name="editSize">Edit size of Custom Field</param>
        void SetEditSize(int editSize);

        /// <summary>
        /// Gets Edit Size of Custom Field
        /// </summary>
        /// <returns>Edit Size of Custom Fileld</returns>
        int GetEditSize();

        /// <summary>
        /// Sets Custom Subtype.
        /// Based on CylaLia.BaseLayer.DI.BoFldSubTypes
        /// </summary>
        /// <param name="subType">Sets Sub Type of Custom Field</param>
        void SetSubType(BoFldSubTypes subType);

        /// <summary>
        /// Gets Custom Subtype.
        /// Based on CylaLia.BaseLayer.DI.BoFldSubTypes
        /// </summary>
        BoFldSubTypes GetSubType();

        /// <summary>
        /// Gets Valid Values MD
        /// </summary>
        Dictionary<string, string> ValidValuesMD { get; }

        /// <summary>
        /// String of Default value for Custom field. 
        /// </summary>
        string DefaultValue { get; set; }

        /// <summary>
        /// Field number see SELECT "FieldID" FROM "CUFD".
        /// </summary>
        int FieldID { get; set; }

        /// <summary>
        /// BoYesNoEnum, flag if field is mandatory or not
        /// </summary>
        BoYesNoEnum Mandatory { get; set; }
    }
}
