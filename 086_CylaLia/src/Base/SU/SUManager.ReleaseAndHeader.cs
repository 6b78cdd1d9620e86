/*
 * Writes changes to storage unit records through the company's service layer. ReleaseSU loads a
 * record by its Code through a general service and clears its U_Parent field. UpdateSUHeader looks
 * up the internal Code from the item's SUCode, loads the storage unit object, copies the matching
 * header and user fields onto it, and saves once. SetUDFForSuHeader converts each user field to
 * its declared type.
 */
using CylaLia.Base.Extensions;
using CylaLia.BaseLayer.DI;
using CylaLia.Connection;
using CylaLia.Core2;
using CylaLia.Core2.Beans;
using CylaLia.WebAPI.Model.BO;
using CylaLia.WebAPI.Model.BusinessItem;
using CylaLia.WebAPI.Model.BusinessItem.Base;
using CylaLia.WMS.API.BusinessObjects.StorageUnit;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace CylaLia.Base.SU
{
    public partial class SUManager
    {
        [SuppressMessage("Analysis ", "CTCOM001")]
        private void ReleaseSU(BusinessItem su)
        {
            using (var cService = Connection.Company.GetCompanyService())
            {
                var suService = cService.GetGeneralService("CT_WMS_OSTU");
                GeneralDataParams data = (GeneralDataParams)suService.GetDataInterface(GeneralServiceDataInterfaces.gsGeneralDataParams);
                GeneralData gdata = null;
                // The record is located by the item's Code value, not by its U_Code.
                data.SetProperty("Code", su["Code"]);
                gdata = suService.GetByParams(data);
                gdata.SetProperty("U_Parent", string.Empty);
                suService.Update(gdata);
            }
        }
        public void UpdateSUHeader(BusinessItem bi)
        {
            IStorageUnit storageUnit = null;
            try
            {
                    // Single quotes are doubled so the value stays inside the N'' literal, for
                    // example O'Brien becomes O''Brien; the query maps the external U_Code to the
                    // record's internal Code.
                    var P = Connection.ExecuteScalar<string>(string.Format("SELECT \"Code\" FROM \"@CT_WMS_OSTU\" WHERE \"U_Code\" = N'{0}'", Convert.ToString((object)bi["SUCode"]).Replace("'", "''")));
                    string su = P;
                    storageUnit = CoreManager.GetUDO(Connection.Token, "CT_WMS_OSTU") as IStorageUnit;
                    storageUnit.GetByKey(su);

                foreach (var prp in bi.BusinessObject.Header)
                {
                    // Properties without a database field are skipped, and Code is excluded so the
                    // key of the loaded record is never overwritten.
                    if (!string.IsNullOrEmpty(prp.DBField) && !prp.DBField.EqualsICIC("Code"))
                    {
                        // Only properties present in the incoming header are copied, so absent
                        // ones keep their stored values.
                        if (bi.Header.Exists(pr => pr.Name.EqualsICIC(prp.Name)))
                        {
                            storageUnit[prp.DBField] = bi.Header[prp.Name];
                        }
                    }
                }
                foreach (BusinessProperty item in bi.UserFields)
                {
                    if (item.Value != null && !IgnoredUDFColumns.Contains(item.Name))
                    {
                        // A failed conversion for one user field is swallowed so the remaining
                        // fields are still applied.
                        try
                        {
                            SetUDFForSuHeader(item, storageUnit);
                        }
                        catch (Exception)
                        {
                        }
                    }
                }

                // All changes are saved together in a single Update call.
                storageUnit.Update();
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                // The null check covers a failure before GetUDO returns an object.
                if (storageUnit != null)
                    storageUnit.Dispose();
            }

        }
        public static void SetUDFForSuHeader(CylaLia.WebAPI.Model.BusinessItem.BusinessProperty item, IStorageUnit lpl)
        {
            // An item named Weight maps to the column U_Weight.
            string columnName = "U_" + item.Name;
            switch (item.DataType)
            {
                case PropertyDataType.BOInt:
                    lpl[columnName] = Convert.ToInt32(item.Value);
                    break;
                case PropertyDataType.BODouble:
                    lpl[columnName] = Convert.ToDouble(item.Value);
                    break;
                case PropertyDataType.BOString:
                    lpl[columnName] = Convert.ToString(item.Value);
                    break;
                case PropertyDataType.BODate:
                    lpl[columnName] = Convert.ToDateTime(item.Value);
                    break;
                // Other data types are assigned without conversion.
                default:
                    lpl[columnName] = item.Value;
                    break;
            }
        }

    }
}
