/*
 * Moves a storage unit to a new warehouse and bin, and builds paired OUT/IN booking entries that
 * record the movement. It also changes unit status directly in the database and counts a unit's
 * lines. TransferSU reads the stored unit record and rewrites its location fields on both that
 * record and the caller's item. It then walks the unit's first child collection, recursing into
 * nested license plates, and saves the record last. UpdateListSUStatusDraft picks the units whose
 * header status is "DR" and passes each to UpdateSUStatusDraft.
 */
using CylaLia.WebAPI.Model.BusinessItem;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using CylaLia.BaseLayer.DI;
using CylaLia.Connection;
using CylaLia.Base.Extensions.Warehouse;
using CylaLia.Core.DI.Tools;

namespace CylaLia.Base.SU
{
    public partial class SUManager
    {
        /// <summary>
        /// Returns an OUT entry (source warehouse) and an IN entry (destination) for each booked
        /// unit or batch group. Nested plates add their own pairs through recursion. For example,
        /// one line with sublines DistNumber "A" qty 2, "A" qty 3 and "B" qty 1 yields OUT A 5, IN
        /// A 5, OUT B 1, IN B 1.
        /// </summary>
        public List<SimpleBusinessItem> TransferSU(BusinessItem su, string destinationWhsCode, int toBinAbs, string toBinCode)
        {
            // The company service is disposed in the finally block, even when loading or saving
            // throws.
            CompanyService companyService = Connection.Company.GetCompanyService();
            GeneralService suService = companyService.GetGeneralService("CT_WMS_OSTU");
            GeneralData suData = null;
            var headerBookingList = new List<SimpleBusinessItem>();
            //Do countable line strings remmebering ItemCode sumarized by quantity
            try
            {
                // Loads the stored unit record by the Code of the passed item, so that the
                // location changes below can be saved with Update.
                GeneralDataParams parameters = (GeneralDataParams)suService.GetDataInterface(GeneralServiceDataInterfaces.gsGeneralDataParams);
                var suCode = su["Code"];
                parameters.SetProperty("Code", suCode);
                suData = suService.GetByParams(parameters);
                // The bin code is looked up only when an absolute bin is given and no code was
                // supplied. With toBinAbs 0, the supplied code is kept as it is, even if empty.
                if (toBinAbs > 0 && string.IsNullOrEmpty(toBinCode))
                    toBinCode = Connection.BinCode(toBinAbs);
                // The source warehouse is captured before it is overwritten. Without this, every
                // OUT entry would carry the destination warehouse.
                object whsCode = su["WhsCode"];
                // The caller's item is changed in place as well as the stored record.
                su["WhsCode"] = destinationWhsCode;
                su["BinCode"] = toBinCode;
                su["BinAbs"] = toBinAbs;
                suData.SetProperty("U_WhsCode", destinationWhsCode);
                suData.SetProperty("U_BinCode", toBinCode);
                suData.SetProperty("U_BinAbs", toBinAbs);

                // A non-empty Type books the unit itself as one piece, with SULine and DocLineNum
                // set to -1 and quantity 1.
                var itemCode = su["Type"];
                if (!string.IsNullOrEmpty(itemCode))
                {

                    var simpleBusinessItem = new SimpleBusinessItem();

                    simpleBusinessItem.Header.Add(new BusinessProperty() { Name = "ItemCode", Value = itemCode });
                    simpleBusinessItem.Header.Add(new BusinessProperty() { Name = "WhsCode", Value = whsCode });
                    simpleBusinessItem.Header.Add(new BusinessProperty() { Name = "SUCode", Value = su["Code"] });
                    simpleBusinessItem.Header.Add(new BusinessProperty() { Name = "SULine", Value = -1 });
                    simpleBusinessItem.Header.Add(new BusinessProperty() { Name = "SULineQty", Value = 1 });
                    simpleBusinessItem.Header.Add(new BusinessProperty() { Name = "Direction", Value = "OUT" });
                    simpleBusinessItem.Header.Add(new BusinessProperty() { Name = "DocLineNum", Value = -1 });
                    //Out
                    headerBookingList.Add(simpleBusinessItem);
                    simpleBusinessItem = new SimpleBusinessItem();

                    simpleBusinessItem.Header.Add(new BusinessProperty() { Name = "ItemCode", Value = itemCode });
                    simpleBusinessItem.Header.Add(new BusinessProperty() { Name = "WhsCode", Value = destinationWhsCode });
                    simpleBusinessItem.Header.Add(new BusinessProperty() { Name = "SUCode", Value = su["Code"] });
                    simpleBusinessItem.Header.Add(new BusinessProperty() { Name = "SULine", Value = -1 });
                    simpleBusinessItem.Header.Add(new BusinessProperty() { Name = "SULineQty", Value = 1 });
                    simpleBusinessItem.Header.Add(new BusinessProperty() { Name = "Direction", Value = "IN" });
                    simpleBusinessItem.Header.Add(new BusinessProperty() { Name = "DocLineNum", Value = -1 });

                    headerBookingList.Add(simpleBusinessItem);
                }
                // Only the first child collection is read. Each entry is either a nested plate or
                // an item line.
                for (int idx = 0; idx < su.Childs[0].Properties.Count; idx++)
                {
                    var child = su.Childs[0].Properties[idx];

                    var itemCode2 = child["ItemCode"];
                    // The line's ItemCode is compared, ignoring case, with the SUCode of the
                    // unit's license plates. A match means the line holds a nested plate, not
                    // loose stock.
                    var lp = su.LicensePlates.FirstOrDefault(s => s["SUCode"].Equals(itemCode2, StringComparison.InvariantCultureIgnoreCase));
                    if (lp != null)
                    {
                        // The recursion reuses the resolved bin code. It also saves the nested
                        // plate's record before this unit's record is saved.
                        var list = TransferSU(lp, destinationWhsCode, toBinAbs, toBinCode);
                        headerBookingList.AddRange(list);

                    }
                    else
                    {

                        // Sublines that share a DistNumber are merged, so each batch or serial
                        // value gets one OUT/IN pair.
                        var groupedSublines = child.SubLines.GroupBy(slne => slne.GetValue<string>("DistNumber"));
                        ItemUtils.GetItemManageType(Connection.Token, itemCode2);

                        foreach (var box in groupedSublines)
                        {


                            // The quantities of the group are summed, for example 2 + 3 = 5 for
                            // two "A" sublines.
                            var qty = box.Sum(sl => sl.GetValue<double>("Quantity"));
                            // The first subline of the group supplies the LineId written as
                            // SULine.
                            var singleBox = box.First();
                            var absEntry = 0;
                            if (singleBox.Properties.Count(pp => pp.Name.Equals("AbsEntry", StringComparison.InvariantCultureIgnoreCase)) > 0)
                                absEntry = singleBox.GetValue<int>("AbsEntry");

                            var bookinHeader = new SimpleBusinessItem();
                            bookinHeader.Header.Add(new BusinessProperty() { Name = "ItemCode", Value = itemCode2 });
                            bookinHeader.Header.Add(new BusinessProperty() { Name = "WhsCode", Value = whsCode });
                            bookinHeader.Header.Add(new BusinessProperty() { Name = "SUCode", Value = su["Code"] });
                            bookinHeader.Header.Add(new BusinessProperty() { Name = "SULine", Value = singleBox["LineId"] });

                            bookinHeader.Header.Add(new BusinessProperty() { Name = "SULineQty", Value = qty });
                            bookinHeader.Header.Add(new BusinessProperty() { Name = "Direction", Value = "OUT" });
                            bookinHeader.Header.Add(new BusinessProperty() { Name = "DocLineNum", Value = child["DocLineNum"] });

                            //Out
                            headerBookingList.Add(bookinHeader);
                            bookinHeader = new SimpleBusinessItem();

                            bookinHeader.Header.Add(new BusinessProperty() { Name = "ItemCode", Value = itemCode2 });
                            bookinHeader.Header.Add(new BusinessProperty() { Name = "WhsCode", Value = destinationWhsCode });
                            bookinHeader.Header.Add(new BusinessProperty() { Name = "SUCode", Value = su["Code"] });
                            bookinHeader.Header.Add(new BusinessProperty() { Name = "SULine", Value = singleBox["LineId"] });
                            bookinHeader.Header.Add(new BusinessProperty() { Name = "SULineQty", Value = qty });
                            bookinHeader.Header.Add(new BusinessProperty() { Name = "Direction", Value = "IN" });
                            bookinHeader.Header.Add(new BusinessProperty() { Name = "DocLineNum", Value = child["DocLineNum"] });

                            //In
                            headerBookingList.Add(bookinHeader);

                        }

                    }
                }
                // The save happens after all lines and nested plates are processed. A last error
                // code above zero becomes an exception, and no list is returned.
                suService.Update(suData);
                if (Connection.Company.GetLastErrorCode() > 0)
                {
                    throw new Exception($"License plate saving error with SAP code: {Connection.Company.GetLastErrorCode()} and message: {Connection.Company.GetLastErrorDescription()}");
                }
            }
            finally
            {
                ((IDisposable)companyService).Dispose();
            }
            // The order is the unit-level pair first, then the pairs of each line in child order,
            // with nested plate entries at their line's position.
            return headerBookingList;
        }

