/*
 * Declares two record models over AppEngineUdo that share the fields DocEntry, U_Status,
 * U_TransType and U_TransEntry. CADocumentMasterData adds U_CABaseDocEntry and U_CABaseCode.
 * DocumentMasterData adds the read-only DS_IsCADocumentCreated flag and tags its Code as a
 * read-only View column. Each class has an ICloneable clone and a typed clone, and both return the
 * same shallow copy.
 */
using CylaLia.AppEngine.Base.Infrastructure.Attributes;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Data;
using CylaLia.Core2;

namespace CylaLia.AppEngine.SerializationPlugin.Models.Models.DocumentMasterData
{
    [ModelDescription(UDTKeys.AppEngineRegistrationCodePrefix + UDTKeys.ModelCADocumentName)]
    public class CADocumentMasterData : AppEngineUdo, ICloneable
    {
        #region Key
        [Key, DataRow("Code", DataColumnType.CodeField)]
        public string Code { get; set; }
        #endregion
        #region Fields
        /// <summary>
        /// DocEntry is a plain int, so it reads 0 until a value is set. ReadOnly(true) only informs
        /// property-grid style consumers, and the setter still works.
        /// </summary>
        [DataRow("DocEntry", DataColumnType.NonEditable, ColumnKind = DSVisibilityKind.View)]
        [ReadOnly(true)]
        public int DocEntry { get; set; }
        [DataRow("U_Status")]
        public string U_Status { get; set; }
        [DataRow("U_TransType")]
        public string U_TransType { get; set; }
        /// <summary>
        /// Nullable, so null stands for no linked transaction rather than 0.
        /// </summary>
        [DataRow("U_TransEntry")]
        public int? U_TransEntry { get; set; }

        [DataRow("U_CABaseDocEntry")]
        public int? U_CABaseDocEntry { get; set; }

        [DataRow("U_CABaseCode")]
        public string U_CABaseCode { get; set; }



        #endregion

        #region ICloneable

        object ICloneable.Clone()
        {
            return MemberwiseClone();
        }

        public CADocumentMasterData Clone()
        {
            return (CADocumentMasterData)MemberwiseClone();
        }

        #endregion
    }
    [ModelDescription(UDTKeys.AppEngineRegistrationCodePrefix + UDTKeys.ModelDocumentMasterDataName)]
    public class DocumentMasterData : AppEngineUdo, ICloneable
    {
        #region Key
        /// <summary>
        /// Unlike the Code of CADocumentMasterData, this key is tagged as a View column and marked
        /// ReadOnly.
        /// </summary>
        [Key, DataRow("Code", DataColumnType.CodeField, ColumnKind = DSVisibilityKind.View)]
        [ReadOnly(true)]
        public string Code { get; set; }
        #endregion
        #region Fields
        [DataRow("DocEntry", DataColumnType.NonEditable, ColumnKind = DSVisibilityKind.View)]
        [ReadOnly(true)]
        public int DocEntry { get; set; }
        [DataRow("U_Status")]
        public string U_Status { get; set; }
        [DataRow("U_TransType")]
        public string U_TransType { get; set; }
        [DataRow("U_TransEntry")]
        public int? U_TransEntry { get; set; }
        /// <summary>
        /// Non-nullable bool, so it is false unless set.
        /// </summary>
        [DataRow("DS_IsCADocumentCreated", DataColumnType.NonEditable, ColumnKind = DSVisibilityKind.View)]
        [ReadOnly(true)]
        public bool DS_IsCADocumentCreated { get; set; }
        #endregion

        #region ICloneable

        object ICloneable.Clone()
        {
            return MemberwiseClone();
        }

        public DocumentMasterData Clone()
        {
            return (DocumentMasterData)MemberwiseClone();
        }

        #endregion
    }
}
