/*
 * Connection and session contract that holds connection settings as settable properties: server,
 * database, user and database credentials, server type, license and SLD servers. It sits beside
 * connection, transaction, object-factory and error-reporting methods. GetBusinessObject and
 * GetBusinessObjectFromXML return object, so callers must cast the result to the interface they
 * expect.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface Company : IDisposable, IBaseSap
    {

        String Server { get; set; }
        String CompanyDB { get; set; }
        int UserSignature { get; }
        String CompanyName { get; }
        String WordDocsPath { get; }
        String BitMapPath { get; }
        String ExcelDocsPath { get; }
        String UserName { get; set; }
        String Password { get; set; }
        bool Connected { get; }
        String AttachMentPath { get; }
        BoSuppLangs language { get; set; }
        bool UseTrusted { get; set; }
        UserTables UserTables { get; }
        bool XMLAsString { get; set; }
        BoXmlExportTypes XmlExportType { get; set; }
        bool InTransaction { get; }
        String DbUserName { get; set; }
        String DbPassword { get; set; }
        BoDataServerTypes DbServerType { get; set; }
        String AddonIdentifier { get; set; }
        String LicenseServer { get; set; }
        int Version { get; }
        int MinimalSupportedVersion { get; }
        object DTCTransactionObject { get; set; }
        /// <summary>
        /// Application is write-only; it has no getter, so its value cannot be read back through
        /// this interface.
        /// </summary>
        object Application { set; }
        String SLDServer { get; set; }
        String SecurityCode { get; set; }

        /// <summary>
        /// Marked Obsolete without the error flag, so calls still build but raise a warning.
        /// </summary>
        [Obsolete]
        int Connect();

        object GetBusinessObject(BoObjectTypes Object);
        object GetBusinessObjectFromXML(String FileName, int Index);
        void Disconnect();
        /// <summary>
        /// Returns both the code and the message in one call through out parameters;
        /// GetLastErrorCode and GetLastErrorDescription return each one separately.
        /// </summary>
        void GetLastError(out int errCode, out String errMsg);
        void StartTransaction();
        /// <summary>
        /// Ends the transaction begun by StartTransaction; the BoWfTransOpt argument chooses how it
        /// ends.
        /// </summary>
        void EndTransaction(BoWfTransOpt endType);
        /// <summary>
        /// Hands the code back through an out parameter, while GetNewObjectKey and GetNewObjectType
        /// return strings directly.
        /// </summary>
        void GetNewObjectCode(out string ObjectCode);
        Recordset GetCompanyList();
        BoObjectTypes GetXMLobjectType(String FileName, int Index);
        int GetXMLelementCount(String FileName);
        String GetBusinessObjectXmlSchema(BoObjectTypes Object);
        String GetContextCookie();
        int SetSboLoginContext(String conStr);
        String GetLastErrorDescription();
        int GetLastErrorCode();
        String GetNewObjectKey();
        bool IsDTCTransactionObjectSet();
        CompanyService GetCompanyService();
        int ChangePassword(String NewPassword);
        int InvalidateCache(String TableName);
        Recordset GetRegisteredServersList();
        AuthenticateUserResultsEnum AuthenticateUser(String bstrUserName, String bstrPassword);
        String GetNewObjectType();
        String GetCompanyTime();
        DateTime GetCompanyDate();
        String GetDBServerTime();
        DateTime GetDBServerDate();
        object GetCompany();
    }
}
