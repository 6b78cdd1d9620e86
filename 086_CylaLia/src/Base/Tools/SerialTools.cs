/*
 * Generates serial numbers for serial-managed items, expands a document line into one sub-line per
 * generated serial, and builds a SQL filter fragment for allocated quantities. When ProcessForce
 * is installed, numbers come from its API, which also returns lot and manufacturing serial values.
 * Otherwise a stored procedure (a default name or a configured override) is called once per
 * serial. Generation runs under a lock object supplied by the caller, so callers sharing that
 * object generate one at a time. Auto-creation processes one item through the supplied workflow
 * first, then clones sub-lines for each further serial.
 */
using CylaLia.Base.CustomConfig;
using CylaLia.Base.Extensions;
using static CylaLia.ProcessForce.API.Generators.SerialNumberGenerator;
using CylaLia.Tools.Documents;
using CylaLia.WebAPI.Model.BusinessItem;
using CylaLia.WebAPI.Model.BusinessItem.Base;
using CylaLia.WebAPI.Model.Placeholders;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System;
using CylaLia.Connection;

namespace CylaLia.Base.Tools
{
    public class SerialTools
    {
        public class Generator
        {
            /// <summary>
            /// Names that FillUpUserField adds to Header, not to UserFields, when the property is
            /// missing.
            /// </summary>
            private List<String> sapUDFs = new List<string>() { "MnfSerial", "LotNumber" };
            private static Generator _manager { get; set; }
            /// <summary>
            /// Creates one shared instance on first access and returns it on every later call.
            /// </summary>
            public static Generator Manager
            {
                get
                {
                    if (_manager == null)
                    {
                        _manager = new Generator();
                    }
                    return _manager;
                }
            }
            public Generator() { }

            /// <summary>
            /// Generates serial for single row. 
            /// </summary>        
            public void GenerateSerialNumber(WMSConnection conn, Object lockObject, BusinessItem value, String itemCode, string classification = "")
            {
                if (conn.IsPFInstalled)
                {
                    string lotNumber;
                    string serialNumber;
                    lock (lockObject)
                    {
                        // GenerateSerial returns the serial and gives the lot and manufacturing
                        // serial through out parameters, all while the lock is held.
                        value["DistNumber"] = (conn.PFCompany as CylaLia.ProcessForce.API.IProcessForceCompany).GenerateSerial(itemCode, classification, out lotNumber, out serialNumber);
                    }
                    CommonTools.Manager.CheckForbiddenCharacter(value["DistNumber"]);
                    FillUpUserField(value, "LotNumber", lotNumber);
                    FillUpUserField(value, "MnfSerial", serialNumber);
                    return;
                }

                string sPname = "CT_WMS_SerialGenerator";
                string customSPname = CustomConfigurationManager.GetReader(conn).ReadValue("SerialGeneratorSP");
                if (!string.IsNullOrEmpty(customSPname))
                {
                    sPname = customSPname;
                }

                // Doubles embedded quotes so the name stays a single quoted identifier: a"b
                // becomes "a""b".
                string quotedSPname = sPname.Replace("\"", "\"\"");
                String query = conn.IsHana ? "CALL \"" + quotedSPname + "\"" : "EXEC \"" + quotedSPname + "\"";

                lock (lockObject)
                {
                    // Waits 40 ms while holding the lock, so callers sharing the lock wait at
                    // least that long between procedure calls.
                    Thread.Sleep(40);
                    value["DistNumber"] = conn.ExecuteScalar<String>(query);
                    // The stored procedure returns only the serial, so the lot and manufacturing
                    // fields are cleared.
                    value["MnfSerial"] = String.Empty;
                    value["LotNumber"] = String.Empty;
                    CommonTools.Manager.CheckForbiddenCharacter(value["DistNumber"]);
                }
            }

