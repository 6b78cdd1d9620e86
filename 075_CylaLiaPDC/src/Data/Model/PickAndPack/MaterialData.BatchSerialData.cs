/*
 * Builds one batch or serial line of a pick-and-pack material from one of three sources: a
 * database lookup by item code and distribution number, a BatchSerialModel, or a
 * GeneratedSerialData. Each constructor copies the identifying, quantity, expiry and revision
 * values and keeps a clone of the given UDF items. The model-based path also maps status text to
 * enums and uses the IssuePickManager settings to decide whether the line is locked. Setters raise
 * PropertyChanged so bound views refresh, and the Quantity and DistNumber setters also update
 * dependent state.
 */
using CylaLia.AppEngine.Plugins.PDCPlugin.Models.Custom;
using CylaLia.AppEngine.Plugins.PDCPlugin.Models.PickAndPack;
using Microsoft.CSharp.RuntimeBinder;
using System;
using System.ComponentModel;
using System.Dynamic;
using System.Globalization;
using Enums = CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;

namespace CylaLia.PDC.Data.Model.PickAndPack
{
    public partial class MaterialData : INotifyPropertyChanged
    {

        public partial class BatchSerialData : INotifyPropertyChanged
        {
            /// <summary>
            /// Quantity starts at zero here. System number, expiry and revision come only from the
            /// query, so they keep their defaults when no row matches.
            /// </summary>
            public BatchSerialData(string itemCode, string distNumber, UDFITems items, string whsCode)
            {
                ItemCode = itemCode;
                Quantity = 0;
                DistNumber = distNumber;
                WhsCode = whsCode;

                // Both values go through EscapeSqlValue, which doubles each single quote, so
                // O'Brien is embedded in the literal as O''Brien.
                var queryDesc = 
                    "SELECT \"U_SysNumber\", \"U_ExpiryDate\", \"U_Revision\", \"U_RevisionDesc\"  FROM \"@CT_PF_OABT\" WHERE \"U_ItemCode\" = '" + EscapeSqlValue(itemCode) + "' AND \"U_DistNumber\" = '" + EscapeSqlValue(distNumber) + "'";

                // Result blocks until the query completes. The value is dynamic, so Count, First
                // and the column members are resolved at run time.
                dynamic testo = BaseModel.AppEngineClient.Commands.GetQueryResult<object>(queryDesc).Result;
                if (testo.Count > 0)
                {
                    // Only the first row is read. int.Parse throws if U_SysNumber is not integer
                    // text.
                    SysNumber = int.Parse(testo.First.U_SysNumber.Value);
                    ExpDate = testo.First.U_ExpiryDate.Value;
                    RevisionCode = testo.First.U_Revision.Value;
                    // ParseExact followed by ToString with the same format returns an eight-digit
                    // year-month-day text unchanged. Any other text throws FormatException, which
                    // ends the constructor.
                    RevisonName = DateTime.ParseExact(testo.First.U_RevisionDesc.Value, "yyyyMMdd", CultureInfo.InvariantCulture).ToString("yyyyMMdd", CultureInfo.InvariantCulture);
                }

                if (items != null)
                {
                    // The clone is cast with as, so UDFItems becomes null if Clone returns
                    // something other than a UDFITems.
                    UDFItems = items.Clone() as UDFITems;
                }
            }

            private static string EscapeSqlValue(string value)
            {
                // A null input gives null through the null-conditional operator instead of
                // throwing.
                return value?.Replace("'", "''");
            }

            private bool _NewLineMarker;
            public bool NewLineMarker
            {
                get { return _NewLineMarker; }
                set
                {
                    _NewLineMarker = value;
                    OnPropertyChanged("NewLineMarker");
                }
            }


            /// <summary>
            /// Unmatched or null text, such as "Expired", falls to the default and maps to
            /// Released.
            /// </summary>
            private Enums.BatchStatus ConvertStringToBatchStatus(string status)
            {
                switch (status)
                {
                    case "Released":
                        return Enums.BatchStatus.Released;
                    case "NotAccesible":
                        return Enums.BatchStatus.NotAccesible;
                    case "Locked":
                        return Enums.BatchStatus.Locked;
                    default:
                        return Enums.BatchStatus.Released;
                }
            }

            /// <summary>
            /// Unmatched or null text falls to the default and maps to Inspection.
            /// </summary>
            private Enums.QCStatus ConvertStringToQualityStatus(string status)
            {
                switch (status)
                {
                    case "Failed":
                        return Enums.QCStatus.Failed;
                    case "OnHold":
                        return Enums.QCStatus.OnHold;
                    case "Inspection":
                        return Enums.QCStatus.Inspection;
                    case "Passed":
                        return Enums.QCStatus.Passed;
                    case "QCTesting":
                        return Enums.QCStatus.QCTesting;
                    case "ToBeDetermined":
                        return Enums.QCStatus.ToBeDetermined;
                    default:
                        return Enums.QCStatus.Inspection;
                }
            }

