/*
 * Saves license-plate business items as storage-unit UDO records of type CT_WMS_OSTU, and can
 * re-point one storage unit at a parent. Each plate is checked for existence, then the matching
 * record is loaded or a new one is created. Mapped header fields and user fields are copied onto
 * it, its lines are synced by position from the plate's first child collection, and it is updated
 * or added. A connection error code after a save throws, which ends the loop, while plates saved
 * before that point stay saved.
 */
using CylaLia.Base.Extensions;
using CylaLia.Base.SU;
using CylaLia.Connection;
using CylaLia.Core2;
using CylaLia.Core2.Beans;
using CylaLia.WebAPI.Model.BO;
using CylaLia.WebAPI.Model.BusinessItem;
using CylaLia.WMS.API.BusinessObjects;
using CylaLia.WMS.API.BusinessObjects.StorageUnit;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.WebAPI.LicensePlates
{
    public partial class LicensePlateManager
    {
        public static void SaveLplWithoutDocument(WMSConnection conn, List<BusinessItem> licensePlates, string status = "O")
        {
            // An empty list returns at once without querying or touching the connection.
            if (licensePlates.Count == 0)
            {
                return;
            }
            IStorageUnit su = null;
            try
            {
                foreach (var licensePlate in licensePlates)
                {
                    su = null;

                    IStorageUnitLine suLine = null;
                    licensePlate["Status"] = status;

                    bool inDB = false;
                    // An explicit InDB header column takes precedence over a database lookup; its
                    // value matches "true" case-insensitively, so "TRUE" also counts as existing.
                    if (licensePlate.Header.Count(p => p.Name.Equals("InDB", StringComparison.InvariantCultureIgnoreCase)) > 0)
                    {
                        inDB = licensePlate["InDB"].ToString().Equals("true", StringComparison.InvariantCultureIgnoreCase);
                    }
                    else
                    {
                        inDB = CylaLia.Base.Extensions.SU.SUExtensions.SUExistsCode(conn, licensePlate["Code"]);
                    }

                    if (inDB)
                    {
                        // Resolves the record key from the plate's SUCode, doubling single quotes
                        // so the value stays inside the SQL literal.
                        string doc = conn.ExecuteScalar<string>(string.Format("SELECT \"Code\" FROM \"@CT_WMS_OSTU\" WHERE \"U_Code\" = N'{0}'", Convert.ToString((object)licensePlate["SUCode"]).Replace("'", "''")));
                        su = CoreManager.GetUDO(conn.Token, "CT_WMS_OSTU") as IStorageUnit;
                        su.GetByKey(doc);
                    }
                    else
                    {
                        su = CoreManager.GetUDO(conn.Token, "CT_WMS_OSTU") as IStorageUnit;
                    }

                    foreach (PropertyInfo pi in licensePlate.BusinessObject.Header)
                    {
                        // Only header properties with a database field mapping are copied; the
                        // others are skipped.
                        if (!string.IsNullOrEmpty(pi.DBField))
                        {
                            su[pi.DBField] = licensePlate.Header[pi.Name];
                        }
                    }

                    // User fields with null values or names in the ignored list are skipped. An
                    // exception while setting any one field is swallowed, so the remaining fields
                    // are still applied.
                    foreach (var prp in licensePlate.UserFields)
                    {
                        if (prp.Value == null)
                            continue;


                        if (!SUManager.IgnoredUDFColumns.Contains(prp.Name))
                            try
                            {
                                SUManager.SetUDFForSuHeader(prp, su);
                            }
                            catch (Exception ex)
                            { }



                    }

                    if (!inDB)
                    {
                        // Only new records get a generated key; existing records keep their loaded
                        // Code.
                        UDOCodeGeneratorEx generator = new UDOCodeGeneratorEx(CoreManager.GetUDO(conn.Token, "CT_WMS_OSTU"), false);

                        su.Code = generator.NextCode();
                    }

                    int lineNum = 1;

                    for (int ii = 0; ii < licensePlate.Childs[0].Properties.Count; ii++)
                    {
                        var item = licensePlate.Childs[0].Properties[ii];
                        suLine = su.StorageUnitLines;
                        if (inDB && ii < ((CylaLia.Core2.Beans.IUDOChildBean)suLine).Count)
                        {
                            suLine.SetCurrentLine(ii);
                            suLine = su.StorageUnitLines;
                        }
                        else
                        {
                            suLine.Add();
                            suLine = su.StorageUnitLines;
                        }

                        suLine.U_ItemCode = item["ItemCode"];
                        suLine.U_Quantity = item["Quantity"];
                        // When the item has a ManType property, it is used in place of ManageType.
                        suLine.U_ManageType = item.Properties.Exists(k=>k.Name.EqualsICIC("ManType")) ? item["ManType"] : item["ManageType"];
                        if (item.Properties.Any(prp => prp.Name.Equals("ItemType"))) 
                        {
                            suLine.U_ItemType = item["ItemType"]; 
                        }

                        // Starts from the line's current value. When SnOrBtnAbs is absent, the
                        // value is replaced only if the item has exactly one sub-line carrying
                        // AbsEntry.
                        int snOrBtn = suLine.U_SnOrBtnAbs;
                        if (!item.Properties.Any(prp => prp.Name.Equals("SnOrBtnAbs"))) 
                        {
                            if (item.SubLines.Count() == 1) 
                            { 
                                if(item.SubLines.FirstOrDefault().Properties.Any(prp => prp.Name.Equals("AbsEntry"))) 
                                {
                                    snOrBtn = item.SubLines.FirstOrDefault()["AbsEntry"];
                                } 
                            }
                        }
                        else
                        {
                            snOrBtn = (int)item["SnOrBtnAbs"];
                        }
                        suLine.U_SnOrBtnAbs = snOrBtn;

                        if (item.Properties.Any(prp => prp.Name.Equals("DistNumber"))) 
                        {
                            suLine.U_DistNumber = item["DistNumber"]; 
                        }
                        lineNum++;
                    }

                    if (inDB)
                    {
                        suLine = su.StorageUnitLines;
                        // Walks backwards so that deleting a zero-quantity line does not shift the
                        // indices of lines still to be visited.
                        for (int i = ((CylaLia.Core2.Beans.IUDOChildBean)suLine).Count - 1; i >= 0; i--)
                        {
                            ((CylaLia.Core2.Beans.IUDOChildBean)suLine).SetCurrentLine(i);
                            suLine = su.StorageUnitLines;
                            if (suLine.U_Quantity == 0)
                            {
                                ((CylaLia.Core2.Beans.IUDOChildBean)suLine).DelRowAtPos(i);
                            }
                        }
                    }
                    if (inDB)
                    {
                        ((CylaLia.Core2.Beans.IUDOBean)su).Update();
                    }
                    else
                    {
                        ((CylaLia.Core2.Beans.IUDOBean)su).Add();
                    }

                    conn.Company.GetLastErrorCode();

                    // A positive error code after Add or Update becomes an exception that carries
                    // the code and description, stopping processing of later plates.
                    if (conn.Company.GetLastErrorCode() > 0)
                    {
                        throw new Exception(string.Format("License plate saving error with SAP code: {0} and message: {1}", conn.Company.GetLastErrorCode(), conn.Company.GetLastErrorDescription()));
                    }
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Loads the storage unit whose U_Code equals suCode, sets its parent code, and updates it.
        /// A null suCode is queried as an empty string.
        /// </summary>
        public static void UpdateSUParent(WMSConnection conn, string suCode, string parentSUCode)
        {
            IStorageUnit su = CoreManager.GetUDO(conn.Token, "CT_WMS_OSTU") as IStorageUnit;
            string doc = conn.ExecuteScalar<string>("SELECT \"Code\" FROM \"@CT_WMS_OSTU\" WHERE \"U_Code\" = N'" + (suCode ?? string.Empty).Replace("'", "''") + "'");
            su.GetByKey(doc);
            su.U_Parent = parentSUCode;
            ((CylaLia.Core2.Beans.IUDOBean)su).Update();
        }

    }
}
