/*
 * Creates or updates user tables, user fields, keys and a user-defined object in a company
 * database through SAPbobsCOM, from XML definitions loaded with XmlSerializer. A caller builds a
 * Manager with connection settings, calls ConnectToCompany to fill oCompany, then Init to make
 * sure the tracking table CT_GEN_OUDO and its Version field exist, then installUdo. installUdo
 * reads the version stored for the object's code, applies each newer Version in ascending order
 * through AddTables, AddFieldsToTables, AddKeysToTables and AddUDO, and stores the highest number
 * applied. The methods share oCompany, lErrCode and sErrMsg, and free fetched COM objects with
 * Marshal.ReleaseComObject as they go.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;
using UDOFromXml.NewUserFields;
using SAPbobsCOM;



namespace UDOFromXml
{
    public class Manager
    {
        /// <summary>
        /// The live company connection, replaced by each ConnectToCompany call. Init, installUdo,
        /// UpdateFormUdo and the Add methods all go through it, so ConnectToCompany must run before
        /// them.
        /// </summary>
        public SAPbobsCOM.Company oCompany;
        /// <summary>
        /// Text of the last DI API error, read with GetLastErrorDescription after an Add or Update
        /// and used as the message of the exception thrown on failure.
        /// </summary>
        public string sErrMsg;
        /// <summary>
        /// Return code of the latest Connect, Add or Update call; zero means success, and the
        /// install methods throw when it is not zero.
        /// </summary>
        public long lErrCode;
        public long lRetCode;

        /// <summary>
        /// Lists company database names on a server without logging in: a separate Company object
        /// gets only the server name and database type, and GetCompanyList returns one row per
        /// company. serverType is cast straight to BoDataServerTypes, so it must be the numeric
        /// value of that enum member. An empty list comes back when the server reports no
        /// companies.
        /// </summary>
        public static List<string> GetAvailableCompanies(string server,int serverType)
        {
            SAPbobsCOM.Company oCompanyService = new SAPbobsCOM.Company();
            oCompanyService.Server = server;
            oCompanyService.DbServerType = (BoDataServerTypes)serverType;                        
            SAPbobsCOM.Recordset oRecordset = oCompanyService.GetCompanyList();
            List<string> companies = new List<string>();
            
            if (oRecordset.RecordCount > 0)
            {
               
                while (!oRecordset.EoF)
                {
                    // Only the first column is kept, and ToString turns whatever type the field
                    // holds into text.
                    companies.Add(oRecordset.Fields.Item(0).Value.ToString());
                    oRecordset.MoveNext();
                }
            }

            return companies;
        }

        #region "String To Enums"

        /// <summary>
        /// Case-insensitive check for "YES"; null and any other text give tNO. For example "yes"
        /// and "Yes" give tYES, while "Y" or "true" give tNO.
        /// </summary>
        public BoYesNoEnum YesOrNO(string str)
        {
            if (str != null)
                if (str.ToUpper() == "YES")
                    return BoYesNoEnum.tYES;
            return BoYesNoEnum.tNO;
        }

        /// <summary>
        /// Maps the XML type name to a DI field type by exact, case-sensitive match; null, unknown
        /// text and lowercase variants such as "numeric" all fall to db_Alpha.
        /// </summary>
        public SAPbobsCOM.BoFieldTypes FieldTypes(string str)
        {
            switch (str)
            {
                case "Memo":
                    return SAPbobsCOM.BoFieldTypes.db_Memo;
                case "Numeric":
                    return SAPbobsCOM.BoFieldTypes.db_Numeric;
                case "Date":
                    return SAPbobsCOM.BoFieldTypes.db_Date;
                case "Float":
                    return SAPbobsCOM.BoFieldTypes.db_Float;
                default:
                    return SAPbobsCOM.BoFieldTypes.db_Alpha;
            }
        }

        /// <summary>
        /// Case-sensitive map from a subtype name to BoFldSubTypes, with st_None for anything else.
        /// AddFieldsToTables and AddNewUserFields pick subtypes through GetSubType instead, whose
        /// labels differ, for instance "Telephone No." rather than "Phone".
        /// </summary>
        public BoFldSubTypes FieldSubTypes(string str)
        {
            switch (str)
            {
                case "Phone":
                    return BoFldSubTypes.st_Phone;
                case "Percentage":
                    return BoFldSubTypes.st_Percentage;
                case "Address":
                    return BoFldSubTypes.st_Address;
                case "Image":
                    return BoFldSubTypes.st_Image;
                case "Link":
                    return BoFldSubTypes.st_Link;
                case "Measurement":
                    return BoFldSubTypes.st_Measurement;
                case "Quantity":
                    return BoFldSubTypes.st_Quantity;
                case "Price":
                    return BoFldSubTypes.st_Price;
                case "Sum":
                    return BoFldSubTypes.st_Sum;
                case "Rate":
                    return BoFldSubTypes.st_Rate;
                case "Time":
                    return BoFldSubTypes.st_Time;
                default:
                    return BoFldSubTypes.st_None;
            }
        }

        /// <summary>
        /// Maps the XML table kind to a user-table type; any other value, including null, gives
        /// bott_NoObject.
        /// </summary>
        public BoUTBTableType TableDataType(string str)
        {
            switch (str)
            {
                case "MasterData":
                    return BoUTBTableType.bott_MasterData;
                case "MasterDataLines":
                    return BoUTBTableType.bott_MasterDataLines;
                case "Document":
                    return BoUTBTableType.bott_Document;
                case "DocumentLines":
                    return BoUTBTableType.bott_DocumentLines;
                default:
                    return BoUTBTableType.bott_NoObject;
            }
        }

        /// <summary>
        /// Only "Document" and "MasterData" map to an object type; anything else yields the enum
        /// value 0. AddUDO checks the name against the same two strings before calling this, so
        /// that path never receives the 0.
        /// </summary>
        public BoUDOObjType ObjectType(string str)
        {
            if (str == "Document")
                return BoUDOObjType.boud_Document;
            else if (str == "MasterData")
                return BoUDOObjType.boud_MasterData;
            return 0;
        }

        /// <summary>
        /// Picks a subtype from a label whose meaning depends on the field type already chosen. The
        /// result starts as st_None, so an unmatched label, or any db_Numeric field, keeps st_None.
        /// Example: "Rate" on a db_Float field gives st_Rate, but "Rate" on a db_Alpha field gives
        /// st_None.
        /// </summary>
        public void GetSubType(BoFieldTypes field, string str, out BoFldSubTypes subfield)
        {
            subfield = BoFldSubTypes.st_None;
            if (field == BoFieldTypes.db_Alpha)
            {
                if (str == "Address")
                    subfield = BoFldSubTypes.st_Address;
                else if (str == "Telephone No.")
                    subfield = BoFldSubTypes.st_Phone;
                else if (str == "Text")
                    subfield = BoFldSubTypes.st_None;
                else
                    subfield = BoFldSubTypes.st_None;
            }
            else if (field == BoFieldTypes.db_Date)
            {
                if (str == "Time")
                    subfield = BoFldSubTypes.st_Time;
                else if (str == "Date")
                    subfield = BoFldSubTypes.st_None;
            }
            else if (field == BoFieldTypes.db_Float)
            {
                if (str == "Rate")
                    subfield = BoFldSubTypes.st_Rate;
                else if (str == "Price")
                    subfield = BoFldSubTypes.st_Price;
                else if (str == "Quantity")
                    subfield = BoFldSubTypes.st_Quantity;
                else if (str == "Measure")
                    subfield = BoFldSubTypes.st_Measurement;
                else if (str == "Percent")
                    subfield = BoFldSubTypes.st_Percentage;
            }
            else if (field == BoFieldTypes.db_Memo)
            {
                if (str == "Link")
                    subfield = BoFldSubTypes.st_Link;
                else if (str == "Memo")
                    subfield = BoFldSubTypes.st_Image;
            }
        }

        /// <summary>
        /// Plain cast with no range check; the byte must equal the numeric value of the wanted
        /// BoDataServerTypes member.
        /// </summary>
        public BoDataServerTypes ServerType(byte serverNum)
        {
            return (BoDataServerTypes)serverNum;
        }

        /// <summary>
        /// Maps a numeric language code to BoSuppLangs; codes with no case, such as 0, 4, 33, 34
        /// and anything above 35, fall back to ln_English.
        /// </summary>
        public BoSuppLangs SuppLangs(byte lanNum)
        {
            switch (lanNum)
            {
                case 1:
                    return BoSuppLangs.ln_Hebrew;
                case 2:
                    return BoSuppLangs.ln_Arabic;
                case 3:
                    return BoSuppLangs.ln_English;
                case 5:
                    return BoSuppLangs.ln_Polish;
                case 6:
                    return BoSuppLangs.ln_English_Sg;
                case 7:
                    return BoSuppLangs.ln_Spanish_Pa;
                case 8:
                    return BoSuppLangs.ln_English_Gb;
                case 9:
                    return BoSuppLangs.ln_German;
                case 10:
                    return BoSuppLangs.ln_Serbian;
                case 11:
                    return BoSuppLangs.ln_Danish;
                case 12:
                    return BoSuppLangs.ln_Norwegian;
                case 13:
                    return BoSuppLangs.ln_Italian;
                case 14:
                    return BoSuppLangs.ln_Hungarian;
                case 15:
                    return BoSuppLangs.ln_Chinese;
                case 16:
                    return BoSuppLangs.ln_Dutch;
                case 17:
                    return BoSuppLangs.ln_Finnish;
                case 18:
                    return BoSuppLangs.ln_Greek;
                case 19:
                    return BoSuppLangs.ln_Portuguese;
                case 20:
                    return BoSuppLangs.ln_Swedish;
                case 21:
                    return BoSuppLangs.ln_English_Cy;
                case 22:
                    return BoSuppLangs.ln_French;
                case 23:
                    return BoSuppLangs.ln_Spanish;
                case 24:
                    return BoSuppLangs.ln_Russian;
                case 25:
                    return BoSuppLangs.ln_Spanish_La;
                case 26:
                    return BoSuppLangs.ln_Czech_Cz;
                case 27:
                    return BoSuppLangs.ln_Slovak_Sk;
                case 28:
                    return BoSuppLangs.ln_Korean_Kr;
                case 29:
                    return BoSuppLangs.ln_Portuguese_Br;
                case 30:
                    return BoSuppLangs.ln_Japanese_Jp;
                case 31:
                    return BoSuppLangs.ln_Turkish_Tr;
                case 32:
                    return BoSuppLangs.ln_Arabic;
                case 35:
                    return BoSuppLangs.ln_TrdtnlChinese_Hk;
                default:
                    return BoSuppLangs.ln_English;
            }
        }

        #endregion

        #region "Constructors"

        /// <summary>
        /// Connection settings kept by the constructor and copied onto a new Company object in
        /// ConnectToCompany.
        /// </summary>
        string SLDServer { get; set; }
        string Server { get; set; }
        string CompanyDB { get; set; }
        string UserName { get; set; }
        string Password { get; set; }
        string DbUserName { get; set; }
        string DbPassword { get; set; }
        byte ServerTypeNumber { get; set; }
        byte LanguageNumber { get; set; }
        /// <summary>
        /// Private, so a Manager can only be made with connection settings.
        /// </summary>
        private Manager() { }

        /// <summary>
        /// Only stores the settings; nothing connects until ConnectToCompany is called.
        /// </summary>
        public Manager(string sldServer,string server, string companydb, string username, string password, byte servertype, byte language)
        {
            SLDServer = sldServer;
            Server = server;
            CompanyDB = companydb;
            UserName = username;
            Password = password;
            ServerTypeNumber = servertype;
            LanguageNumber = language;
        }

        #endregion

        #region "Help Methods"

        /// <summary>
        /// Reads a full definition file into a Database and sorts its Versions in place with
        /// VersionComparer before returning it. installUdo orders the versions it applies by Number
        /// again, so the install order does not depend on this sort.
        /// </summary>
        public Database DeserializeXml(string xmlPath)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(Database));
            TextReader reader = new StreamReader(xmlPath);
            Database obj = (Database)serializer.Deserialize(reader);
            reader.Close();
            obj.Versions.Sort(new VersionComparer());
            return obj;
        }

        /// <summary>
        /// Same reading as DeserializeXml but for the newUserFields root, with no sorting.
        /// </summary>
        public newUserFields DeserializeXmlFieldsOnly(string xmlPath)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(newUserFields));
            TextReader reader = new StreamReader(xmlPath);
            newUserFields obj = (newUserFields)serializer.Deserialize(reader);
            reader.Close();
            return obj;
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a single-quoted SQL literal: A'B
        /// becomes A''B. Null stays null, which string.Format writes as empty text.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        #endregion

        #region "Connect and Install"


        /// <summary>
        /// Opens the connection from the stored settings, mapping the language byte through
        /// SuppLangs and the server type byte through ServerType. It does not throw on failure: the
        /// caller must check lErrCode, where zero means connected, and read sErrMsg for the reason.
        /// </summary>
        public void ConnectToCompany()
        {
            oCompany = new SAPbobsCOM.Company();
            oCompany.SLDServer = this.SLDServer;
            oCompany.Server = this.Server;
            oCompany.CompanyDB = this.CompanyDB;
            oCompany.UserName = this.UserName;
            oCompany.Password = this.Password;
            oCompany.language = SuppLangs(this.LanguageNumber);
            oCompany.DbUserName = this.DbUserName;
            oCompany.DbPassword = this.DbPassword;
            oCompany.DbServerType = ServerType(this.ServerTypeNumber);

            lErrCode = oCompany.Connect();
            int lErrCodeInt = Convert.ToInt32(lErrCode);
            // GetLastError writes its code into the local lErrCodeInt, which is then dropped, so
            // lErrCode keeps the value Connect returned and only the message is stored.
            oCompany.GetLastError(out lErrCodeInt, out sErrMsg);
        }

        /// <summary>
        /// Makes sure the tracking table CT_GEN_OUDO and its Version field exist, creating each
        /// only when GetByKey does not find it, so repeated calls change nothing. installUdo reads
        /// and writes this table, so Init must run before it. An Add failure throws with the DI API
        /// error text.
        /// </summary>
        public void Init()
        {
            UserTablesMD userTable = (UserTablesMD)oCompany.GetBusinessObject(BoObjectTypes.oUserTables);
            try
            {
                if (!userTable.GetByKey("CT_GEN_OUDO"))
                {
                    userTable.TableName = "CT_GEN_OUDO";
                    userTable.TableDescription = "CT_GEN_OUDO";
                    // A plain table with no object type; installUdo keeps one row per object code
                    // in it, holding that object's version.
                    userTable.TableType = BoUTBTableType.bott_NoObject;
                    lErrCode = userTable.Add();
                    sErrMsg = oCompany.GetLastErrorDescription();
                    if (lErrCode != 0) { sErrMsg = oCompany.GetLastErrorDescription(); throw new Exception(sErrMsg); };
                }
            }
            finally
            {
                // Released in finally, on success or failure, before the field metadata object
                // below is fetched, so the two metadata objects are never alive together.
                if (Marshal.IsComObject(userTable)) Marshal.ReleaseComObject(userTable);
                userTable = null;
                GC.Collect();
            }
            UserFieldsMD userField = (UserFieldsMD)oCompany.GetBusinessObject(BoObjectTypes.oUserFields);
            try
            {
                // The lookup uses the "@"-prefixed table name and field index 0, the first user
                // field of that table, while Add below takes the name without "@".
                if (!userField.GetByKey("@CT_GEN_OUDO", 0))
                {
                    userField.TableName = "CT_GEN_OUDO";
                    userField.Name = "Version";
                    userField.Description = "Current UDO Version";
                    userField.Type = BoFieldTypes.db_Alpha;
                    userField.SubType = BoFldSubTypes.st_None;
                    // Version text is limited to 10 characters, so stored version numbers must fit
                    // in that width.
                    userField.EditSize = 10;
                    lErrCode = userField.Add();
                    if (lErrCode != 0) { sErrMsg = oCompany.GetLastErrorDescription(); throw new Exception(sErrMsg); };
                }
            }
            finally
            {
                if (Marshal.IsComObject(userField)) Marshal.ReleaseComObject(userField);
                userField = null;
                GC.Collect();
            }
        }

        /// <summary>
        /// Applies one object definition. It loads the XML, takes 1 as the starting version when
        /// OUDO already lists the object's code, and lets a row in CT_GEN_OUDO override that. Every
        /// Version with a higher Number is then applied in ascending order, and the largest applied
        /// number is stored. Example: stored "2.5" with versions 1, 2, 3 and 3.5 applies 3 then 3.5
        /// and updates the row to 3.5. Any exception is rethrown with the same message and the
        /// original as inner exception.
        /// </summary>
        public void installUdo(string xml, string updateXml)
        {
            try
            {
                
                Database obj = DeserializeXml(xml);
                double installedVersion = 0;

                bool isUDOInstalled = UdoInstalled(obj);

                // Until a tracking row says otherwise, an object already registered in OUDO counts
                // as version 1, so versions numbered 1 or lower are skipped.
                if (isUDOInstalled)
                {
                    installedVersion = 1;
                }

                Recordset oRecordSet = (Recordset)oCompany.GetBusinessObject(BoObjectTypes.BoRecordset);

                oRecordSet.DoQuery(string.Format("SELECT \"U_Version\" FROM \"@CT_GEN_OUDO\" WHERE \"Code\" = '{0}'", EscapeSql(obj.Code)));

                bool isInstalled = false;
                double UDOVersion = installedVersion;

                // A tracking row overrides the starting version and switches the final write from
                // INSERT to UPDATE.
                if (oRecordSet.RecordCount > 0)
                {
                    Fields oFields = oRecordSet.Fields;
                    Field oField = oFields.Item(0);
                  
                    dynamic val = oField.Value;
                    // The field wrappers are released before parsing, since val already holds the
                    // value.
                    if (Marshal.IsComObject(oField)) Marshal.ReleaseComObject(oField);
                    if (Marshal.IsComObject(oFields)) Marshal.ReleaseComObject(oFields);

                    // The stored text is parsed with the invariant culture, so "3.5" reads as 3.5
                    // whatever the machine locale; text that is not a number throws a
                    // FormatException, which the catch below wraps.
                    installedVersion = double.Parse(val, System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                    isInstalled = true;
                }

                if (Marshal.IsComObject(oRecordSet)) Marshal.ReleaseComObject(oRecordSet);

                // Lazy query: Count, OrderBy and Max each run the filter again over obj.Versions.
                var UDOsToBeInstalled = obj.Versions.Where(ver => ver.Number > installedVersion);

                if (UDOsToBeInstalled.Count() > 0)
                {
                    // Each version runs tables first, then fields, then keys, then the object,
                    // because fields are added to those tables, keys name those columns and the
                    // object names those tables.
                    foreach (var ver in UDOsToBeInstalled.OrderBy(ti => ti.Number))
                    {
                        AddTables(ver);
                        AddFieldsToTables(ver);
                        AddKeysToTables(ver);
                        AddUDO(ver, isUDOInstalled);
                        // After a version that carries object entries, later versions update the
                        // object instead of adding it again.
                        if (ver.UserDefinedObject != null && ver.UserDefinedObject.Count > 0)
                            isUDOInstalled = true;
                    }

                    // Every applied version was greater than installedVersion, so this maximum is
                    // always above it.
                    UDOVersion = UDOsToBeInstalled.Max(ver=>ver.Number);
                }

                oRecordSet = (Recordset)oCompany.GetBusinessObject(BoObjectTypes.BoRecordset);

                // The row is rewritten only when the version rose; with nothing new it is left as
                // it is.
                if (isInstalled)
                {
                    if (UDOVersion > installedVersion)
                    {
                        oRecordSet.DoQuery(string.Format("UPDATE \"@CT_GEN_OUDO\" SET \"U_Version\" = '{0}' WHERE \"Code\" = '{1}'", UDOVersion.ToString(System.Globalization.CultureInfo.InvariantCulture.NumberFormat), EscapeSql(obj.Code)));
                    }
                }
                else
                {
                    // First record for this code, with the code also used as the row's Name. When
                    // no version is newer and the object is not registered, UDOVersion is still 0
                    // and "0" is stored.
                    oRecordSet.DoQuery(string.Format("INSERT INTO \"@CT_GEN_OUDO\" (\"Code\", \"Name\", \"U_Version\") VALUES ('{0}', '{1}', '{2}')", EscapeSql(obj.Code), EscapeSql(obj.Code), UDOVersion.ToString(System.Globalization.CultureInfo.InvariantCulture.NumberFormat)));
                }

                if (Marshal.IsComObject(oRecordSet)) Marshal.ReleaseComObject(oRecordSet);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// Counts OUDO rows whose Code matches the definition's code, so true means the
        /// user-defined object is already registered. The count is read as dynamic from the
        /// recordset's first field and compared with zero.
        /// </summary>
        private bool UdoInstalled(Database obj)
        {
            Recordset oRecordSet = (Recordset)oCompany.GetBusinessObject(BoObjectTypes.BoRecordset);
            oRecordSet.DoQuery(string.Format("SELECT COUNT(*) FROM \"OUDO\" WHERE \"Code\" = '{0}'", EscapeSql(obj.Code)));
            Fields oFields = oRecordSet.Fields;
            Field oField = oFields.Item(0);
            dynamic count = oField.Value;
            if (Marshal.IsComObject(oField)) Marshal.ReleaseComObject(oField);
            if (Marshal.IsComObject(oFields)) Marshal.ReleaseComObject(oFields);
            if (Marshal.IsComObject(oRecordSet)) Marshal.ReleaseComObject(oRecordSet);
            return count > 0;
        }

        /// <summary>
        /// Loads a fields-only definition with DeserializeXmlFieldsOnly and hands it to
        /// AddNewUserFields; failures are rethrown with the same message and the original as inner
        /// exception.
        /// </summary>
        public void InstallFields()
        {
            try
            {
                var obj = DeserializeXmlFieldsOnly("string");
                AddNewUserFields(obj);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// Replaces the stored form of an existing user-defined object with the contents of an XML
        /// file. The file is loaded into an XmlDocument, its InnerXml goes into FormSRF, and Update
        /// saves it. A nonzero result throws with the DI API message, after the metadata object has
        /// been released.
        /// </summary>
        public void UpdateFormUdo(string udoCode, string formfilePath)
        {
            XmlDocument soapEnvelopeXml = new XmlDocument();
            // A null XmlResolver keeps the loader from fetching external DTDs or entities the file
            // refers to.
            soapEnvelopeXml.XmlResolver = null;
            // true lets StreamReader pick the encoding from a byte order mark.
            using (StreamReader sr = new StreamReader(formfilePath, true))
            {
                soapEnvelopeXml.Load(sr);
            }

            UserObjectsMD oUserObjectMD = (UserObjectsMD)oCompany.GetBusinessObject(BoObjectTypes.oUserObjectsMD);
            oUserObjectMD.GetByKey(udoCode);

            oUserObjectMD.FormSRF = soapEnvelopeXml.InnerXml;

            lErrCode = oUserObjectMD.Update();
            sErrMsg = oCompany.GetLastErrorDescription();
            if (Marshal.IsComObject(oUserObjectMD)) Marshal.ReleaseComObject(oUserObjectMD);
            if(lErrCode!=0)
                throw new Exception(sErrMsg);
        }
        
        #endregion

        #region "Add UDO"
        /// <summary>
        /// Registers or updates a user-defined object from the first entry of
        /// obj.UserDefinedObject; other entries are ignored. Nothing happens when the list is empty
        /// or the entry's DataType is neither "MasterData" nor "Document". With installed true,
        /// GetByKey loads the existing definition so Update changes it; otherwise Add creates it. A
        /// nonzero result throws with the DI API error text.
        /// </summary>
        public void AddUDO(Version obj, bool installed=false)
        {
            if (obj.UserDefinedObject == null || obj.UserDefinedObject.Count == 0)
                return;
            int i = 0;
            int j = 0;
            int k = 0;
            // The two object kinds ObjectType maps; any other DataType ends the method with no
            // change.
            List<string> dataType = new List<string>(){"MasterData","Document"};
           
            int integer;            
            UserObjectsMD o_UserObjectMD = (UserObjectsMD)oCompany.GetBusinessObject(BoObjectTypes.oUserObjectsMD);
            if (installed == true)
            {                
                o_UserObjectMD.GetByKey(obj.UserDefinedObject[0].Code);
            }
            if (dataType.Contains(obj.UserDefinedObject[0].DataType))
            {
                o_UserObjectMD.ObjectType = ObjectType(obj.UserDefinedObject[0].DataType);
            } else {
                return;
            }
                o_UserObjectMD.Name = obj.UserDefinedObject[0].Name;
                // Empty strings leave these properties at their current value, which for an update
                // keeps what GetByKey loaded.
                if (obj.UserDefinedObject[0].Code != "")
                {
                    o_UserObjectMD.Code = obj.UserDefinedObject[0].Code;
                }
                if (obj.UserDefinedObject[0].Table != "")
                {
                    o_UserObjectMD.TableName = obj.UserDefinedObject[0].Table;
                }
                if (obj.UserDefinedObject[0].LogTable != "")
                {
                    o_UserObjectMD.LogTableName = obj.UserDefinedObject[0].LogTable;
                }
                o_UserObjectMD.CanCreateDefaultForm = YesOrNO(obj.UserDefinedObject[0].CreateForm);
                o_UserObjectMD.EnableEnhancedForm = YesOrNO(obj.UserDefinedObject[0].CreateHeaderStyleForm);
                o_UserObjectMD.RebuildEnhancedForm = BoYesNoEnum.tNO;
                o_UserObjectMD.UseUniqueFormType = YesOrNO(obj.UserDefinedObject[0].UseUniqueString);
                o_UserObjectMD.MenuItem = YesOrNO(obj.UserDefinedObject[0].CreateMenu);
                if (obj.UserDefinedObject[0].MenuId != "")
                {
                    o_UserObjectMD.MenuUID = obj.UserDefinedObject[0].MenuId;
                }
                // A parent menu id that is not an integer leaves FatherMenuID unchanged.
                if (Int32.TryParse(obj.UserDefinedObject[0].MenuParentId, out integer))
                {
                    o_UserObjectMD.FatherMenuID = integer;
                }
                
                o_UserObjectMD.MenuCaption = obj.UserDefinedObject[0].MenuCaption;
                // Menu position falls back to 1 when the XML value is missing or not an integer.
                o_UserObjectMD.Position = (Int32.TryParse(obj.UserDefinedObject[0].MenuPosition, out integer)) ? integer : 1;
                o_UserObjectMD.CanCancel = BoYesNoEnum.tYES;
                o_UserObjectMD.CanClose = BoYesNoEnum.tYES;
                // CanDelete is cast directly, so the XML value must be the numeric value of a
                // BoYesNoEnum member.
                o_UserObjectMD.CanDelete = (BoYesNoEnum)obj.UserDefinedObject[0].CanDelete;
                o_UserObjectMD.CanYearTransfer = BoYesNoEnum.tYES;
                o_UserObjectMD.CanFind = BoYesNoEnum.tYES;
                o_UserObjectMD.ManageSeries = BoYesNoEnum.tYES;
                o_UserObjectMD.CanLog = BoYesNoEnum.tYES;
                UserObjectMD_ChildTables childTables = o_UserObjectMD.ChildTables;
                for (; i < obj.UserDefinedObject[0].ChildObject.Count; i++)
                {
                    // The duplicate check covers the whole list, which does not change inside the
                    // loop, so any repeated child Code stops the loop on its first pass and no
                    // child table is added.
                    if (obj.UserDefinedObject[0].ChildObject.GroupBy(n => n.Code).Any(g => g.Count() > 1))
                    {
                        break;
                    }
                    childTables.TableName = obj.UserDefinedObject[0].ChildObject[i].Table;
                    childTables.LogTableName = obj.UserDefinedObject[0].ChildObject[i].LogTable;
                    childTables.Add();
                }
                if (Marshal.IsComObject(childTables)) Marshal.ReleaseComObject(childTables);
                UserObjectMD_FindColumns findClmns = o_UserObjectMD.FindColumns;
                for (; j < obj.UserDefinedObject[0].FindColumn.Count; j++)
                {
                    // Same rule for find columns: a repeated Name means none of them are added.
                    if (obj.UserDefinedObject[0].FindColumn.GroupBy(n => n.Name).Any(g => g.Count() > 1))
                    {
                        break;
                    }
                    findClmns.ColumnAlias = obj.UserDefinedObject[0].FindColumn[j].Name;
                    findClmns.ColumnDescription = obj.UserDefinedObject[0].FindColumn[j].Description;
                    findClmns.Add();
                }
                if (Marshal.IsComObject(findClmns)) Marshal.ReleaseComObject(findClmns);
                UserObjectMD_FormColumns formClmns = o_UserObjectMD.FormColumns;
                // The first form column is the key column, Code for master data and DocEntry for
                // documents, and the XML form columns follow it.
                if (ObjectType(obj.UserDefinedObject[0].DataType) == BoUDOObjType.boud_MasterData)
                {
                    formClmns.FormColumnAlias = "Code";
                    formClmns.FormColumnDescription = "Code";
                    formClmns.Add();
                }
                else
                {
                    formClmns.FormColumnAlias = "DocEntry";
                    formClmns.FormColumnDescription = "DocEntry";
                    formClmns.Add();
                }
                for (; (k < obj.UserDefinedObject[0].FormColumn.Count); k++)
                {
                    // Same duplicate rule for form columns; the key column above is still added.
                    if (obj.UserDefinedObject[0].FormColumn.GroupBy(n => n.Name).Any(g => g.Count() > 1))
                    {
                        break;
                    }
                    formClmns.FormColumnAlias = obj.UserDefinedObject[0].FormColumn[k].Name;
                    formClmns.FormColumnDescription = obj.UserDefinedObject[0].FormColumn[k].Description;
                    formClmns.Add();
                }
                if (Marshal.IsComObject(formClmns)) Marshal.ReleaseComObject(formClmns);
                // Update for an object loaded by GetByKey, Add for a new one.
                if (installed)
                {
                    lErrCode = o_UserObjectMD.Update();
                }
                else
                {
                    lErrCode = o_UserObjectMD.Add();
                }
                    
                // The metadata object is released before the error check; the message comes from
                // oCompany, so it is still available afterwards.
                if (Marshal.IsComObject(o_UserObjectMD)) Marshal.ReleaseComObject(o_UserObjectMD);
                if (0 != lErrCode)
                {
                    sErrMsg = oCompany.GetLastErrorDescription();
                    throw new Exception(sErrMsg);
                }          
        }
        #endregion

        #region "Add Tables"

        /// <summary>
        /// Creates or updates each user table in the version, choosing per table with GetByKey. The
        /// loop stops at the first table with an empty Name or DataType, so later tables are
        /// skipped: tables A, blank, B handle only A. A repeated table Name anywhere in the list
        /// stops the loop before any table is touched. A failed Add or Update throws after the
        /// metadata object is released.
        /// </summary>
        public void AddTables(Version obj)
        {
            UserTablesMD userTable = null;
            int i = 0;           
            BoUTBTableType dataType = BoUTBTableType.bott_NoObject;
            while (i < obj.Table.Count && !string.IsNullOrEmpty(obj.Table[i].Name) && !string.IsNullOrEmpty(obj.Table[i].DataType))
            {
                if (obj.Table.GroupBy(n => n.Name).Any(g => g.Count() > 1))
                {
                    break;
                }
                // A fresh metadata object per table, released before the next one is fetched.
                userTable = (UserTablesMD)oCompany.GetBusinessObject(BoObjectTypes.oUserTables);
                bool isInstalled = userTable.GetByKey(obj.Table[i].Name);
                userTable.TableName = obj.Table[i].Name;
                userTable.TableDescription = obj.Table[i].Description;
                dataType = TableDataType(obj.Table[i].DataType);
                userTable.TableType = dataType;
                if (!isInstalled)
                {
                    lErrCode = userTable.Add();
                }
                else
                {
                    lErrCode = userTable.Update();
                }
                sErrMsg = oCompany.GetLastErrorDescription();
                if (Marshal.IsComObject(userTable)) Marshal.ReleaseComObject(userTable);
                if (lErrCode != 0)
                {
                    throw new Exception(sErrMsg);
                }

                i++;
            }
        }
        #endregion

        #region "Add Fields To Tables"

        /// <summary>
        /// Creates new user fields and widens or extends existing ones, table by table.
        /// GetTableFields gives each table's existing aliases with their field ids, which decide
        /// between updating and adding. Columns are read until one has an empty Name or Type, and a
        /// repeated Name among a table's columns stops that table's loop before any column is
        /// handled. A nonzero result from Add or Update throws with the DI API error text.
        /// </summary>
        public void AddFieldsToTables(Version obj)
        {
            int i = 0;
            int j = 0;
            int k = 0;
            bool isDefault = true;

            UserFieldsMD uField = null;
            ValidValuesMD validValues = null;

            while (i < obj.Table.Count)
            {
                BoFieldTypes temp;

                Dictionary<string, int> existingFields = GetTableFields(obj.Table[i].Name);

                while (j < obj.Table[i].Column.Count && !string.IsNullOrEmpty(obj.Table[i].Column[j].Name) && !string.IsNullOrEmpty(obj.Table[i].Column[j].Type))
                {

                    uField = (UserFieldsMD)oCompany.GetBusinessObject(BoObjectTypes.oUserFields);

                    if (obj.Table[i].Column.GroupBy(n => n.Name).Any(g => g.Count() > 1))
                    {
                        break;
                    }

                    bool isInstalled = existingFields.ContainsKey(obj.Table[i].Column[j].Name);

                    int lengthInt;

                    // A missing or non-numeric Length gives 30.
                    if (!int.TryParse(obj.Table[i].Column[j].Length, out lengthInt))
                    {
                        lengthInt = 30;
                    }

                    

                    if (isInstalled)
                    {
                        // GetByKey takes the "@"-prefixed table name and the field id found in
                        // CUFD.
                        string tTableName = string.Format("@{0}", obj.Table[i].Name);
                        uField.GetByKey(tTableName, existingFields[obj.Table[i].Column[j].Name]);
                        bool isUpdate = false;
                        bool sizeChanged = false;


                        // Size only grows, and only for alpha and numeric fields: EditSize 20 with
                        // Length 50 becomes 50, while Length 10 leaves it at 20.
                        if (uField.Type == BoFieldTypes.db_Alpha || uField.Type == BoFieldTypes.db_Numeric)
                        {
                            if (uField.EditSize < lengthInt)
                            {
                                uField.EditSize = lengthInt;
                                isUpdate = true;
                                sizeChanged = true;
                            }
                        }



                        // When the size changed in this pass, valid values are not touched, so one
                        // Update carries only one kind of change.
                        if (!sizeChanged && obj.Table[i].Column[j].ValidValue.Count > 0)
                        {
                            validValues = uField.ValidValues;

                            Dictionary<string, string> existingVV = new Dictionary<string, string>();

                            var columnValidValues = obj.Table[i].Column[j].ValidValue;

                            // Walks the stored valid values, replacing a description whose code
                            // appears in the XML with a different description, and records every
                            // stored code in existingVV.
                            for (int validValue = 0; validValue < validValues.Count; validValue++)
                            {
                                validValues.SetCurrentLine(validValue);

                                ValidValue currentValidValueFromXml = columnValidValues.FirstOrDefault(v => v.Code.Equals(validValues.Value));

                                if (currentValidValueFromXml != null && !validValues.Description.Equals(currentValidValueFromXml.Description))
                                {
                                    validValues.Description = currentValidValueFromXml.Description;
                                    isUpdate = true;
                                }

                                existingVV.Add(validValues.Value, validValues.Description);
                            }

                            // Codes present in the XML but not stored yet; this query is lazy and
                            // runs again on each use.
                            var newValidValues = columnValidValues.Where(v => !existingVV.ContainsKey(v.Code));

                            if (newValidValues.Count() > 0)
                            {
                                // Moves to the last stored line; if it already holds a value, Add
                                // opens an empty line first so the first new value does not
                                // overwrite it.
                                validValues.SetCurrentLine(validValues.Count - 1);

                                if (!string.IsNullOrEmpty(validValues.Value))
                                {
                                    validValues.Add();
                                }

                                // Each new code and description are written to the current line
                                // and then added.
                                foreach (var newValidValue in newValidValues)
                                {
                                    validValues.Value = newValidValue.Code;
                                    validValues.Description = newValidValue.Description;
                                    validValues.Add();
                                }

                                isUpdate = true;
                            }
                        }

                        // Update runs only when the size or the valid values changed; an unchanged
                        // field makes no call.
                        if (isUpdate)
                        {
                            lErrCode = uField.Update();
                        }
                    }
                    else
                    {
                        // New field: TableName is given without "@", and the subtype is chosen
                        // from the type set just before.
                        uField.TableName = obj.Table[i].Name;
                        uField.Name = obj.Table[i].Column[j].Name;
                        uField.Description = obj.Table[i].Column[j].Description;
                        uField.EditSize = lengthInt;
                        temp = FieldTypes(obj.Table[i].Column[j].Type);
                        uField.Type = temp;
                        BoFldSubTypes theMiddleSubtype;
                        GetSubType(uField.Type, obj.Table[i].Column[j].SubType, out theMiddleSubtype);
                        uField.SubType = theMiddleSubtype;
                        BoYesNoEnum manConvert = YesOrNO(obj.Table[i].Column[j].IsMandatory);
                        uField.Mandatory = manConvert;
                        // With no valid values the default is always applied; with valid values it
                        // is applied only when DefaultValue equals one of the codes added.
                        // Example: codes Y and N with default "Y" set the default; default "X"
                        // does not.
                        isDefault = obj.Table[i].Column[j].ValidValue.Count == 0;
                        validValues = uField.ValidValues;
                        if (obj.Table[i].Column[j].ValidValue.Count > 0)
                        {
                            // Valid values are read until an empty Code, and a repeated Code stops
                            // the loop before any value is added.
                            while (k < obj.Table[i].Column[j].ValidValue.Count && !string.IsNullOrEmpty(obj.Table[i].Column[j].ValidValue[k].Code))
                            {
                                if (obj.Table[i].Column[j].ValidValue.GroupBy(n => n.Code).Any(g => g.Count() > 1))
                                {
                                    break;
                                }
                                validValues.Value = obj.Table[i].Column[j].ValidValue[k].Code;
                                validValues.Description = obj.Table[i].Column[j].ValidValue[k].Description;
                                if (obj.Table[i].Column[j].ValidValue[k].Code == obj.Table[i].Column[j].DefaultValue)
                                {
                                    isDefault = true;
                                }
                                validValues.Add();
                                k++;
                            }
                        }
                        if (isDefault)
                        {
                            uField.DefaultValue = obj.Table[i].Column[j].DefaultValue;
                        }

                        if (Marshal.IsComObject(validValues)) Marshal.ReleaseComObject(validValues);
                        lErrCode = uField.Add();
                    }
                    // j moves to the next column and k resets for that column's valid values; j
                    // itself resets for each table below.
                    j++;
                    k = 0;

                    if (Marshal.IsComObject(uField)) Marshal.ReleaseComObject(uField);

                    if (lErrCode != 0)
                    {
                        sErrMsg = oCompany.GetLastErrorDescription();
                        throw new Exception(sErrMsg);
                    }
                }
                i++;
                j = 0;
            }
        }
        #endregion

        #region "Add Keys to Tables"

        /// <summary>
        /// Adds the keys listed for each table, with one new UserKeysMD per key. Keys are read
        /// until one has an empty Name, and key columns until one has an empty Name; a repeated key
        /// Name, or a repeated column Name within a key, stops that loop before any entry is
        /// handled. A nonzero Add result throws with the DI API error text.
        /// </summary>
        public void AddKeysToTables(Version obj)
        {
            UserKeysMD vr = null;
            UserKeysMD_Elements el = null;
            int i = 0;
            int j = 0;
            int l = 0;
            for (; i < obj.Table.Count; i++)
            {
                while (j < obj.Table[i].Key.Count && !string.IsNullOrEmpty(obj.Table[i].Key[j].Name))
                {
                    if (obj.Table[i].Key.GroupBy(n => n.Name).Any(g => g.Count() > 1))
                    {
                        break;
                    }
                    vr = (UserKeysMD)oCompany.GetBusinessObject(BoObjectTypes.oUserKeys);
                    el = vr.Elements;
                    while (l < obj.Table[i].Key[j].KeyColumn.Count && !string.IsNullOrEmpty(obj.Table[i].Key[j].KeyColumn[l].Name))
                    {
                        if (obj.Table[i].Key[j].KeyColumn.GroupBy(n => n.Name).Any(g => g.Count() > 1))
                        {
                            break;
                        }
                        el.ColumnAlias = obj.Table[i].Key[j].KeyColumn[l].Name;
                        el.Add();
                        l++;
                    }
                    vr.KeyName = obj.Table[i].Key[j].Name;
                    vr.Unique = YesOrNO(obj.Table[i].Key[j].IsUnique);
                    vr.TableName = obj.Table[i].Name;
                    // Add runs only when the element collection's Count is above 1; otherwise the
                    // key is dropped with no error.
                    if (el.Count > 1)
                    {
                        lErrCode = vr.Add();
                        sErrMsg = oCompany.GetLastErrorDescription();
                        if (lErrCode != 0)
                        {
                            throw new Exception(sErrMsg);
                        }
                    }
                    // Moves to the next key and resets the column index; the key's COM objects are
                    // released right after.
                    j++;
                    l = 0;

                    if (Marshal.IsComObject(el)) Marshal.ReleaseComObject(el);
                    if (Marshal.IsComObject(vr)) Marshal.ReleaseComObject(vr);
                }
                j = 0;
            }
        }
        #endregion

        #region "Install Fields"
        /// <summary>
        /// Adds every field listed in a newUserFields definition, calling Add for each one without
        /// looking up existing fields. Tables are read until one has an empty Name and fields until
        /// one has an empty Name; a repeated field Name in a table stops that table's loop before
        /// any field is added. Size comes from Length, 30 when it is missing or not an integer, and
        /// the subtype comes from GetSubType using the type just set. A nonzero Add result throws
        /// with the DI API error text.
        /// </summary>
        public void AddNewUserFields(newUserFields obj)
        {
            int integer;
            bool flag = true;
            UserFieldsMD userField = null;
            ValidValuesMD validValues = null;
            int i = 0;
            int j = 0;
            int k = 0;
            while (i < obj.Version.Table.Count && !string.IsNullOrEmpty(obj.Version.Table[i].Name))
            {
                while (j < obj.Version.Table[i].UserField.Count && !string.IsNullOrEmpty(obj.Version.Table[i].UserField[j].Name))
                {
                    if (obj.Version.Table[i].UserField.GroupBy(n => n.Name).Any(g => g.Count() > 1))
                    {
                        break;
                    }
                    userField = (UserFieldsMD)oCompany.GetBusinessObject(BoObjectTypes.oUserFields);
                    userField.TableName = obj.Version.Table[i].Name;
                    userField.Name = obj.Version.Table[i].UserField[j].Name;
                    userField.Description = obj.Version.Table[i].UserField[j].Description;
                    if (int.TryParse(obj.Version.Table[i].UserField[j].Length, out integer))
                    {
                        userField.Size = integer;
                    }
                    else
                    {
                        userField.Size = 30;
                    }

                    BoFieldTypes temp = FieldTypes(obj.Version.Table[i].UserField[j].Type);
                    userField.Type = temp;
                    BoFldSubTypes theMiddleSubtype;
                    GetSubType(userField.Type, obj.Version.Table[i].UserField[j].Subtype, out theMiddleSubtype);
                    userField.SubType = theMiddleSubtype;
                    BoYesNoEnum manConvert = YesOrNO(obj.Version.Table[i].UserField[j].IsMandatory);
                    userField.Mandatory = manConvert;

                    // flag starts true for each field; the first valid value added sets it false,
                    // and a code equal to DefaultValue sets it true again, so with valid values
                    // the default is applied only when it matches one of them.
                    flag = true;

                    if (obj.Version.Table[i].UserField[j].ValidValue.Count > 0)
                    {
                        validValues = userField.ValidValues;
                        while (k < obj.Version.Table[i].UserField[j].ValidValue.Count && !string.IsNullOrEmpty(obj.Version.Table[i].UserField[j].ValidValue[k].Code))
                        {
                            if (obj.Version.Table[i].UserField[j].ValidValue.GroupBy(n => n).Any(g => g.Count() > 1))
                            {
                                break;
                            }
                            flag = false;
                            validValues.Value = obj.Version.Table[i].UserField[j].ValidValue[k].Code;
                            validValues.Description = obj.Version.Table[i].UserField[j].ValidValue[k].Description;
                            if (obj.Version.Table[i].UserField[j].ValidValue[k].Code == obj.Version.Table[i].UserField[j].DefaultValue)
                            {
                                flag = true;
                            }
                            validValues.Add();
                            k++;
                        }

                        if (Marshal.IsComObject(validValues)) Marshal.ReleaseComObject(validValues);
                    }
                    if (flag)
                    {
                        userField.DefaultValue = obj.Version.Table[i].UserField[j].DefaultValue;
                    }
                    // j and k move on before Add; the current field's values are already set on
                    // userField, so the counters no longer matter for it.
                    j++;
                    k = 0;
                    lErrCode = userField.Add();
                    sErrMsg = oCompany.GetLastErrorDescription();

                    if (Marshal.IsComObject(userField)) Marshal.ReleaseComObject(userField);

                    if (lErrCode != 0)
                    {
                        throw new Exception(sErrMsg);
                    }
                }
                i++;
                j = 0;
            }
        }
        #endregion

        #region "Existing fields"
        /// <summary>
        /// Maps each user field alias of the given table to its FieldID, read from CUFD where
        /// TableID is "@" plus the name. AddFieldsToTables passes that id to GetByKey. A table with
        /// no user fields gives an empty map, and a repeated alias keeps the last id read.
        /// </summary>
        public Dictionary<string, int> GetTableFields(string tabelName)
        {

            Dictionary<string, int> dict = new Dictionary<string, int>();
            string query = string.Format("SELECT \"AliasID\", \"FieldID\" FROM \"CUFD\" WHERE \"TableID\" = '@{0}'", EscapeSql(tabelName));

            Recordset oRecordSet = (Recordset)oCompany.GetBusinessObject(BoObjectTypes.BoRecordset);

            oRecordSet.DoQuery(query);
            if (oRecordSet.RecordCount > 0)
            {
                SAPbobsCOM.Fields oFields = oRecordSet.Fields;
                Field aliasField;
                int fieldId;
                while (!oRecordSet.EoF)
                {
                    // Both column wrappers are fetched and released within each row, so none are
                    // held across MoveNext.
                    aliasField = oFields.Item(0);
                    string alias = aliasField.Value.ToString();
                    if (Marshal.IsComObject(aliasField)) Marshal.ReleaseComObject(aliasField);

                    Field idField = oFields.Item(1);
                    // FieldID arrives as dynamic and is assigned to int, so a value that cannot
                    // convert throws at run time.
                    fieldId = idField.Value;
                    if (Marshal.IsComObject(idField)) Marshal.ReleaseComObject(idField);

                    dict[alias] = fieldId;
                    oRecordSet.MoveNext();
                }
                if (Marshal.IsComObject(oFields)) Marshal.ReleaseComObject(oFields);
            }

            if (Marshal.IsComObject(oRecordSet)) Marshal.ReleaseComObject(oRecordSet);
            return dict;
        }
        #endregion
    }
}
