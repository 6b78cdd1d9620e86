/*
 * Builds one batch or serial line for pick-and-pack from one of three sources: a database lookup
 * by item and distribution number, a BatchSerialModel, or a generated serial. Each constructor
 * copies the identifying fields, flags expiry when it has a date to check, takes its own clone of
 * the UDF items, and sets the warehouse. Property setters raise change notifications. Quantity
 * also recomputes LeftQuantity, and DistNumber also runs CheckDistNumber, so these side effects
 * fire while a constructor is still assigning fields.
 */
using CylaLia.AppEngine.Plugins.PDCPlugin.Models.PickAndPack;
using System;
using System.ComponentModel;

namespace CylaLia.PDC.Data.Model.PickAndPack
{
    public partial class MaterialData : INotifyPropertyChanged
    {
        public partial class BatchSerialData : INotifyPropertyChanged
        {
            #region NotExtended

            /// <summary>
            /// Fills the line from the batch table when only item and distribution number are
            /// known. Quantity starts at 0. Status, QC status, lock and expiry flags keep their
            /// defaults here.
            /// </summary>
            public BatchSerialData(string itemCode, string distNumber, CylaLia.AppEngine.Plugins.PDCPlugin.Models.Custom.UDFITems items, string whsCode)
            {
                this.ItemCode = itemCode;
                this.Quantity = 0;
                this.DistNumber = distNumber;
                this.WhsCode = whsCode;
                // A null code becomes an empty string, and each single quote is doubled for the
                // SQL literal, so "A'1" is sent as 'A''1'.
                var query = @"SELECT ""U_SysNumber"", ""U_ExpiryDate"", ""U_Revision"", ""U_RevisionDesc""  FROM ""@CT_PF_OABT"" WHERE ""U_ItemCode"" = '" + (itemCode ?? string.Empty).Replace("'", "''") + "' AND \"U_DistNumber\" = '" + (distNumber ?? string.Empty).Replace("'", "''") + "'";

                // Waits on the asynchronous query with .Result, so the constructor blocks until
                // the rows arrive. Only the first row is read.
                var data = BaseModel.AppEngineClient.Commands.GetQueryResult<dynamic>(query).Result;
                if (data.Count > 0)
                {
                    // The system number comes back as text and is parsed. A non-integer value
                    // throws and ends construction.
                    SysNumber = int.Parse(data.First.U_SysNumber.Value);
                    ExpDate = data.First.U_ExpiryDate.Value;
                    // brak QC
                    RevisionCode = data.First.U_Revision.Value;
                    // The description must be exactly eight digits in year-month-day order. A
                    // valid value is written back as the same text, and any other format throws
                    // FormatException.
                    RevisonName = DateTime.ParseExact(data.First.U_RevisionDesc.Value, "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture).ToString("yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture);
                }
                if (items != null)
                {
                    // Cloning gives this line its own UDF set, so later edits here do not change
                    // the caller's object. When items is null, UDFItems is left unset.
                    this.UDFItems = items.Clone() as CylaLia.AppEngine.Plugins.PDCPlugin.Models.Custom.UDFITems;
                }
            }

            /// <summary>
            /// Raises a notification on every set, even when the value does not change.
            /// </summary>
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
            /// Null or any unrecognised text falls back to Released, the same result as an exact
            /// "Released" match.
            /// </summary>
            Enums.BatchStatus ConvertStringToBatchStatus(string status)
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
            /// Null or any unrecognised text falls back to Inspection.
            /// </summary>
            Enums.QCStatus ConvertStringToQualityStatus(string status)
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

