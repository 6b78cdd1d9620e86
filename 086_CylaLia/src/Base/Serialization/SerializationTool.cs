/*
 * Provides helpers for the serial numbers chosen on a document line, and builds the data behind
 * the serial-selection screens. Selected serials sit in a child of the line's BusinessItem whose
 * Id is "Serials", matched case-insensitively. The copy, verify and clear methods read or remove
 * that child and compare its SN values with the serials already held on a
 * SubBusinessItemContainer. The three workflow builders fill a new BusinessItem with item,
 * warehouse, bin, quantity and document fields. Each then hands that item, with an XML path under
 * the workflow folder, to controller.GetWorkflow, and two of them share SetBinCode for the bin
 * field.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using CylaLia.AppEngine.SerializationPlugin.Models.Models.SerializationMasterData;
using CylaLia.Base.Extensions.Warehouse;
using CylaLia.Base.Serialization.Extensions;
using CylaLia.Connection;
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Tools;
using CylaLia.Tools;
using CylaLia.Tools.Documents;
using CylaLia.Tools.WMSConfiguration;
using CylaLia.WebAPI.Model.BusinessItem;
using CylaLia.WebAPI.Model.UI.Workflows;
using CylaLia.WebAPI.Tools.Extensions;
using NLog;

namespace CylaLia.Base.Serialization
{
    public class SerializationTool
    {
        /// <summary>
        /// Does nothing unless the header flag SerializationDataSelected is true and a Serials
        /// child exists.
        /// </summary>
        public static void CopySerializationData(SubBusinessItemContainer line, BusinessItem selectedLineData)
        {
            if (!selectedLineData.Header.GetValue<bool>("SerializationDataSelected")) return;

            if (selectedLineData.Childs.Count(c => c.Id.Equals("Serials", StringComparison.InvariantCultureIgnoreCase)) <= 0) return;


            // Skips selected serials whose SN already appears on the line. This comparison is
            // case-sensitive, while VerifySerializationData compares case-insensitively.
            var serial = selectedLineData.Childs.First(c => c.Id.Equals("Serials", StringComparison.InvariantCultureIgnoreCase)).Properties.Where(k => !line.SerialNumbers.Any(z => z.GetValue<string>("SN").Equals(k.GetValue<string>("SN"))));
            line.SerialNumbers.AddRange(serial);
        }

        /// <summary>
        /// Checks only the last entry of the Serials child, the most recent selection, against the
        /// line's serials. It returns true or throws and never returns false. It needs at least one
        /// entry, because Last() throws on an empty sequence.
        /// </summary>
        public static bool VerifySerializationData(SubBusinessItemContainer line, BusinessItem selectedLineData)
        {
            if (!selectedLineData.Header.GetValue<bool>("SerializationDataSelected")) return true;

            if (selectedLineData.Childs.Count(c => c.Id.Equals("Serials", StringComparison.InvariantCultureIgnoreCase)) <= 0) return true;
            var serial = selectedLineData.Childs.First(c => c.Id.Equals("Serials", StringComparison.InvariantCultureIgnoreCase));
            var currentSN = serial.Properties.Last().Properties["SN"];
            var isAlreadyExists = line.SerialNumbers.Any(prp =>
                prp.Properties["SN"].Equals(currentSN, StringComparison.InvariantCultureIgnoreCase));
            if (isAlreadyExists) throw new Exception("This Serialization serial already picked");
            return true;
        }

        /// <summary>
        /// Requires the count of selected serials carrying the line's DistNumber to equal the
        /// required quantity, and throws otherwise.
        /// </summary>
        public static bool VerifySerializationDataFullSelection(BusinessItem selectedLineData, SubBusinessItemContainer itm, bool addFromChild = true)
        {
            if (!selectedLineData.Header.GetValue<bool>("SerializationDataSelected")) return true;
            if (selectedLineData.Childs.Count(c => c.Id.Equals("Serials", StringComparison.InvariantCultureIgnoreCase)) <= 0) return true;

            // Becomes -1 when the header has no WMSLineNumChild. Only in that case can a child
            // line's quantity be added below.
            var i = selectedLineData.Header.Exists(k => k.Name.Equals("WMSLineNumChild")) ? selectedLineData["WMSLineNumChild"] : -1;


            var serial = selectedLineData.Childs.First(c => c.Id.Equals("Serials", StringComparison.InvariantCultureIgnoreCase))
                .Properties.Where(k =>
                    k.GetValue<string>("DistNumber").Equals(selectedLineData["DistNumber"]))
                    .ToList();

            var quantity = selectedLineData["Quantity"];
            // Example: Quantity 3 and a matching sub line of quantity 2 require 5 serials. If 4
            // are selected, the exception reads "There must be selected 5 serials but 4 selected".
            if (i == -1 && itm != null && itm.SubLines.Count > 0 && addFromChild)
            {

                // Only the first sub line decides whether BinAbs exists. If it does, the match
                // also needs BinAbs to equal the line's BinAbsEntry; otherwise DistNumber alone
                // matches.
                var foundedItm= itm.SubLines.FirstOrDefault().Properties.Exists(k => k.Name.Equals("BinAbs"))? 
                    itm.SubLines.Where(k=> k["DistNumber"] == selectedLineData["DistNumber"] 
                    && k["BinAbs"] == selectedLineData["BinAbsEntry"]

                    ).FirstOrDefault() : 
                    itm.SubLines.Where(k => k["DistNumber"] == selectedLineData["DistNumber"]).FirstOrDefault();
                if (foundedItm != null)
                {
                    quantity += foundedItm["Quantity"];
                }
            }

            if (serial.Count != quantity)
            {
                throw new Exception(string.Format("There must be selected {0} serials but {1} selected", quantity, serial.Count));
            }
            return true;
        }

        /// <summary>
        /// Removes only the first Serials child, so any further child with the same Id stays.
        /// </summary>
        public static void ClearSerializationData(BusinessItem lineData)
        {
            if (lineData.Childs.Count(c => c.Id.Equals("Serials", StringComparison.InvariantCultureIgnoreCase)) <= 0) return;

            var serial = lineData.Childs.First(c => c.Id.Equals("Serials", StringComparison.InvariantCultureIgnoreCase));

            lineData.Childs.Remove(serial);
        }


        /// <summary>
        /// Only GoodsReceiptPO is restricted, and there LStatus must be PickList or
        /// GRPOPickListDlg, so a null status fails. Any other transaction passes. Failure throws
        /// instead of returning false.
        /// </summary>
        public static bool VerifySerializationDataIsAvailableByLStatus(TransactionWMS transactionWMS, int? LStatus)
        {
            bool isVerifyOk = true;
            if (transactionWMS == TransactionWMS.GoodsReceiptPO)
            {
                isVerifyOk = (LStatus == (int)PickedLineStatusEnum.PickList || LStatus == (int)PickedLineStatusEnum.GRPOPickListDlg);
            }
            if (!isVerifyOk)
            {
                throw new Exception("This Serialization serial already picked");
            }
            return true;
        }


        /// <summary>
        /// Builds the data for the standard serial query screen from the item master and the line
        /// header, then optionally adds the serials already chosen.
        /// </summary>
        public static Workflow GetStandardSerializationWorkflow(BaseController controller, BusinessItem lineData, IEnumerable<object> serialNumberAlreadySelected = null)
        {
            var workflow = new BusinessItem();
            // Builds the path from the folder given by GetWorkflowFolder(1, 1) plus a relative XML
            // file name. Both workflow builders further down do the same.
            var path = Path.Combine(FileTools.GetWorkflowFolder(1, 1), "serialization/serializationquery.xml");

            var itemDetails = controller.Connection.GetItemDetails(lineData.Header.GetValue<string>("ItemCode"));

            workflow["ItemCode"] = itemDetails.Header["ItemCode"];
            workflow["ItemName"] = itemDetails.Header["ItemName"];
            workflow["UoM"] = itemDetails.Header["UoM"];
            workflow["WhsCode"] = lineData.Header.GetValue<string>("WhsCode");

            SetBinCode(controller, lineData, workflow);

            workflow["DistNumber"] = lineData.Header.GetValue<string>("DistNumber");
            workflow["Quantity"] = 0;
            // OpenQuantity takes the line's Quantity. TotalQty takes the line's OpenQuantity when
            // it is positive and falls back to StockQuantity.
            workflow["OpenQuantity"] = lineData.Header.GetValue<double>("Quantity"); 
            workflow["TotalQty"] = lineData.Header.GetValue<double>("OpenQuantity") > 0 
                ? lineData.Header.GetValue<double>("OpenQuantity") : lineData.Header.GetValue<double>("StockQuantity");
            // Shows "selected/open/total", and since Quantity is 0 the first figure is just the
            // count of already-selected serials. Example: 2 selected, Quantity 5 and OpenQuantity
            // 8 give "2/5/8" in the quantity number format.
            workflow["DisplayQty"] = $"{(workflow["Quantity"] + (serialNumberAlreadySelected != null ? serialNumberAlreadySelected.Count() : 0)).ToString(FormattingSapSettings.Manager.QtyNumberFormatInfo)}/{workflow["OpenQuantity"].ToString(FormattingSapSettings.Manager.QtyNumberFormatInfo)}/{workflow["TotalQty"].ToString (FormattingSapSettings.Manager.QtyNumberFormatInfo)}";

            workflow["SN"] = "";

            workflow["TransactionWMS"] = lineData.Header.GetValue<TransactionWMS>("TransactionWMS");

            // Each optional field gets an empty string or 0 when missing, so the workflow always
            // carries Revision, CardCode and BaseDocEntry.
            if (lineData.Header.Exists(p => p.Name.Equals("Revision", StringComparison.InvariantCultureIgnoreCase)) && !string.IsNullOrEmpty(lineData["Revision"]))
            {
                workflow["Revision"] = lineData.Header.GetValue<string>("Revision");
            }
            else
            {
                workflow["Revision"] = "";
            }

            if (lineData.Header.Exists(p => p.Name.Equals("CardCode", StringComparison.InvariantCultureIgnoreCase)))
            {
                workflow["CardCode"] = lineData.Header.GetValue<string>("CardCode");
            }
            else
            {
                workflow["CardCode"] = "";
            }

            if (lineData.Header.Exists(p => p.Name.Equals("BaseDocEntry", StringComparison.InvariantCultureIgnoreCase)))
            {
                workflow["BaseDocEntry"] = lineData.Header.GetValue<int>("BaseDocEntry");
            }
            else
            {
                workflow["BaseDocEntry"] = 0;
            }

            // Reads SN and DistNumber from each object by reflection, so every object needs public
            // properties with those names. GetProperty returns null for a missing name and the
            // GetValue call then throws. The sequence is enumerated twice, once for the count
            // above and once here.
            if (serialNumberAlreadySelected != null)
            { 
                var newChild = new SubBusinessItem { Id = "Serials"};
                foreach (var item in serialNumberAlreadySelected)
                {
                    newChild.Properties.Add(new SubBusinessItemContainer
                    {
                        ["SN"] = item.GetType().GetProperty("SN").GetValue(item),
                        ["DistNumber"] = item.GetType().GetProperty("DistNumber").GetValue(item)
                    });

                }
                workflow.Childs.Add(newChild);
            }
            return controller.GetWorkflow(path, workflow);
        }

        /// <summary>
        /// Builds the data for the serial removal screen. BaseDocEntry comes from the OSDS lookup
        /// using the line's DocEntry, item code and RevisionCode, and the open quantity comes from
        /// the PO lookup for that entry.
        /// </summary>
        public static Workflow GetRemoveSerializationWorkflow(WMSConnection conn, BaseController controller, BusinessItem lineData, List<string> serialCodes = null)
        {
            var workflow = new BusinessItem();
            var path = Path.Combine(FileTools.GetWorkflowFolder(1, 1), "serialization/serializationremove.xml");

            var itemDetails = controller.Connection.GetItemDetails(lineData.Header.GetValue<string>("ItemCode"));
            var baseDocEntry = SerializationDocument.Manager.GetBaseDocEntryItemCodeFromOSDS(conn, lineData["DocEntry"], (string)itemDetails.Header["ItemCode"], lineData["RevisionCode"]);

            var openQuantity = SerializationDocument.Manager.GetOpenQtyItemCodeFromPO(conn, (string)itemDetails.Header["ItemCode"], baseDocEntry);



            workflow["ItemCode"] = itemDetails.Header["ItemCode"];
            workflow["ItemName"] = itemDetails.Header["ItemName"];
            workflow["UoM"] = itemDetails.Header["UoM"];
            // WhsCode and DistNumber stay blank here, unlike the standard workflow, which copies
            // them from the line.
            workflow["WhsCode"] = "";

            SetBinCode(controller, lineData, workflow);

            workflow["DistNumber"] = "";
            workflow["Quantity"] = 0;
            workflow["OpenQuantity"] = openQuantity;
            // TotalQty is the line's Quantity, whereas OpenQuantity comes from the PO lookup
            // above.
            workflow["TotalQty"] = lineData.Header.GetValue<double>("Quantity");
            workflow["SN"] = "";
            workflow["DocEntry"] = lineData["DocEntry"];

            workflow["TransactionWMS"] = lineData.Header.GetValue<TransactionWMS>("TransactionWMS");

            if (lineData.Header.Exists(p => p.Name.Equals("Revision", StringComparison.InvariantCultureIgnoreCase)) && !string.IsNullOrEmpty(lineData["Revision"]))
            {
                workflow["Revision"] = lineData.Header.GetValue<string>("Revision");
            }
            else
            {
                workflow["Revision"] = "";
            }

            if (lineData.Header.Exists(p => p.Name.Equals("RevisionCode", StringComparison.InvariantCultureIgnoreCase)) && !string.IsNullOrEmpty(lineData["RevisionCode"]))
            {
                workflow["RevisionCode"] = lineData.Header.GetValue<string>("RevisionCode");
            }
            else
            {
                workflow["RevisionCode"] = "";
            }

            if (lineData.Header.Exists(p => p.Name.Equals("CardCode", StringComparison.InvariantCultureIgnoreCase)))
            {
                workflow["CardCode"] = lineData.Header.GetValue<string>("CardCode");
            }
            else
            {
                workflow["CardCode"] = "";
            }

            if (lineData.Header.Exists(p => p.Name.Equals("BaseDocEntry", StringComparison.InvariantCultureIgnoreCase)))
            {
                workflow["BaseDocEntry"] = lineData.Header.GetValue<int>("BaseDocEntry");
            }
            else
            {
                workflow["BaseDocEntry"] = 0;
            }
            // The optional codes go into a "SerialCodes" child with one Code entry per string,
            // ahead of the already-picked lookup that receives this workflow.
            if (serialCodes != null)
            {
                var newChild = new SubBusinessItem { Id = "SerialCodes" };
                serialCodes.ForEach(item =>
                {
                    newChild.Properties.Add(new SubBusinessItemContainer
                    {
                        ["Code"] = item,

                    });

                });
                workflow.Childs.Add(newChild);
            }

            // Runs after all the header fields and the SerialCodes child are set, because the
            // whole workflow item is passed in.
            var alreadyPickSerials = SerializationExtensions.Manager.GetAlreadyPickLinesSN(conn, workflow);

            // Replaces the Quantity of 0 set above with the number of serials already picked.
            workflow["Quantity"] = alreadyPickSerials.Count();

            // Shows "picked/open". Example: 3 picked against an open quantity of 10 shows "3/10".
            workflow["DisplayQty"] = $"{(workflow["Quantity"]).ToString(FormattingSapSettings.Manager.QtyNumberFormatInfo)}/{workflow["OpenQuantity"].ToString(FormattingSapSettings.Manager.QtyNumberFormatInfo)}";

            return controller.GetWorkflow(path, workflow);
        }

        /// <summary>
        /// Sets BinCode only when BinEnabled or FromBinEnabled is true on the line, and uses an
        /// empty string otherwise. A BinCode present and non-empty in the header is used as is.
        /// Otherwise the code is looked up on the connection from BinAbsEntry.
        /// </summary>
        private static void SetBinCode(BaseController controller, BusinessItem lineData, BusinessItem workflow)
        {
            if (lineData.Header.GetValue<bool>("BinEnabled") || lineData.Header.GetValue<bool>("FromBinEnabled"))
            {
                workflow["BinCode"] = lineData.Header.Exists(k => k.Name.Equals("BinCode", StringComparison.InvariantCultureIgnoreCase)) 
                    && !string.IsNullOrEmpty(lineData.Header.GetValue<string>("BinCode")) ? lineData.Header.GetValue<string>("BinCode")

                    : controller.Connection.BinCode(lineData.Header.GetValue<int>("BinAbsEntry"));

            }
            else
            {
                workflow["BinCode"] = "";
            }
        }

        /// <summary>
        /// Builds the dynamic query screen from the parameters alone, with no source line. All
        /// quantities start at 0, so DisplayQty shows a single formatted 0.
        /// </summary>
        public static Workflow GetDynamicSerializationWorkflow(BaseController controller, string itemCode, string distNumber, string whsCode, string binCode, string revision, TransactionWMS transactionWMS)
        {
            var workflow = new BusinessItem();
            var path = Path.Combine(FileTools.GetWorkflowFolder(1, 1), "serialization/serializationdynamicquery.xml");


            workflow["ItemCode"] = itemCode;
            // Gets the item name through ItemUtils with the connection token, and the inventory
            // unit of measure from the connection, instead of reading item details as the other
            // builders do.
            workflow["ItemName"] = CylaLia.Core2.DI.Tools.ItemUtils.GetItemName(controller.Connection.Token, itemCode);
            workflow["UoM"] = controller.Connection.GetInventoryUoM(itemCode);
            workflow["WhsCode"] = whsCode;
            workflow["BinCode"] = binCode;

            workflow["DistNumber"] = distNumber;
            workflow["Revision"] = revision;

            workflow["Quantity"] = 0;
            workflow["OpenQuantity"] = 0;
            workflow["TotalQty"] = 0;
            workflow["DisplayQty"] = $"{(workflow["Quantity"]).ToString(FormattingSapSettings.Manager.QtyNumberFormatInfo)}";
            workflow["SN"] = "";

            workflow["TransactionWMS"] = transactionWMS;

            return controller.GetWorkflow(path, workflow);
        }
    }
}