            /// <summary>
            /// Status and QC status arrive as text and are mapped to enums before the lock decision
            /// below reads Status.
            /// </summary>
            public BatchSerialData(BatchSerialModel batchDataModel, UDFITems items, string whsCode, string itemCode)
            {
                ItemCode = itemCode;
                MnfSerial = batchDataModel.MnfSerial;
                LotNumber = batchDataModel.LotNumber;
                SysNumber = batchDataModel.SysNumber;
                Quantity = batchDataModel.Quantity;
                DistNumber = batchDataModel.DistNumber;
                ExpDate = batchDataModel.ExpDate;
                RevisionCode = batchDataModel.RevisionCode;
                RevisonName = batchDataModel.RevisonName;

                Status = ConvertStringToBatchStatus(batchDataModel.Status);
                QCStatus = ConvertStringToQualityStatus(batchDataModel.QCStatus);

                // The comparison includes equality, so a line expiring at this instant counts as
                // exceeded. The flag is only ever set here, never cleared.
                if (ExpDate <= DateTime.Now)
                {
                    IsExpDateExceed = true;
                }

                // Locking applies only when ManIssVis is "D" and ManIssType is not "N". For
                // example, type "B" with status NotAccesible sets Locked, while type "L" with the
                // same status leaves Locked unchanged.
                if (IssuePickManager.ManIssVis == "D" && IssuePickManager.ManIssType != "N")
                {
                    switch (IssuePickManager.ManIssType)
                    {
                        case "B":
                            if (Status == Enums.BatchStatus.Locked || Status == Enums.BatchStatus.NotAccesible)
                                Locked = true;
                            break;
                        case "L":
                            if (Status == Enums.BatchStatus.Locked)
                                Locked = true;
                            break;
                        case "A":
                            if (Status == Enums.BatchStatus.NotAccesible)
                                Locked = true;
                            break;
                        // Any other issue type clears Locked outright instead of leaving it
                        // unchanged.
                        default:
                            Locked = false;
                            break;
                    }
                }

                if (items != null)
                {
                    UDFItems = items.Clone() as UDFITems;
                }

                try
                {
                    BinAbs = batchDataModel.BinAbs;
                    BinCode = batchDataModel.BinCode;
                    WhsCode = whsCode;
                }
                catch { }
            }

            /// <summary>
            /// Each generated serial counts as exactly one unit and is always unlocked. No status
            /// mapping happens on this path.
            /// </summary>
            public BatchSerialData(GeneratedSerialData _serial, UDFITems items, string whsCode, ItemManagedBy serial, string itemCode)
            {
                ItemCode = itemCode;
                MnfSerial = _serial.ManufacturingSerialNumber;
                LotNumber = _serial.LotNumber;
                DistNumber = _serial.SerialNumber;
                SysNumber = _serial.SysNumber;
                Quantity = 1;
                ExpDate = _serial.ExpDate;
                RevisionCode = _serial.RevisionCode;
                RevisonName = _serial.RevisionName;

                if (ExpDate <= DateTime.Now)
                {
                    IsExpDateExceed = true;
                }

                Locked = false;

                if (items != null)
                {
                    UDFItems = items.Clone() as UDFITems;
                }

                try
                {
                    BinAbs = _serial.BinAbs;
                    BinCode = _serial.BinCode;
                    WhsCode = whsCode;
                }
                catch { }
            }

            private UDFITems _UdfItems;
            public UDFITems UDFItems
            {
                get { return _UdfItems; }
                set
                {
                    _UdfItems = value;
                    OnPropertyChanged("UDFItems");
                }
            }

            public int SysNumber { get; set; }

            private double _Quantity;
            public double Quantity
            {
                get { return _Quantity; }
                set
                {
                    _Quantity = value;
                    // LeftQuantity is recomputed on every assignment as the new quantity minus
                    // AssignedQuantity, so 10 with 3 assigned gives 7. In the constructors it uses
                    // whatever AssignedQuantity holds at that moment.
                    LeftQuantity = Quantity - AssignedQuantity;

                    OnPropertyChanged("Quantity");
                }
            }

            private string _DistNumber;
            public string DistNumber
            {
                get { return _DistNumber; }
                set
                {
                    _DistNumber = value;
                    OnPropertyChanged("DistNumber");
                    // CheckDistNumber runs on every assignment, after the change notification,
                    // including the assignment made in each constructor.
                    CheckDistNumber();
                }
            }
            private string _itemCode;
            public string ItemCode { get => _itemCode; set
                {
                    _itemCode = value;
                    OnPropertyChanged("ItemCode");
                }
            }
        }
    }
}
