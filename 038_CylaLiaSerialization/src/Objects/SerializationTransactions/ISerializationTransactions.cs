/*
 * Declares the bean contract for transaction records, which its AppEngineUDOBean attribute ties to
 * the "CT_SR_Transactions" object type and the "@CT_SR_OSTR" table name. Settable U_ properties
 * hold the record's own values. DS_ properties expose only getters and carry the read-only
 * attribute. The contract also extends IDisposable, so whoever holds an instance can release it
 * through using.
 */
namespace CylaLia.Serialization.Objects.SerializationTransactions
{
    using CylaLia.AppEngine.DataAnnotations;
    using CylaLia.Core2.Beans;
    using System;

    [AppEngineUDOBean(Ignore = false, ObjectType = "CT_SR_Transactions", TableName = "@CT_SR_OSTR")]
    public interface ISerializationTransactions : IUDOBean, IDisposable
    {
        /// <summary>
        /// Code is the only property in this contract flagged as the master key.
        /// </summary>
        [AppEngineProperty(IsMasterKey = true)]
        string Code { get; set; }

        string U_ParentCode { get; set; }

        string U_TransType { get; set; }

        int U_TransEntry { get; set; }

        int U_TransLineNum { get; set; }

        DateTime U_CreateDate { get; set; }

        DateTime U_CreateTime { get; set; }

        int U_UserID { get; set; }

        int U_EmplID { get; set; }

        string U_SUCode { get; set; }

        int U_Direction { get; set; }

        int U_BinAbs { get; set; }

        string U_WhsCode { get; set; }

        [AppEnginePropertyReadOnly]
        int DS_DocumentNumber { get; }

        [AppEnginePropertyReadOnly]
        string DS_WhsName { get; }

        [AppEnginePropertyReadOnly]
        string DS_BinCode { get; }

        [AppEnginePropertyReadOnly]
        string DS_UserCode { get; }

        [AppEnginePropertyReadOnly]
        string DS_UserName { get; }

        [AppEnginePropertyReadOnly]
        string DS_EmployeeFirstName { get; }

        [AppEnginePropertyReadOnly]
        string DS_EmployeeLastName { get; }
    }
}