            public void GenerateSerialNumberAutoCreation(WMSConnection conn, Object lockObject, BusinessItemPlaceholder items, bool ignoreQuestion,
                Func<BusinessItemPlaceholder, bool, string, HttpResponseMessage> ProcessItemWorkflow, String itemCode, int noOfCreate, string classification = "", string printerName = "")
            {
                // Expects the placeholder to hold the document at index 0 and the item at index 1.
                BusinessItem document = items.BusinessItems[0];
                BusinessItem item = items.BusinessItems[1];

                bool isGenerateOnReleasePropPresent = item.Header.Exists(k => k.Name.EqualsICIC("ManageMethodOnReleaseOnly"));
                // This is true only when the property exists and holds a true value. Otherwise
                // serials are generated now rather than left empty.
                dynamic isGenerateOnReleaseOnly = isGenerateOnReleasePropPresent && item["ManageMethodOnReleaseOnly"];

                if (!isGenerateOnReleaseOnly) GenerateSerialNumber(conn, lockObject, item, itemCode, classification);
                else item["DistNumber"] = null;
                // When several units are created, each row carries quantity 1.
                if (noOfCreate > 1)
                    item["Quantity"] = 1;

                // The workflow runs once, with the first serial, before the document line is
                // expanded.
                ProcessItemWorkflow(items, ignoreQuestion, printerName);

                int wmsLineNum = (int)item["WMSLineNum"];
                // Finds the document line whose WMSLineNum matches the item's line.
                var docLine = document.Childs[0].Properties.FirstOrDefault((SubBusinessItemContainer p) => p.Properties["WMSLineNum"] == wmsLineNum);
                docLine = CommonTools.GetItemFromSUWhenInSU(document, docLine);


                List<SerialInformation> serials = null;
                // A batch is generated only through ProcessForce. Otherwise serials stays null and
                // the loop falls back to generating one serial per row.
                if (!isGenerateOnReleaseOnly) serials = GenerateSerials(conn, lockObject, itemCode, noOfCreate, classification);

                // The batch is used only if it holds exactly noOfCreate serials.
                var generatedSerialsRight = serials != null && serials.Count == noOfCreate;

                if (generatedSerialsRight) serials.ForEach(k => CommonTools.Manager.CheckForbiddenCharacter(k.SerialNumber));

                // Starts at 1 because the first unit already went through the workflow. With
                // noOfCreate 3, two sub-lines are added, using serials[0] and serials[1].
                for (int i = 1; i < noOfCreate; i++)
                {
                    if (!isGenerateOnReleaseOnly)
                    {
                        if (generatedSerialsRight)
                        {
                            SerialInformation serialInformation = serials.ElementAt(i - 1);
                            item["DistNumber"] = serialInformation.SerialNumber;
                            FillUpUserField(item, "LotNumber", serialInformation.LotNumber);
                            FillUpUserField(item, "MnfSerial", serialInformation.ManufacturingSerialNumber);
                        }
                        else GenerateSerialNumber(conn, lockObject, item, itemCode, classification);
                    }
                    else
                    {
                        item["DistNumber"] = null;
                        item["MnfSerial"] = String.Empty;
                        item["LotNumber"] = String.Empty;
                    }
                    // Clones the last sub-line as a template, so fields other than the three
                    // serial fields and LineId are kept.
                    SubBusinessItemContainer batchLine = (SubBusinessItemContainer)docLine.SubLines.Last().Clone();
                    // Keeps the template's LineId so its bin allocation can be found after the
                    // clone is renumbered.
                    int cloneLineId = batchLine["LineId"];

                    batchLine["DistNumber"] = item["DistNumber"];
                    batchLine["MnfSerial"] = item["MnfSerial"];
                    batchLine["LotNumber"] = item["LotNumber"];
                    batchLine["LineId"] = docLine.SubLines.Count;

                    docLine.SubLines.Add(batchLine);

                    // Copies the template's bin allocation, if it has one, and links the copy to
                    // the new sub-line.
                    var binLocLine = (SubBusinessItemContainer)docLine.BinAllocations.FirstOrDefault(prp => prp.Properties["LineId"] == cloneLineId)?.Clone();
                    if (binLocLine != null)
                    {
                        binLocLine["LineId"] = batchLine["LineId"];
                        docLine.BinAllocations.Add(binLocLine);
                    }
                    // Adds the item's quantity, which is 1 when several units are created, to the
                    // line total.
                    docLine["Quantity"] += item["Quantity"];
                }
            }

            private static List<SerialInformation> GenerateSerials(WMSConnection conn, object lockObject, String itemCode, int noOfCreate, string classification)
            {
                if (conn.IsPFInstalled)
                {
                    lock (lockObject)
                    {
                        // Only the serial list is used. The quantity and counter out values are
                        // discarded.
                        return CylaLia.ProcessForce.API.Generators.SerialNumberGenerator.GenerateSerials(conn.Token, itemCode, classification, noOfCreate, out int quantity, out int serialContent, out int lastSerial);
                    }
                }
                // Without ProcessForce there is no batch generator, so the caller generates
                // serials one by one.
                return null;
            }
            /// <summary>
            /// Updates a Header property if one has the name, ignoring case. If none does, names
            /// listed in sapUDFs are added to Header, and any other name is set on or added to
            /// UserFields.
            /// </summary>
            private void FillUpUserField(BusinessItem bi, string name, object value)
            {
                var bp = bi.Header.FirstOrDefault(prp => prp.Name.Equals(name, StringComparison.InvariantCultureIgnoreCase));
                if (bp == null)
                    if (sapUDFs.Exists(prp => prp.Equals(name, StringComparison.InvariantCultureIgnoreCase)))
                        bi.Header.Add(new BusinessProperty { Name = name, Value = value });

                    else
                    {
                        bp = bi.UserFields.FirstOrDefault(prp => prp.Name.Equals(name, StringComparison.InvariantCultureIgnoreCase));
                        if (bp == null)
                            bi.UserFields.Add(new BusinessProperty { Name = name, Value = value });
                        else
                            bp.Value = value;
                    }
                else
                    bp.Value = value;

            }

        }
        /// <summary>
        /// Returns an empty string when the configuration skips SAP allocation quantity for stock
        /// transfers or deliveries. Otherwise it returns a condition that keeps rows with zero
        /// CommitQty only when T5.SysNumber is null, and rows with nonzero CommitQty only when it
        /// is set. The caller's query must use the aliases T1 and T5.
        /// </summary>
        public static string GetAllocValueSQL(TransactionWMS transactionWMS, WMSConnection conn)
        {
            if (transactionWMS == TransactionWMS.StockTransfer && CustomConfigurationManager.GetReader(conn).ReadBoolValue("chbStockTransferSkipSAPAllocationQuantity"))
            {
                return "";
            }

            if (transactionWMS == TransactionWMS.Delivery && CustomConfigurationManager.GetReader(conn).ReadBoolValue("DeliverySkipSAPAllocationQuantity"))
            {
                return "";
            }
            return "AND ((COALESCE(T1.\"CommitQty\", 0) = 0 AND T5.\"SysNumber\" IS NULL) OR (COALESCE(T1.\"CommitQty\", 0) <> 0 AND T5.\"SysNumber\" IS NOT NULL))";
        }


    }
}
