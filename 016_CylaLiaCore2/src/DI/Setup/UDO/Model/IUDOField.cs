using CylaLia.BaseLayer.DI;
using System.Collections.Generic;

namespace CylaLia.Core2.DI.Setup.UDO.Model
{
    /// <summary>
    /// IUDOField is the field model for tables that belong to a UDO. Unlike ICustomField it carries
    /// a primary key flag and has no table name, because the owning IUDOTable supplies that.
    /// </summary>
    public interface IUDOField
    {
        /// <summary>
        /// Gets or sets field id
        /// </summary>
        int FieldID { get; set; }

        /// <summary>
        /// Sets field name
        /// </summary>
        /// <param name="name">Name of field</param>
        void SetName(string name);

        /// <summary>
        /// Gets field name
        /// </summary>
        /// <returns>Name of field</returns>
        string GetName();

        /// <summary>
        /// Sets field description
        /// </summary>
        /// <param name="description">Description of field</param>
        void SetDescription(string description);

        /// <summary>
        /// Gets field description
        /// </summary>
        /// <returns>Description of field</returns>
        string GetDescription();

        /// <summary>
        /// Sets field type
        /// </summary>
        /// <param name="type">BoFieldTypes type</param>
        void SetType(BoFieldTypes type);

        /// <summary>
        /// Gets field type
        /// </summary>
        /// <returns>BoFieldTypes Field Type</returns>
        BoFieldTypes GetType();

        /// <summary>
        /// Sets Edit Size of Field
        /// </summary>
        /// <param name="editSize">The field's edit size</param>
        void SetEditSize(int editSize);

        /// <summary>
        /// Gets Edit Size of Field
        /// </summary>
        /// <returns>Edit size of the field</returns>
        int GetEditSize();

        /// <summary>
        /// Sets the field's key property.
        /// </summary>
        /// <param name="primaryKey">True if the field is a primary key</param>
        void SetPrimaryKey(bool primaryKey);

        /// <summary>
        /// Gets the fields key property.
        /// </summary>
        /// <returns>Returns true if the field is a primary key</returns>
        bool IsPrimaryKey();

        /// <summary>
        /// Sets field subtype
        /// </summary>
        /// <param name="subType">BoFldSubTypes subtype</param>
        void SetSubType(BoFldSubTypes subType);

        /// <summary>
        /// Gets field subtype
        /// </summary>
        /// <returns>BoFldSubTypes field subtype</returns>
        BoFldSubTypes GetSubType();

        /// <summary>
        /// The valid values MD property
        /// </summary>
        Dictionary<string, string> ValidValuesMD { get; set; }

        /// <summary>
        /// String of Default value for UDO field. 
        /// </summary>
        string DefaultValue { get; set; }

        /// <summary>
        /// BoYesNoEnum, labels if field is mandatory or not
        /// </summary>
        BoYesNoEnum Mandatory { get; set; }
    }
}