        /// <summary>
        /// Rejects any status outside the fixed set before building the query. Only those literal
        /// codes are ever placed into the SQL text.
        /// </summary>
        public void UpdateSUStatus(string suCode, string status)
        {
            List<string> statuses = new List<string>();
            statuses.AddRange(new string[] { "O", "C", "CR", "PR", "DR" });
            if (!statuses.Contains(status))
            {
                throw new Exception("SU status can be set only to: \"O\", \"C\", \"CR\", \"PR\"");
            }

            // Single quotes in suCode are doubled for the SQL literal. A null suCode renders as an
            // empty string, so the update targets rows with an empty U_Code.
            var query = $"UPDATE \"@CT_WMS_OSTU\" SET \"U_Status\" = '{status}' WHERE \"U_Code\" = '{suCode?.Replace("'", "''")}'";
            Connection.ExecuteQuery(query);
        }

        public int GetCountSUItems(string suCode)
        {
            // Counts the line-table rows whose Code matches, quoting it the same way as the status
            // update. A null code counts rows with an empty Code.
            var query = $"SELECT count(\"Code\") FROM \"@CT_WMS_STU1\" WHERE \"Code\" = N'{suCode?.Replace("'", "''")}'";
            return Connection.ExecuteScalar<int>(query);
        }

        public void UpdateListSUStatusDraft(IEnumerable<LicensePlate> listSU)
        {
            // The status comparison ignores case, so "dr" also selects a unit. Units with any
            // other status are left unchanged.
            foreach (var item in listSU.Where(prp => prp.Header["Status"].ToString().Equals("DR", StringComparison.InvariantCultureIgnoreCase)))
            {
                UpdateSUStatusDraft(item);
            }
        }
    }
}
