/*
 * Prepares a company database for the WMS module by running a fixed sequence of install steps on
 * one connection. It first builds a UDOFromXml.Manager from the connection details and installs
 * user-defined objects and then user fields. Next it installs stored procedures, functions and
 * workflow templates. After that it seeds the code-generator table, makes sure an "SU" package
 * type exists and writes the database version into the config table. Each seeding step checks for
 * an existing row before inserting, so running the install again adds nothing for rows that are
 * already there. Any exception stops the remaining steps and reaches the caller.
 */
using CylaLia.ConfigurationWMS;
using CylaLia.Connection;
using CylaLia.WMS.API.BusinessObjects;
using NLog;
using System;

namespace CylaLia.WMS.Database
{
    public class InstallDbService
    {
        private Logger _logger = LogManager.GetLogger("WMS");
        private WMSBaseInfo _wmsBaseInfo = new WMSBaseInfo();

        /// <summary>
        /// The same server type value goes to the manager as a byte and to the procedure and
        /// function installers as an int; InstallProcedureService treats the value 9 as HANA.
        /// </summary>
        public void InstallDbObject(WMSConnection conn, string licenseServerAdress, string serverAdress, int serwerType,
            string databaseName, string user, string password)
        {
            try
            {
                // Besides installing objects, the manager supplies oCompany.CompanyDB, which is
                // used below as the company database (schema) name.
                var manager = new UDOFromXml.Manager(licenseServerAdress, serverAdress, databaseName, user, password,
                    (byte)serwerType, (byte)3);
                var installUDOService = new InstallUDOService(manager, conn);
                var installUDFService = new InstallUDFService();
                installUDOService.Execute();
                installUDFService.Execute(conn);
                // The procedure installer checks in its constructor whether the table
                // @CT_PF_CONFIG exists. It is therefore created only after the UDO and UDF steps
                // have run.
                var installProcedureService = new InstallProcedureService(conn, serwerType, manager.oCompany.CompanyDB);
                var installFunctionsService = new Services.Functions.InstallFunctionsService(conn, serwerType, manager.oCompany.CompanyDB);
                var installWorkflowTemplateService = new InstallWorkflowTemplateService();
                installProcedureService.Execute();
                installFunctionsService.Execute();
                installWorkflowTemplateService.Execute(conn);
                // Seeding runs after the object and field installs, because it reads and writes
                // the user tables those steps set up.
                UpdateWMSCodeGeneratorTable(conn);
                UpdatePackageSlip(conn);
                UpdateWMSConfig(conn);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the highest "Code" in the user table "@" + tableName, read as an integer, or 0
        /// when the table has no rows. HANA uses IFNULL and SQL Server uses ISNULL. For example,
        /// codes "…07" and "…12" give 12. A non-numeric Code makes the CAST fail in the database,
        /// and that failure is rethrown with the query text.
        /// </summary>
        private int GetLastCode(WMSConnection conn, string tableName)
        {
            string query = "";
            try
            {
                if (conn.IsHana)
                {
                    query = string.Format("SELECT IFNULL(MAX(CAST(\"Code\" as int)), 0) FROM \"@{0}\"", tableName);
                }
                else
                {
                    query = string.Format("SELECT ISNULL(MAX(CAST(\"Code\" as int)), 0) FROM \"@{0}\"", tableName);
                }
                return conn.ExecuteScalar<int>(query);
            }
            catch (Exception ex)
            {
                // Wraps the database error so that the message shows the exact SQL that failed.
                throw new Exception("Query error - " + query, ex);
            }
        }

        /// <summary>
        /// Same as the overload above, but it takes the maximum of the given column instead of
        /// "Code". For example, tableName CT_WMS_OSTU with codeField U_SSCC reads MAX of U_SSCC.
        /// </summary>
        private int GetLastCode(WMSConnection conn, string tableName, string codeField)
        {
            string query = "";
            try
            {
                if (conn.IsHana)
                {
                    query = string.Format("SELECT IFNULL(MAX(CAST(\"{1}\" as int)), 0) FROM \"@{0}\"", tableName, codeField);
                }
                else
                {
                    query = string.Format("SELECT ISNULL(MAX(CAST(\"{1}\" as int)), 0) FROM \"@{0}\"", tableName, codeField);
                }
                return conn.ExecuteScalar<int>(query);
            }
            catch (Exception ex)
            {
                throw new Exception("Query error - " + query, ex);
            }
        }

        /// <summary>
        /// Left-pads the number with zeros to the given width and never truncates. For example, 5
        /// with the default width gives 29 zeros followed by "5", and 5 with width 0 gives "5".
        /// </summary>
        private string FormatCode(int code, int length = 30)
        {
            return code.ToString().PadLeft(length, '0');
        }

        private void UpdateWMSCodeGeneratorTable(WMSConnection conn)
        {
            string query = "";
            try
            {
                query = "SELECT \"Code\" FROM \"@CT_WMS_OCGN\" WHERE \"U_Table\" = 'CT_WMS_OSTU'";
                if (string.IsNullOrEmpty(conn.ExecuteScalar<string>(query)))
                {
                    // The next Code is read again in every block because earlier blocks in this
                    // call may already have inserted rows. Starting from an empty table, the first
                    // insert gets 1 and the next gets 2.
                    int newCode = GetLastCode(conn, "CT_WMS_OCGN") + 1;
                    var code = FormatCode(newCode);

                    // U_LastCode stores the current maximum itself, not maximum + 1. For example,
                    // existing OSTU codes up to 40 store 40.
                    int lastCode = GetLastCode(conn, "CT_WMS_OSTU");
                    var uLastCode = FormatCode(lastCode);
                    query = string.Format("INSERT INTO \"@CT_WMS_OCGN\"(\"Code\", \"Name\", \"U_Table\", \"U_LastCode\") VALUES(N'{0}', N'{0}', N'CT_WMS_OSTU', N'{1}')",
                        code, uLastCode);
                    conn.ExecuteQuery(query);
                }
                query = "SELECT \"Code\" FROM \"@CT_WMS_OCGN\" WHERE \"U_Table\" = 'CT_WMS_OIRG'";
                if (string.IsNullOrEmpty(conn.ExecuteScalar<string>(query)))
                {
                    int newCode = GetLastCode(conn, "CT_WMS_OCGN") + 1;
                    string code = FormatCode(newCode);

                    int lastCode = GetLastCode(conn, "CT_WMS_OIRG");
                    string uLastCode = FormatCode(lastCode);
                    query = string.Format("INSERT INTO \"@CT_WMS_OCGN\"(\"Code\", \"Name\", \"U_Table\", \"U_LastCode\") VALUES(N'{0}', N'{0}', N'CT_WMS_OIRG', N'{1}')",
                        code, uLastCode);
                    conn.ExecuteQuery(query);
                }
                query = "SELECT \"Code\" FROM \"@CT_WMS_OCGN\" WHERE \"U_Table\" = 'CT_WMS_OCGN'";
                if (string.IsNullOrEmpty(conn.ExecuteScalar<string>(query)))
                {
                    var newCode = GetLastCode(conn, "CT_WMS_OCGN") + 1;
                    var code = FormatCode(newCode);
                    // The generator's own row records the Code it was just given as its last code.
                    // With rows up to 2 present, the new row gets Code 3 and U_LastCode 3, both 30
                    // digits wide.
                    var lastCode = FormatCode(newCode);
                    query = string.Format("INSERT INTO \"@CT_WMS_OCGN\"(\"Code\", \"Name\", \"U_Table\", \"U_LastCode\") VALUES(N'{0}', N'{0}', N'CT_WMS_OCGN', N'{1}')", code, lastCode);
                    conn.ExecuteQuery(query);
                }
                
                query = "SELECT \"Code\" FROM \"@CT_WMS_OCGN\" WHERE \"U_Table\" = 'CT_WMS_OSTU_U_Code'";
                if (string.IsNullOrEmpty(conn.ExecuteScalar<string>(query)))
                {
                    int newCode = GetLastCode(conn, "CT_WMS_OCGN") + 1;
                    string code = FormatCode(newCode);

                    // Unlike the blocks above, this stores maximum + 1, padded to 20 digits. A
                    // highest U_Code of 41 is stored as 18 zeros followed by "42".
                    int lastCode = GetLastCode(conn, "CT_WMS_OSTU", "U_Code") + 1;
                    string lastCodeValue = FormatCode(lastCode, 20);
                    query = string.Format("INSERT INTO \"@CT_WMS_OCGN\"(\"Code\", \"Name\", \"U_Table\", \"U_LastCode\") VALUES(N'{0}', N'{0}', N'CT_WMS_OSTU_U_Code', N'{1}')", code, lastCodeValue);
                    conn.ExecuteQuery(query);
                }

                // This block tests whether the SSCC table has any row at all. When the query
                // yields nothing, it adds the first row through the general service instead of a
                // plain SQL insert.
                query = "SELECT \"Code\" FROM \"@CT_WMS_SSCC\"";
                if (string.IsNullOrEmpty(conn.ExecuteScalar<string>(query)))
                {
                    int newCode = GetLastCode(conn, "CT_WMS_SSCC") + 1;
                    var code = FormatCode(newCode);
                    // The company service is disposed after the add.
                    CylaLia.BaseLayer.DI.CompanyService comSrv = conn.Company.GetCompanyService();
                    CylaLia.BaseLayer.DI.GeneralService sscsSrv = comSrv.GetGeneralService("CT_WMS_SSCC");
                    CylaLia.BaseLayer.DI.GeneralData sscsData = (CylaLia.BaseLayer.DI.GeneralData)sscsSrv.GetDataInterface(CylaLia.BaseLayer.DI.GeneralServiceDataInterfaces.gsGeneralData);
                    sscsData.SetProperty("Code", code);
                    sscsData.SetProperty("Name", code);
                    // Seeds the remaining SSCC fields with fixed zero-filled strings.
                    sscsData.SetProperty("U_Extension", "0");
                    sscsData.SetProperty("U_CmpPrefix", "0000000");
                    sscsData.SetProperty("U_SerialRef", "000000000");
                    sscsSrv.Add(sscsData);
                    ((IDisposable)comSrv).Dispose();
                }
                query = "SELECT \"Code\" FROM \"@CT_WMS_OCGN\" WHERE \"U_Table\" = 'CT_WMS_OVDA'";
                if (string.IsNullOrEmpty(conn.ExecuteScalar<string>(query)))
                {
                    int newCode = GetLastCode(conn, "CT_WMS_OCGN") + 1;
                    string code = FormatCode(newCode);

                    int lastCode = GetLastCode(conn, "CT_WMS_OVDA");
                    // Width 0 stores the number unpadded. For example, a highest OVDA code of 17
                    // is stored as "17".
                    string uLastCode = FormatCode(lastCode, 0);
                    query = string.Format("INSERT INTO \"@CT_WMS_OCGN\"(\"Code\", \"Name\", \"U_Table\", \"U_LastCode\") VALUES(N'{0}', N'{0}', N'CT_WMS_OVDA', N'{1}')",
                        code, uLastCode);
                    conn.ExecuteQuery(query);
                }

                query = "SELECT \"Code\" FROM \"@CT_WMS_OCGN\" WHERE \"U_Table\" = 'CT_WMS_OPCR'";
                if (string.IsNullOrEmpty(conn.ExecuteScalar<string>(query)))
                {
                    var newCode = GetLastCode(conn, "CT_WMS_OCGN");
                    newCode++;
                    var code = FormatCode(newCode);
                    var lastCode = GetLastCode(conn, "CT_WMS_OPCR");
                    var uLastCode = FormatCode(lastCode, 0);
                    // The insert is kept in query2, so if it fails, the error message below shows
                    // the preceding SELECT.
                    var query2 = string.Format("INSERT INTO \"@CT_WMS_OCGN\"(\"Code\", \"Name\", \"U_Table\", \"U_LastCode\") VALUES(N'{0}', N'{0}', N'CT_WMS_OPCR', N'{1}')", code, uLastCode);
                    conn.ExecuteQuery(query2);
                }
                query = "SELECT \"Code\" FROM \"@CT_WMS_OCGN\" WHERE \"U_Table\" = 'CT_WMS_OPKI'";
                if (string.IsNullOrEmpty(conn.ExecuteScalar<string>(query)))
                {
                    var newCode = GetLastCode(conn, "CT_WMS_OCGN");
                    newCode++;
                    var code = FormatCode(newCode);
                    var lastCode = GetLastCode(conn, "CT_WMS_OPKI");
                    var uLastCode = FormatCode(lastCode, 0);
                    var query2 = string.Format("INSERT INTO \"@CT_WMS_OCGN\"(\"Code\", \"Name\", \"U_Table\", \"U_LastCode\") VALUES(N'{0}', N'{0}', N'CT_WMS_OPKI', N'{1}')", code, uLastCode);
                    conn.ExecuteQuery(query2);
                }

                query = "SELECT \"Code\" FROM \"@CT_WMS_OCGN\" WHERE \"U_Table\" = 'CT_WMS_OPBX'";
                if (string.IsNullOrEmpty(conn.ExecuteScalar<string>(query)))
                {
                    var newCode = GetLastCode(conn, "CT_WMS_OCGN");
                    newCode++;
                    var code = FormatCode(newCode);
                    var lastCode = GetLastCode(conn, "CT_WMS_OPBX");
                    var uLastCode = FormatCode(lastCode, 0);
                    var query2 = string.Format("INSERT INTO \"@CT_WMS_OCGN\"(\"Code\", \"Name\", \"U_Table\", \"U_LastCode\") VALUES(N'{0}', N'{0}', N'CT_WMS_OPBX', N'{1}')", code, uLastCode);
                    conn.ExecuteQuery(query2);
                }
                // Here U_Table holds a literal digit string instead of a table name. U_LastCode is
                // the highest U_SSCC in CT_WMS_OSTU plus 1, padded to 9 digits, so 123 becomes
                // "000000124".
                query = "SELECT \"Code\" FROM \"@CT_WMS_OCGN\" WHERE \"U_Table\" = '00000000000000001'";
                if (string.IsNullOrEmpty(conn.ExecuteScalar<string>(query)))
                {
                    var newCode = GetLastCode(conn, "CT_WMS_OCGN");
                    newCode++;
                    var code = FormatCode(newCode);
                    int lastCode = GetLastCode(conn, "CT_WMS_OSTU", "U_SSCC") + 1;
                    string lastCodeValue = FormatCode(lastCode, 9);
                    var query2 = string.Format("INSERT INTO \"@CT_WMS_OCGN\"(\"Code\", \"Name\", \"U_Table\", \"U_LastCode\") VALUES(N'{0}', N'{0}', N'00000000000000001', N'{1}')", code, lastCodeValue);
                    conn.ExecuteQuery(query2);
                }
            }
            catch (Exception ex)
            {
                // query holds the last statement assigned to it, which for the SSCC block and the
                // query2 blocks is the SELECT, not the write.
                throw new Exception("Query errror - " + query, ex);
            }
        }

        /// <summary>
        /// Records the current database version in config row Code '1'. It inserts the row when the
        /// query yields no version and updates it otherwise.
        /// </summary>
        private void UpdateWMSConfig(WMSConnection conn)
        {
            string query = "SELECT \"U_DbVer\" FROM \"@CT_WMS_CONFIG\" WHERE \"Code\" = '1'";
            try
            {
                if (string.IsNullOrEmpty(conn.ExecuteScalar<string>(query)))
                {
                    // WMSConfiguration.DateBase.VersionString() supplies the stored text in both
                    // branches.
                    query = string.Format("INSERT INTO \"@CT_WMS_CONFIG\"(\"Code\", \"Name\", \"U_DbVer\") VALUES('1','WMSConfiguration', '{0}')",
                       WMSConfiguration.DateBase.VersionString());
                    conn.ExecuteQuery(query);
                }
                else
                {
                    query = string.Format("UPDATE \"@CT_WMS_CONFIG\" SET \"U_DbVer\" = '{0}' WHERE \"Code\" = '1' ", WMSConfiguration.DateBase.VersionString());
                    conn.ExecuteQuery(query);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Query errror - " + query, ex);
            }
        }

        /// <summary>
        /// Makes sure the OPKG package types include one of type "SU". It creates the type through
        /// the business-object API only when the count is zero.
        /// </summary>
        private void UpdatePackageSlip(WMSConnection conn)
        {
            string query = "SELECT count(\"PkgCode\") FROM \"OPKG\" WHERE \"PkgType\" = 'SU'";
            try
            {
                if (conn.ExecuteScalar<int>(query) <= 0)
                {
                    var packagesTypes = (BaseLayer.DI.PackagesTypes)conn.Company.GetBusinessObject(BaseLayer.DI.BoObjectTypes.oPackagesTypes);
                    packagesTypes.Type = "SU";
                    packagesTypes.Add();
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Query errror - " + query, ex);
            }
        }
    }
}
