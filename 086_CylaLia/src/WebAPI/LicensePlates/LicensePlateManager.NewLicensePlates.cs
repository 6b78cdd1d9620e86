/*
 * Creates, saves and loads license plate records stored in the CT_WMS_OSTU user-defined object,
 * whose item lines live in the CT_WMS_STU1 child table. GetNewLicensePlate and GetLicensePlate
 * both shape an in-memory LicensePlate from the BOLicensePlate.xml business object definition. The
 * first fills it with a newly generated code and optional SSCC, and the second copies the header
 * fields and lines from the stored record. SaveTmpLpl writes such an in-memory item through the
 * general service, while CreateNewSUFromStockCounting creates a record directly through the
 * IStorageUnit object and returns its code. The InDB flag records whether a plate is already in
 * the database.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.Base.Tools.SSCC;
using CylaLia.Connection;
using CylaLia.Core2;
using CylaLia.Core2.Beans;
using CylaLia.Tools;
using CylaLia.WebAPI.Model.BO;
using CylaLia.WebAPI.Model.BusinessItem;
using CylaLia.WebAPI.Tools;
using CylaLia.WMS.API.BusinessObjects.StorageUnit;
using System;
using System.Data.SqlTypes;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace CylaLia.WebAPI.LicensePlates
{
    public partial class LicensePlateManager
    {
        /// <summary>
        /// Writes an unsaved plate as a new record with status "CR". It reads lines from Childs[0],
        /// so the item needs at least one child collection; GetNewLicensePlate provides one.
        /// </summary>
        public static void SaveTmpLpl(WMSConnection conn, BusinessItem licensePlate)
        {
            CompanyService companyService = conn.Company.GetCompanyService();
            GeneralService oGeneralService = companyService.GetGeneralService("CT_WMS_OSTU");

            GeneralData licensePlateCdtMd = (GeneralData)oGeneralService.GetDataInterface(GeneralServiceDataInterfaces.gsGeneralData);

            GeneralDataCollection oChildren = licensePlateCdtMd.Child("CT_WMS_STU1");

            // Only header properties with a non-empty DBField reach the database; the others stay
            // in memory only.
            foreach (PropertyInfo headerPI in licensePlate.BusinessObject.Header)
            {
                if (!string.IsNullOrEmpty(headerPI.DBField))
                {
                    licensePlateCdtMd.SetProperty(headerPI.DBField, licensePlate.Header[headerPI.Name]);
                }
            }
            // Code and U_Code are written after the header loop, so they override any value the
            // mapping put in those fields.
            var code = licensePlate["Code"];
            licensePlateCdtMd.SetProperty("Code", code);
            licensePlateCdtMd.SetProperty("U_Code", code);
            licensePlateCdtMd.SetProperty("U_Status", "CR");
           
            // Only ItemCode and Quantity are stored per line; GetLicensePlate reads more line
            // fields than are written here.
            foreach (SubBusinessItemContainer sbProperty in licensePlate.Childs[0].Properties)
            {
                var oChild = oChildren.Add();
                oChild.SetProperty("U_ItemCode", sbProperty["ItemCode"]);
                oChild.SetProperty("U_Quantity", sbProperty["Quantity"]);
            }

            oGeneralService.Add(licensePlateCdtMd);

            // The service is disposed before the error check, which reads the last error from the
            // company connection rather than from the service.
            companyService.Dispose();

            if (conn.Company.GetLastErrorCode() > 0)
                throw new Exception("Cannot create license plate: " + conn.Company.GetLastErrorDescription());
            // InDB is set only when no error code was reported, so a failed save leaves the item
            // marked as unsaved.
            licensePlate["InDB"] = true;
        }


        /// <summary>
        /// Creates an open ("O") storage unit and returns its generated code. The SSCC is generated
        /// with all four context strings empty.
        /// </summary>
        public static string CreateNewSUFromStockCounting(WMSConnection conn, string whs, int binAbs, string masterSUCode)
        {
            var code = CodeGenerator.GetGenerator_CT_WMS_OSTU_UCode(conn).GenerateCode(conn);

            var oSSCCTools = new SSCCTools();
            var sscc = oSSCCTools.GenerateSSCC(conn, string.Empty, string.Empty, string.Empty, string.Empty);


            var oLicensePlate = CoreManager.GetUDO(conn.Token, "CT_WMS_OSTU") as IStorageUnit;
            oLicensePlate.Code = code;
            oLicensePlate.U_Code = code;
            oLicensePlate.U_Status = "O";
            oLicensePlate.U_SSCC = sscc;

            oLicensePlate.U_WhsCode = whs;

            // A negative bin entry is clamped to 0, and 0 means no bin: for example, -5 becomes 0,
            // no bin code is looked up, and U_BinAbs is stored as 0.
            if (binAbs < 0)
                binAbs = 0;
            if (binAbs > 0)
            {
                var binCode = CylaLia.Base.Extensions.Warehouse.WarehouseExtensions.BinCode(conn, binAbs);
                oLicensePlate.U_BinCode = binCode;
            }
            oLicensePlate.U_BinAbs = binAbs;


            // The parent link is set only when a master code is given, so an empty or null value
            // leaves the unit without a parent.
            if (!string.IsNullOrEmpty(masterSUCode))
            {
                oLicensePlate.U_Parent = masterSUCode;
            }

            oLicensePlate.Add();
            oLicensePlate.Dispose();

            if (conn.Company.GetLastErrorCode() > 0)
                throw new Exception("Cannot create license plate: " + conn.Company.GetLastErrorDescription());

            return code;
        }

        /// <summary>
        /// Builds a plate in memory only, with InDB false; nothing is written until SaveTmpLpl is
        /// called. The optional context arguments are passed straight to SSCC generation.
        /// </summary>
        public static LicensePlate GetNewLicensePlate(WMSConnection conn, bool generateSSCC = true
                                                          , string transaction = "", string baseDocEntry = ""
                                                          , string cardCode = "", string whsCode = "")
        {

            LicensePlate oLicensePlate = null;
            BusinessObject oBO = null;

            var oSerializer = new XmlSerializer(typeof(BusinessObject));
            // The business object definition is read from disk on each call, and the same file is
            // used by GetLicensePlate.
            using (XmlReader oXmlReader = XmlReader.Create(Path.Combine(FileTools.GetBusinessObjectsFolder(), "LicensePlates\\BOLicensePlate.xml")))
            {
                oBO = ((BusinessObject)oSerializer.Deserialize(oXmlReader));
            }

            var code = CodeGenerator.GetGenerator_CT_WMS_OSTU_UCode(conn).GenerateCode(conn);

            oLicensePlate = new LicensePlate(oBO);
            oLicensePlate["Code"] = code;
            oLicensePlate["U_Code"] = code;
            // The one generated code fills Code, U_Code and SUCode.
            oLicensePlate["SUCode"] = code;
            oLicensePlate["DocumentType"] = "SU";
            oLicensePlate["ShowSUHeader"] = false;

            if (generateSSCC)
            {
                var oSSCCTools = new SSCCTools();
                var sscc = oSSCCTools.GenerateSSCC(conn, transaction, baseDocEntry, cardCode, whsCode);
                oLicensePlate["SSCC"] = sscc;
            }

            // An empty child collection is added so that Childs[0] exists when SaveTmpLpl iterates
            // lines.
            oLicensePlate.Childs.Add(new Model.BusinessItem.SubBusinessItem());
            oLicensePlate["InDB"] = false;

            return oLicensePlate;
        }

        /// <summary>
        /// By default, code is matched against U_Code to find the record's Code. When
        /// skipCodeSearch is true, it is used as the Code directly. Returns null when no code
        /// results.
        /// </summary>
        public static LicensePlate GetLicensePlate(WMSConnection conn, string code, bool skipCodeSearch = false)
        {
            LicensePlate oLicensePlate = null;
            BusinessObject oBO = null;

            var oSerializer = new XmlSerializer(typeof(BusinessObject));
            using (XmlReader oXmlReader = XmlReader.Create(Path.Combine(FileTools.GetBusinessObjectsFolder(), "LicensePlates\\BOLicensePlate.xml")))
            {
                oBO = ((BusinessObject)oSerializer.Deserialize(oXmlReader));
            }

            oLicensePlate = new LicensePlate(oBO);


            var oCompanyService = conn.Company.GetCompanyService();
            GeneralService oGeneralService = oCompanyService.GetGeneralService("CT_WMS_OSTU");
            GeneralDataParams oLicensePlateParams = (GeneralDataParams)oGeneralService.GetDataInterface(GeneralServiceDataInterfaces.gsGeneralDataParams);

            var licensePlateCode = code;

            if (!skipCodeSearch)
            {
                // Single quotes are doubled so the value stays inside the N'...' literal; a null
                // code produces an empty literal.
                licensePlateCode = conn.ExecuteScalar<string>($@"SELECT ""Code"" FROM ""@CT_WMS_OSTU"" WHERE ""U_Code"" = N'{code?.Replace("'", "''")}'");
            }

            if (string.IsNullOrEmpty(licensePlateCode))
                return null;

            oLicensePlateParams.SetProperty("Code", licensePlateCode);

            GeneralData licensePlateCdtMd = oGeneralService.GetByParams(oLicensePlateParams);

            foreach (PropertyInfo headerPI in oBO.Header)
            {
                if (!string.IsNullOrEmpty(headerPI.DBField))
                {
                    oLicensePlate[headerPI.Name] = licensePlateCdtMd.GetProperty(headerPI.DBField);
                }
            }

            oLicensePlate["U_Code"] = licensePlateCdtMd.GetProperty("U_Code");

            // Status comes from the header mapping above and is compared case-insensitively, so a
            // stored "c" also counts as closed and throws.
            if (oLicensePlate["Status"].ToString().Equals("C",StringComparison.InvariantCultureIgnoreCase))
                throw new Exception(string.Format("License Plate {0} is closed", oLicensePlate["Code"]));


            oLicensePlate["InDB"] = true;
            GeneralDataCollection oLines = licensePlateCdtMd.Child("CT_WMS_STU1");

            var rows = new SubBusinessItem();
            oLicensePlate.Childs.Add(rows);

            // Each stored line becomes one row in the single child collection, in stored order.
            for (int i = 0; i < oLines.Count; i++)
            {
                var line = oLines.Item(i);

                var row = new SubBusinessItemContainer();

                row["ItemCode"] = line.GetProperty("U_ItemCode");
                row["Quantity"] = line.GetProperty("U_Quantity");
                row["ManType"] = line.GetProperty("U_ManageType");
                row["ItemType"] = line.GetProperty("U_ItemType");
                row["ManByAbs"] = line.GetProperty("U_SnOrBtnAbs");
                rows.Properties.Add(row);
            }

            oCompanyService.Dispose();

            return oLicensePlate;
        }
    }
}
