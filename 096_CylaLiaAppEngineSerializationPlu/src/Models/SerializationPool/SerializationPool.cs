/*
 * Models a serial number pool as an AppEngineUdo keyed by Code, with a name, a type, a nullable
 * total and a query. The DS_ properties are non-editable View columns. They hold the used and free
 * counts, an item code, a revision, a DS_MOR_DN number, and a flag for use in a template or master
 * data record.
 */
using CylaLia.AppEngine.Base.Infrastructure.Attributes;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Data;
using CylaLia.Core2;

namespace CylaLia.AppEngine.SerializationPlugin.Models.Models.SerializationPool
{
    [ModelDescription(UDTKeys.AppEngineRegistrationCodePrefix + UDTKeys.ModelSerializationPoolName)]
    public class SerializationPool : AppEngineUdo, ICloneable
    {
        #region Key

        [Key, DataRow("Code", DataColumnType.CodeField)]
        public string Code { get; set; }

        #endregion

        #region Fields

        [DataRow("U_Name", DataColumnType.NameField)]
        public string Name { get; set; }

        [DataRow("U_Type")]
        public string U_Type { get; set; }

        [DataRow("U_Total")]
        public int? U_Total { get; set; }

        /// <summary>
        /// Has no DataRow tag, unlike its neighbors, so it is a plain string property on the model.
        /// </summary>
        public string InitialSerialNumbers { get; set; }

        [DataRow("U_Query")]
        public string U_Query { get; set; }

        /// <summary>
        /// DS_Used and DS_Free are plain ints, so both read 0 until filled. U_Total above is
        /// nullable and may stay null.
        /// </summary>
        [DataRow("DS_Used", DataColumnType.NonEditable, ColumnKind = DSVisibilityKind.View)]
        [ReadOnly(true)]
        public int DS_Used { get; set; }

        [DataRow("DS_Free", DataColumnType.NonEditable, ColumnKind = DSVisibilityKind.View)]
        [ReadOnly(true)]
        public int DS_Free { get; set; }

        [DataRow("DS_ItemCode", DataColumnType.NonEditable, ColumnKind = DSVisibilityKind.View)]
        [ReadOnly(true)]
        public string DS_ItemCode { get; set; }

        [DataRow("DS_Revision", DataColumnType.NonEditable, ColumnKind = DSVisibilityKind.View)]
        [ReadOnly(true)]
        public string DS_Revision { get; set; }

        [DataRow("DS_MOR_DN", DataColumnType.NonEditable, ColumnKind = DSVisibilityKind.View)]
        [ReadOnly(true)]
        public int DS_MOR_DN { get; set; }

        /// <summary>
        /// Plain bool, false on a new instance.
        /// </summary>
        [DataRow("DS_UsedInTemplateOrSMD", DataColumnType.NonEditable, ColumnKind = DSVisibilityKind.View)]
        [ReadOnly(true)]
        public bool DS_UsedInTemplateOrSMD { get; set; }

        #endregion
        #region ICloneable

        object ICloneable.Clone()
        {
            return MemberwiseClone();
        }

        public SerializationPool Clone()
        {
            return (SerializationPool)MemberwiseClone();
        }

        #endregion
    }
}
