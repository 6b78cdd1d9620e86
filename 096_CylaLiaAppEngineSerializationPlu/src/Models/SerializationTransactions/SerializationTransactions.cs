/*
 * Records one serialization transaction as an AppEngineUdo keyed by Code. It links to a parent
 * code and to a transaction by type, entry and line number. It stores the creation date and time,
 * user and employee ids, a storage unit code, a direction, a bin id and a warehouse code.
 * Read-only DS_ View columns add the document number, warehouse name, bin code, and user and
 * employee names. Both clone methods return the same shallow copy.
 */
using CylaLia.AppEngine.Base.Infrastructure.Attributes;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Data;
using CylaLia.Core2;


namespace CylaLia.AppEngine.SerializationPlugin.Models.Models.SerializationTransactions
{
    [ModelDescription(UDTKeys.AppEngineRegistrationCodePrefix + UDTKeys.ModelSerializationTransactionsName)]
    public class SerializationTransactions : AppEngineUdo, ICloneable
    {
        #region Key

        [Key, DataRow("Code", DataColumnType.CodeField)]
        public string Code { get; set; }

        #endregion

        #region Fields

        [DataRow("U_ParentCode")]
        public string U_ParentCode { get; set; }

        [DataRow("U_TransType")]
        public string U_TransType { get; set; }

        [DataRow("U_TransEntry")]
        public int? U_TransEntry { get; set; }

        [DataRow("U_TransLineNum")]
        public int? U_TransLineNum { get; set; }

        /// <summary>
        /// Date and time are two separate DateTime? values, and either can be null on its own.
        /// </summary>
        [DataRow("U_CreateDate")]
        public DateTime? U_CreateDate { get; set; }

        [DataRow("U_CreateTime")]
        public DateTime? U_CreateTime { get; set; }

        /// <summary>
        /// U_UserID and U_EmplID use the UserField and EmployeeField column types. DS_UserCode,
        /// DS_UserName and the employee name fields below sit beside them.
        /// </summary>
        [DataRow("U_UserID", DataColumnType.UserField)]
        public int? U_UserID { get; set; }

        [DataRow("U_EmplID", DataColumnType.EmployeeField)]
        public int? U_EmplID { get; set; }

        [DataRow("U_SUCode")]
        public string U_SUCode { get; set; }

        /// <summary>
        /// Direction is an int? here, while SerializationAttribute stores its U_Direction as a
        /// string.
        /// </summary>
        [DataRow("U_Direction")]
        public int? U_Direction { get; set; }

        [DataRow("U_BinAbs")]
        public int? U_BinAbs { get; set; }

        [DataRow("U_WhsCode")]
        public string U_WhsCode { get; set; }

        /// <summary>
        /// Plain int, so it reads 0 until filled.
        /// </summary>
        [DataRow("DS_DocumentNumber", DataColumnType.NonEditable, ColumnKind = DSVisibilityKind.View)]
        [ReadOnly(true)]
        public int DS_DocumentNumber { get; set; }
        [DataRow("DS_WhsName", DataColumnType.NonEditable, ColumnKind = DSVisibilityKind.View)]
        [ReadOnly(true)]
        public string DS_WhsName { get; set; }
        [DataRow("DS_BinCode", DataColumnType.NonEditable, ColumnKind = DSVisibilityKind.View)]
        [ReadOnly(true)]
        public string DS_BinCode { get; set; }
        [DataRow("DS_UserCode", DataColumnType.NonEditable, ColumnKind = DSVisibilityKind.View)]
        [ReadOnly(true)]
        public string DS_UserCode { get; set; }
        [DataRow("DS_UserName", DataColumnType.NonEditable, ColumnKind = DSVisibilityKind.View)]
        [ReadOnly(true)]
        public string DS_UserName { get; set; }
        [DataRow("DS_EmployeeFirstName", DataColumnType.NonEditable, ColumnKind = DSVisibilityKind.View)]
        [ReadOnly(true)]
        public string DS_EmployeeFirstName { get; set; }
        /// <summary>
        /// The blank line does not detach these attributes, and both still apply to
        /// DS_EmployeeLastName.
        /// </summary>
        [DataRow("DS_EmployeeLastName", DataColumnType.NonEditable, ColumnKind = DSVisibilityKind.View)]
        [ReadOnly(true)]

        public string DS_EmployeeLastName { get; set; }

        #endregion

        #region ICloneable

        object ICloneable.Clone()
        {
            return MemberwiseClone();
        }

        public SerializationTransactions Clone()
        {
            return (SerializationTransactions)MemberwiseClone();
        }

        #endregion
    }
}
