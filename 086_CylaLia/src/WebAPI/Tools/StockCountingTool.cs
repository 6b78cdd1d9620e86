/*
 * Writes a license plate's item lines to an inventory register, a user-defined object reached
 * through the SAP Business One DI API general service "CT_WMS_OIRG". It either loads an existing
 * register by code or creates a new one with a generated code and a link to the target document.
 * It then appends one inbound line per item of the plate and adds or updates the register. An
 * error reported by the company object is raised as an exception.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.Connection;
using CylaLia.WebAPI.Model.BusinessItem;
using OpenNETCF.IoC;
using System;

namespace CylaLia.WebAPI.Tools
{
    public class StockCountingTool
    {
        public const int InventoryCountingObjCode = 1470000065;

        /// <summary>
        /// An empty existingRegisterCode creates a new register, and baseDocEntry and baseDocType
        /// are stored only in that case; a non-empty code loads that register and adds lines to it.
        /// </summary>
        public static void SaveSUInventoryRegister(WMSConnection conn, LicensePlate licensePlate, int baseDocEntry, int baseDocType, string existingRegisterCode = "")
        {
            var generator = RootWorkItem.Items.Get<CodeGenerator>("CT_WMS_OIRG");
            var company = conn.Company.GetCompanyService();
            var invReg = company.GetGeneralService("CT_WMS_OIRG");
            GeneralData entity = null;
            if (!string.IsNullOrEmpty(existingRegisterCode))
            {
                GeneralDataParams parameters = (GeneralDataParams)invReg.GetDataInterface(GeneralServiceDataInterfaces.gsGeneralDataParams);
                parameters.SetProperty("Code", existingRegisterCode);
                entity = invReg.GetByParams(parameters);
            }
            else
            {
                entity = (GeneralData)invReg.GetDataInterface(GeneralServiceDataInterfaces.gsGeneralData);
                entity.SetProperty("U_TrgDocEnt", baseDocEntry);
                entity.SetProperty("U_TrgDocType", baseDocType);
                var code = generator.GenerateCode(conn);
                entity.SetProperty("Code", code);
            }
            // Lines are added to the register's CT_WMS_IRG1 child collection.
            var cItem = entity.Child("CT_WMS_IRG1");

            try
            {
                var line = 1;
                // The license plate must have at least one child; only the properties of the first
                // child become lines.
                for (int i = 0; i < licensePlate.Childs[0].Properties.Count; i++)
                {
                    var prop = licensePlate.Childs[0].Properties[i];
                    var line1 = cItem.Add();
                    line1.SetProperty("U_ItemCode", prop["ItemCode"]);
                    line1.SetProperty("U_WhsCode", licensePlate.Header["WhsCode"]);
                    line1.SetProperty("U_LplCode", licensePlate["Code"]);
                    // Numbering starts at 1 on every call, even when lines are appended to an
                    // existing register.
                    line1.SetProperty("U_LplLineId", line);
                    line1.SetProperty("U_Quantity", prop["Quantity"]);
                    line1.SetProperty("U_Direction", "IN");
                    line++;
                }
                conn.Company.GetLastErrorCode();
                if (!string.IsNullOrEmpty(existingRegisterCode))
                {
                    invReg.Update(entity);
                }
                else
                {
                    invReg.Add(entity);
                }

                // A positive error code raises an exception that carries both the SAP code and its
                // description.
                if (conn.Company.GetLastErrorCode() > 0)
                {
                    throw new Exception($"Inventory register saving error with SAP code: {conn.Company.GetLastErrorCode()} and message: {conn.Company.GetLastErrorDescription()}");
                }
            }
            finally
            {
                // The company service is released whether the save succeeds or throws.
                company.Dispose();
            }
        }
    }
}
