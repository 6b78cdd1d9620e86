/*
 * Builds the column layout for batch/serial receipt rows and constructs the row objects those
 * columns describe. GenerateBaseReceiptColumns assembles a fixed list of descriptors, each with a
 * name, a type, a caption and a position. It then appends one descriptor for each entry of the
 * supplied UDF item set, numbered upward from the highest fixed position. The constructors fill a
 * row's identifying fields, start its quantity at zero and store a clone of the UDF items rather
 * than the passed instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using CylaLia.PDC.Data.Model.ColumnManager;
using Enums = CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;

namespace CylaLia.PDC.Data.Model.PickAndPack
{
    public partial class MaterialData : System.ComponentModel.INotifyPropertyChanged
    {
        public partial class BatchSerialData : System.ComponentModel.INotifyPropertyChanged
        {
            /// <summary>
            /// Positions are not unique among the fixed columns: several pairs share a value
            /// (Remove and ExpDate both use 1), so position alone does not give a strict order.
            /// </summary>
            internal static List<ColumnDescriptor> GenerateBaseReceiptColumns(CylaLia.AppEngine.Plugins.PDCPlugin.Models.Custom.UDFITems items)
            {
                List<ColumnDescriptor> columns = new List<ColumnDescriptor>();
                columns.Add(new ColumnDescriptor("MnfSerial", StringType, UI.Resources.Translations.Translations.MnfSerial, 7));
                columns.Add(new ColumnDescriptor("Remove", StringType, "Remove", 1) { hardCoded = true });
                columns.Add(new ColumnDescriptor("Assign", StringType, "Assign", 2) { hardCoded = true });
                columns.Add(new ColumnDescriptor("DistNumber", StringType, "DistNumber", 3) { hardCoded = true });
                columns.Add(new ColumnDescriptor("GenerateBatch", StringType, "GenerateBatch", 5) { hardCoded = true });
                columns.Add(new ColumnDescriptor("LotNumber", StringType, UI.Resources.Translations.Translations.LotNumber, 8));
                columns.Add(new ColumnDescriptor("ExpDate", DateType, "ExpDate", 1));
                columns.Add(new ColumnDescriptor("RevisionCode", StringType, UI.Resources.Translations.Translations.RevisionCode, 2));
                columns.Add(new ColumnDescriptor("RevisonName", StringType, UI.Resources.Translations.Translations.RevisonName, 3));
                columns.Add(new ColumnDescriptor("AssignedQuantity", DoubleType, UI.Resources.Translations.Translations.SelectedQuantity, 4));
                // Each tuple pairs an enum value with the text beside it, and the whole list is
                // handed to the Status descriptor as its value map.
                var statusMap = new List<Tuple<object, string>>();
                statusMap.Add(new Tuple<object, string>(Enums.BatchStatus.Locked, "Locked"));
                statusMap.Add(new Tuple<object, string>(Enums.BatchStatus.NotAccesible, "NotAccesible"));
                statusMap.Add(new Tuple<object, string>(Enums.BatchStatus.Released, "Released"));
                columns.Add(new ColumnDescriptor("Status", StringType, "Status", 5, statusMap));
                var qcstatusMap = new List<Tuple<object, string>>();
                qcstatusMap.Add(new Tuple<object, string>(Enums.QCStatus.Failed, "Failed"));
                qcstatusMap.Add(new Tuple<object, string>(Enums.QCStatus.Inspection, "Inspection"));
                qcstatusMap.Add(new Tuple<object, string>(Enums.QCStatus.OnHold, "OnHold"));
                qcstatusMap.Add(new Tuple<object, string>(Enums.QCStatus.Passed, "Passed"));
                qcstatusMap.Add(new Tuple<object, string>(Enums.QCStatus.QCTesting, "QCTesting"));
                qcstatusMap.Add(new Tuple<object, string>(Enums.QCStatus.ToBeDetermined, "ToBeDetermined"));
                // QCStatus takes position 14, the highest among the fixed columns, so it sets the
                // starting number for the UDF columns below.
                columns.Add(new ColumnDescriptor("QCStatus", StringType, "QCStatus", 14, qcstatusMap));
                columns.Add(new ColumnDescriptor("ConsumeDate", DateType, "ConsumeDate", 6));
                columns.Add(new ColumnDescriptor("InspectionDate", DateType, "InspectionDate", 9));
                columns.Add(new ColumnDescriptor("LastInspectionDate", DateType, "LastInspectionDate", 10));
                columns.Add(new ColumnDescriptor("NextInspectionDate", DateType, "NextInspectionDate", 11));
                columns.Add(new ColumnDescriptor("WarningConsumeDate", DateType, "WarningConsumeDate", 12));
                columns.Add(new ColumnDescriptor("WarningExpiryDate", DateType, "WarningExpiryDate", 13));


                // Read before any UDF column is added, so it reflects only the fixed list, which
                // gives 14 here.
                var maxpos = columns.Max(p => p.Position);
                if (items != null)
                {
                    // An absent or empty item list is filled through InitItems before the loop
                    // below enumerates it.
                    if (items.Items == null || items.Items.Count == 0)
                    {
                        items.InitItems();
                    }
                }

                if (items != null)
                    foreach (var item in items.Items)
                    {
                        // Post-increment hands out the current value first, so the first UDF
                        // column gets 14, the second 15 and the third 16, in enumeration order.
                        columns.Add(new ColumnDescriptor(items, item, maxpos++));
                    }
                return columns;
            }
            /// <summary>
            /// A call with exactly these six arguments binds to this overload rather than the next
            /// one, because C# prefers a candidate that needs no default arguments filled in.
            /// </summary>
            public BatchSerialData(string itemCode, string distNumber, string lotNr, string mnfSerial, int sys, CylaLia.AppEngine.Plugins.PDCPlugin.Models.Custom.UDFITems items)
            {
                ItemCode = itemCode;
                DistNumber = distNumber;
                LotNumber = lotNr;
                MnfSerial = mnfSerial;
                SysNumber = sys;
                // Every new row starts with zero quantity, whatever the other inputs are.
                this.Quantity = 0;
                // The as cast yields null if Clone returns some other type, and a null items
                // argument leaves UDFItems unassigned.
                if (items != null)
                    this.UDFItems = items.Clone() as CylaLia.AppEngine.Plugins.PDCPlugin.Models.Custom.UDFITems;
            }
            /// <summary>
            /// Callers reach this overload by passing the flag explicitly, which chooses between a
            /// plain Clone and CloneWithSetValues for the row's UDF copy.
            /// </summary>
            public BatchSerialData(string itemCode, string distNumber, string lotNr, string mnfSerial, int sys, CylaLia.AppEngine.Plugins.PDCPlugin.Models.Custom.UDFITems items, bool isCloneUDFSettedValues = false)
            {
                ItemCode = itemCode;
                DistNumber = distNumber;
                LotNumber = lotNr;
                MnfSerial = mnfSerial;
                SysNumber = sys;
                this.Quantity = 0;
                if (items != null)
                {
                    if (!isCloneUDFSettedValues)
                    {
                        this.UDFItems = items.Clone() as CylaLia.AppEngine.Plugins.PDCPlugin.Models.Custom.UDFITems;
                    }
                    else
                    {
                        this.UDFItems = items.CloneWithSetValues() as CylaLia.AppEngine.Plugins.PDCPlugin.Models.Custom.UDFITems;
                    }
                }

            }
        }
    }
}
