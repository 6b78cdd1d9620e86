/*
 * Creates a new storage unit from one action, then makes sure an IRG header exists for its
 * pick-and-pack entry. The unit gets a generated Code, the action's SUCode, the SSCC, status "CR"
 * and any user fields that match its U_ fields. It is added with the row at position 0 removed.
 * AddInventoryRegisterHeader runs only after that add succeeds. Its result becomes the action's
 * result, so a failure in the header step reports Error even though the unit was added.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.Connection;
using CylaLia.Core2;
using CylaLia.Core2.Beans;
using CylaLia.Core2.Connection;
using CylaLia.WMS.API.BusinessObjects.StorageUnit;
using CylaLia.WMS.API.Queries.Items;
using CylaLia.WMS.API.Services.PickAndPack;
using CylaLia.WMS.API.Services.SUAction.Options;
using CylaLia.WMS.API.Tools;
using System;
using System.Linq;

namespace CylaLia.WMS.API.Services.SUAction.Strategies.Actions
{
    public class NewSUAction : ProcessBaseAction<StorageUnitAction>
    {

        public NewSUAction()
        {

        }

        public override ActionResult<StorageUnitAction> Execute(StorageUnitAction action, WMSConnection conn, ProcessOptions par)
        {

            CreateSUOptions options = par as CreateSUOptions;
            if (options is null)
            {
                return ActionResult<StorageUnitAction>.Error(action, "Incorect options type");
            }

            IStorageUnit su = null;
            try
            {
                su = CoreManager.GetUDO(conn.Token, "CT_WMS_OSTU") as IStorageUnit;
                var codeGen = new UDOCodeGeneratorEx(su, false, "Code");
                su.Code = codeGen.NextCode();
                su.U_Code = action.SUCode;
                su.U_SSCC = options.SSCC;
                su.U_Status = "CR";

                // A null UserFields throws here and comes back as an Error result. Fields whose
                // value is null, or that have no U_-prefixed counterpart on the unit, are skipped
                // without notice.
                foreach (var field in options.UserFields)
                {
                    if (field.Value is not null)
                    {
                        if (su.UDFItems.Contains($@"U_{field.Name}"))
                        {
                            if (field.Value is not null)
                            {
                                su.UDFItems.Item($@"U_{field.Name}").Value = field.Value;
                            }
                        }
                    }
                }

                // Drops the row at position 0 so the unit is added without that starting line.
                su.StorageUnitLines.DelRowAtPos(0);
                su.Add();
            }
            catch (Exception ex)
            {
                return ActionResult<StorageUnitAction>.Error(action, ex.Message);
            }
            finally
            {
                su?.Dispose();
            }
            // Reached only when the unit was added without an exception; the unit object is
            // already disposed by then.
            return AddInventoryRegisterHeader(action, conn, options);
        }

        /// <summary>
        /// Adds a register header for document type 156 and this entry only when the lookup finds
        /// none, using a code from IRGCodeGenerator and status "C". An existing header is left as
        /// it is and still yields Ok; any exception yields Error, and the company service is
        /// disposed on both paths.
        /// </summary>
        private ActionResult<StorageUnitAction> AddInventoryRegisterHeader(StorageUnitAction action, WMSConnection conn, CreateSUOptions suoptions)
        {
            CompanyService comp = null;
            try
            {

                comp = conn.Company.GetCompanyService();

                var irgService = comp.GetGeneralService("CT_WMS_OIRG");
                GeneralData irgHeader = (GeneralData)irgService.GetDataInterface(GeneralServiceDataInterfaces.gsGeneralData);

                PickAndPackQueries quries = new PickAndPackQueries();
                int docType = 156;
                int DocEntry = (int)action.PickAndPackEntry;

                string irgCode = quries.GetKeyFromInventoryRegister(conn.Token, docType, DocEntry);
                if (string.IsNullOrEmpty(irgCode))
                {
                    irgCode = suoptions.IRGCodeGenerator.GenerateCode(conn);
                    irgHeader.SetProperty("U_TrgDocEnt", DocEntry);
                    irgHeader.SetProperty("U_TrgDocType", docType);
                    irgHeader.SetProperty("Code", irgCode);
                    irgHeader.SetProperty("U_Status", "C");
                    irgService.Add(irgHeader);
                }

                return ActionResult<StorageUnitAction>.Ok(action);
            }
            catch (Exception ex)
            {
                return ActionResult<StorageUnitAction>.Error(action, ex.Message);
            }
            finally
            {

                comp?.Dispose();
            }

        }
    }
}
