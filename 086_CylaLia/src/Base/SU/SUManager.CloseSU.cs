/*
 * Decides whether a storage unit's lines are fully picked, and closes a storage unit while
 * building the stock movements that go with closing it. CloseSU loads the unit's record through a
 * general service, marks it closed and walks the lines of its first child collection. A line whose
 * item code names a nested unit is either closed recursively, with its movements merged in, or
 * passed to ReleaseSU. Every other line becomes OUT movements grouped by distribution number. The
 * record is saved only after all lines are processed, and the company service is disposed whatever
 * happens.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.Core.DI.Tools;
using CylaLia.Connection;
using CylaLia.WebAPI.Model.BusinessItem;
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.Base.Extensions;

namespace CylaLia.Base.SU
{
    public partial class SUManager
    {
        /// <summary>
        /// Checks if all items is selected on SU
        /// </summary>
        /// <param name="su"></param>
        /// <returns></returns>
        public bool IsSUFullySelected(BusinessItem su)
        {
           // Only the first child collection is checked; each of its lines needs both SelectedQty
           // and Quantity, and SelectedQty must reach Quantity (5 of 5 gives true, 4 of 5 gives
           // false). An empty line list gives true, because All holds on no elements.
           return ((List<SubBusinessItem>)su.Childs)[0].Properties.All(k=> ((List<BusinessProperty>)k .Properties).Exists(w => w.Name.EqualsICIC("SelectedQty")) && ((List<BusinessProperty>)k .Properties).Exists(w => w.Name.EqualsICIC("Quantity")) && k["SelectedQty"] >= k["Quantity"]);
        }

        /// <summary>
        /// Changes SU status to closed along with nested SUs, and returns a list of issue and receipt operations to update warehouse stock
        /// </summary>
        /// <param name="su">Which SU to close</param>
        /// <param name="statusCloseChildSU">true - also close all child SU status, false - remove current SU from child SU</param>
        /// <returns>List of issue and receipt operations to update warehouse stock</returns>
        public List<SimpleBusinessItem> CloseSU(BusinessItem su, bool statusCloseChildSU = true)
        {
            // Every call, including each recursive one, gets its own service object, which the
            // finally block disposes.
            var Company = Connection.Company.GetCompanyService();
            GeneralService SUService = Company.GetGeneralService("CT_WMS_OSTU");
            GeneralData GeneralData = null;
            List<SimpleBusinessItem> ISLines = new List<SimpleBusinessItem>();

            try
            {

                GeneralDataParams ISParams = (GeneralDataParams)SUService.GetDataInterface(GeneralServiceDataInterfaces.gsGeneralDataParams);
                var withNolock = Connection.GetWithNoLock();
                // The unit's key is looked up from its U_Code, with single quotes doubled so the
                // value fits inside the N'' literal.
                string Code = Connection.ExecuteScalar<string>($"SELECT \"Code\" FROM \"@CT_WMS_OSTU\" {withNolock} WHERE \"U_Code\" = N'{Convert.ToString((object)su["SUCode"]).Replace("'", "''")}'");
                string BPPackageNo = su["BPPackageNo"];
                string Type = su["Type"];

                ISParams.SetProperty("Code", Code);
                GeneralData = SUService.GetByParams(ISParams);
                // The status change lives only in memory until SUService.Update runs after the
                // line loop.
                GeneralData.SetProperty("U_Status", "C");

                if (!string.IsNullOrEmpty(BPPackageNo))
                {
                    GeneralData.SetProperty("U_BPPackageNo", BPPackageNo);
                }

                // A non-empty Type adds one OUT movement for the unit itself, with quantity 1 and
                // -1 as both SULine and DocLineNum.
                if (!string.IsNullOrEmpty(Type))
                {
                    ISLines.Add(new SimpleBusinessItem { Header = { new BusinessProperty { Name = "ItemCode", Value = Type }, new BusinessProperty { Name = "WhsCode", Value = su["WhsCode"] }, new BusinessProperty { Name = "SUCode", Value = su["Code"] }, new BusinessProperty { Name = "SULine", Value = -1 }, new BusinessProperty { Name = "SULineQty", Value = 1 }, new BusinessProperty { Name = "Direction", Value = "OUT" }, new BusinessProperty { Name = "DocLineNum", Value = -1 } } });
                }

                for (var i = 0; i < ((List<SubBusinessItem>)su.Childs)[0].Properties.Count; i++)
                {
                    var slne = ((List<SubBusinessItem>)su.Childs)[0].Properties[i];
                    var ItemCode = slne["ItemCode"];
                    // A line whose ItemCode equals a nested unit's SUCode, ignoring case, is
                    // treated as that nested unit rather than as stock.
                    var SUType = su.LicensePlates.FirstOrDefault(s => ((BusinessItem)s)["SUCode"].Equals(ItemCode, StringComparison.InvariantCultureIgnoreCase));

                    if (SUType is object)
                    {
                        if (statusCloseChildSU)
                        {
                            // The nested unit is closed and saved before this unit's own Update,
                            // and its movements are appended to this list.
                            ISLines.AddRange(CloseSU(SUType));
                        }
                        else
                        {
                            // Here ReleaseSU receives the nested unit, and no movements are added
                            // for it.
                            ReleaseSU(SUType);
                        }
                    }
                    else
                    {
                        // Sublines are grouped by DistNumber so each group becomes one movement;
                        // sublines A=2, A=3, B=1 give two lines, A with 5 and B with 1.
                        var groupedByDistNumber = slne.SubLines.GroupBy(sl => sl.GetValue<string>("DistNumber"));
                        ItemUtils.GetItemManageType(Connection.Token, ItemCode);

                        foreach (var erl in groupedByDistNumber)
                        {
                            double ISQty = erl.Sum(sl => sl.GetValue<double>("Quantity"));
                            var firstER = erl.First();

                            if (firstER.Properties.Count(pp => pp.Name.Equals("AbsEntry", StringComparison.InvariantCultureIgnoreCase)) > 0)
                            {
                                firstER.GetValue<int>("AbsEntry");
                            }

                            var isLine = new SimpleBusinessItem();

                            isLine.Header.Add(new BusinessProperty { Name = "ItemCode", Value = ItemCode });
                            // The line is added to the list before its headers are filled, and
                            // because the list holds a reference, the headers added later still
                            // appear in it.
                            ISLines.Add(isLine);
                            isLine.Header.Add(new BusinessProperty { Name = "WhsCode", Value = su["WhsCode"] });
                            isLine.Header.Add(new BusinessProperty { Name = "SUCode", Value = su["Code"] });
                            // The group's first subline supplies LineId and serialization data,
                            // while the quantity is the sum over the whole group.
                            isLine.Header.Add(new BusinessProperty { Name = "SULine", Value = firstER["LineId"] });
                            isLine.Header.Add(new BusinessProperty { Name = "SULineQty", Value = ISQty });
                            isLine.Header.Add(new BusinessProperty { Name = "Direction", Value = "OUT" });
                            // DocLineNum is copied only when the source line carries it; otherwise
                            // the movement has no DocLineNum header.
                            if (((List<BusinessProperty>)slne.Properties).Exists(k => k.Name.EqualsICIC("DocLineNum")))
                            {
                                isLine.Header.Add(new BusinessProperty { Name = "DocLineNum", Value = slne["DocLineNum"] });
                            }
                            AddSerializationDatainfo(su, firstER, isLine);
                        }
                    }
                }

                SUService.Update(GeneralData);

                // Errors are read from the company's last error code after Update, and any
                // positive code is raised together with its description.
                if (Connection.Company.GetLastErrorCode() > 0)
                {
                    throw (new Exception($"License plate saving error with SAP code: {Connection.Company.GetLastErrorCode()} and message: {Connection.Company.GetLastErrorDescription()}"));
                }
            }
            finally
            {
                ((IDisposable)Company).Dispose();
            }

            // The returned list holds this unit's movements and those of every nested unit that
            // was closed.
            return ISLines;
        }
    }
}