            public BatchSerialData(BatchSerialModel batchDataModel, CylaLia.AppEngine.Plugins.PDCPlugin.Models.Custom.UDFITems items, string whsCode, string itemCode)
            {
                this.ItemCode = itemCode;
                this.MnfSerial = batchDataModel.MnfSerial;
                this.LotNumber = batchDataModel.LotNumber;
                this.SysNumber = batchDataModel.SysNumber;
                // The Quantity setter also sets LeftQuantity from whatever AssignedQuantity holds
                // at this moment.
                this.Quantity = batchDataModel.Quantity;
                this.DistNumber = batchDataModel.DistNumber;
                this.ExpDate = batchDataModel.ExpDate;
                this.RevisionCode = batchDataModel.RevisionCode;
                this.RevisonName = batchDataModel.RevisonName;
                this.Status = ConvertStringToBatchStatus(batchDataModel.Status);
                this.QCStatus = ConvertStringToQualityStatus(batchDataModel.QCStatus);

                // The check uses local time. An expiry date equal to or earlier than now counts as
                // exceeded.
                if (this.ExpDate <= DateTime.Now)
                {
                    this.IsExpDateExceed = true;
                }

                // Locking applies only when ManIssVis is "D" and ManIssType is not "N". "B" locks
                // both Locked and NotAccesible batches, "L" locks only Locked ones, and "A" locks
                // only NotAccesible ones. Any other type sets Locked to false.
                if (IssuePickManager.ManIssVis == "D" && IssuePickManager.ManIssType != "N")
                {
                    switch (IssuePickManager.ManIssType)
                    {
                        case "B":
                            if (this.Status == Enums.BatchStatus.Locked || this.Status == Enums.BatchStatus.NotAccesible)
                                this.Locked = true;
                            break;

                        case "L":
                            if (this.Status == Enums.BatchStatus.Locked)
                                this.Locked = true;
                            break;

                        case "A":
                            if (this.Status == Enums.BatchStatus.NotAccesible)
                                this.Locked = true;
                            break;

                        default:
                            this.Locked = false;
                            break;
                    }
                }

                if (items != null)
                {
                    this.UDFItems = items.Clone() as CylaLia.AppEngine.Plugins.PDCPlugin.Models.Custom.UDFITems;
                }
                // Any exception from these assignments is discarded. Because WhsCode is assigned
                // last, an exception from a bin setter also leaves WhsCode unassigned.
                try
                {
                    this.BinAbs = batchDataModel.BinAbs;
                    this.BinCode = batchDataModel.BinCode;
                    this.WhsCode = whsCode;
                }
                catch { }
            }

            /// <summary>
            /// Builds a line for one generated serial number, whose serial number becomes
            /// DistNumber.
            /// </summary>
            public BatchSerialData(GeneratedSerialData _serial, CylaLia.AppEngine.Plugins.PDCPlugin.Models.Custom.UDFITems items, string whsCode, ItemManagedBy serial, string itemCode)
            {
                this.ItemCode = itemCode;
                this.MnfSerial = _serial.ManufacturingSerialNumber;
                this.LotNumber = _serial.LotNumber;
                this.DistNumber = _serial.SerialNumber;
                this.SysNumber = _serial.SysNumber;
                // A serial always stands for a single unit.
                this.Quantity = 1;
                this.ExpDate = _serial.ExpDate;
                this.RevisionCode = _serial.RevisionCode;
                this.RevisonName = _serial.RevisionName;
                if (this.ExpDate <= DateTime.Now)
                {
                    this.IsExpDateExceed = true;
                }
                // Generated serials are never locked, whatever the manual issue settings are.
                this.Locked = false;
                if (items != null)
                {
                    this.UDFItems = items.Clone() as CylaLia.AppEngine.Plugins.PDCPlugin.Models.Custom.UDFITems;
                }
                try
                {
                    this.BinAbs = _serial.BinAbs;
                    this.BinCode = _serial.BinCode;
                    this.WhsCode = whsCode;
                }
                catch { }
            }

            #endregion NotExtended

            /// <summary>
            /// The setter stores the reference as given without cloning it. Only the constructors
            /// clone.
            /// </summary>
            public CylaLia.AppEngine.Plugins.PDCPlugin.Models.Custom.UDFITems UDFItems
            {
                get { return _UdfItems; }
                set
                {
                    _UdfItems = value;
                    OnPropertyChanged("UDFItems");
                }
            }

            /// <summary>
            /// Plain auto-property, so changing it raises no notification.
            /// </summary>
            public int SysNumber
            {
                get; set;
            }

            public double Quantity
            {
                get { return _Quantity; }
                set
                {
                    _Quantity = value;
                    // For example, a Quantity of 10 with 4 already assigned gives a LeftQuantity
                    // of 6.
                    LeftQuantity = Quantity - AssignedQuantity;
                    OnPropertyChanged("Quantity");
                }
            }

            public string DistNumber
            {
                get { return _DistNumber; }
                set
                {
                    _DistNumber = value;
                    OnPropertyChanged("DistNumber");
                    // CheckDistNumber runs after the notification on every assignment, including
                    // the ones made in the constructors.
                    CheckDistNumber();
                }
            }

            public string ItemCode
            {
                get { return _itemCode; }
                set
                {
                    _itemCode = value;
                    OnPropertyChanged("ItemCode");
                }
            }
        }
    }
}
