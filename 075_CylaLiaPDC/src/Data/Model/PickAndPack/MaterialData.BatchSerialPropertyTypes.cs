/*
 * Nested batch or serial record of MaterialData: it holds the batch, serial, quantity, date and QC
 * values of one picked material, and most setters raise PropertyChanged so bound views refresh.
 * CheckDistNumber asks the database whether the current DistNumber already exists for the
 * ItemCode. When it does, it fills the warning fields of the shared ReceiptPickManager and turns
 * its popup on. The popup flag is reset before each lookup, so a check that finds nothing clears
 * an earlier warning. Lookup errors are logged, not rethrown.
 */
namespace CylaLia.PDC.Data.Model.PickAndPack
{
    using System;
    using CylaLia.PDC.UI.Resources.Translations;
    using WPFLocalizeExtension.Extensions;
    using System.ComponentModel;
    using static CylaLia.PDC.Core.Constants;

    public partial class MaterialData : INotifyPropertyChanged
    {
        public partial class BatchSerialData : INotifyPropertyChanged
        {
            private static Type StringType = typeof(string);
            private static Type DateType = typeof(DateTime);
            private static Type DoubleType = typeof(double);
             /// <summary>
             /// Runs the duplicate-batch lookup and reports a match through
             /// BaseModel.ReceiptPickManager rather than a return value; it does nothing when no
             /// manager is set.
             /// </summary>
             private void CheckDistNumber()
            {
                try
                {
                    if (BaseModel.ReceiptPickManager != null)
                    {
                        // Hidden first, so the popup shows only when this check finds a match.
                        BaseModel.ReceiptPickManager.ShowWarningPopup = false;
                        // Skipped when batches are generated for manufacturing orders or when
                        // there is no DistNumber to compare.
                        if (!BaseModel.GenerateBathcWhenManufacturingOrder && !string.IsNullOrEmpty(DistNumber))
                        {
                            // Doubling single quotes keeps the values inside the N'...' SQL
                            // literals, e.g. A'1 becomes A''1.
                            string safeDistNumber = DistNumber.Replace("'", "''");
                            // The null-conditional call avoids an exception when ItemCode is null.
                            string safeItemCode = ItemCode?.Replace("'", "''");
                            // .Result blocks the caller until the query finishes; any returned row
                            // counts as an existing batch.
                            var ds = BaseModel.AppEngineClient.Commands.GetQueryResult<dynamic>($"SELECT \"U_DistNumber\" FROM \"@CT_PF_OABT\" WHERE \"U_DistNumber\" = N'{safeDistNumber}' AND \"U_ItemCode\" = N'{safeItemCode}'").Result;
                            if (ds.Count > 0)
                            {
                                // The message format receives DistNumber first and ItemCode
                                // second.
                                BaseModel.ReceiptPickManager.WarningMessage = string.Format(Translations.BatchAlreadyExistWarningMessage, DistNumber, ItemCode);
                                BaseModel.ReceiptPickManager.ShowWarningPopup = true;
                                BaseModel.ReceiptPickManager.SelectedWarningItemCode = ItemCode;
                                BaseModel.ReceiptPickManager.SelectedWarningBatch = DistNumber;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A failed query is logged here; because the reset came first, the popup stays
                    // hidden.
                    logger.Error(ex);
                }
            }

            public string WhsCode { get { return _WhsCode; } set { _WhsCode = value; OnPropertyChanged("WhsCode"); } }
            public string MnfSerial { get { return _MnfSerial; } set { _MnfSerial = value; OnPropertyChanged("MnfSerial"); } }
            public string LotNumber { get { return _LotNumber; } set { _LotNumber = value; OnPropertyChanged("LotNumber"); } }
            public DateTime ExpDate { get { return _ExpDate; } set { _ExpDate = value; OnPropertyChanged("ExpDate"); } }
            /// <summary>
            /// BinAbs, BinCode, Type and Locked are plain auto-properties and raise no change
            /// notification.
            /// </summary>
            public int BinAbs { get; set; }
            public string BinCode { get; set; }
            public string RevisionCode { get { return _RevisionCode; } set { _RevisionCode = value; OnPropertyChanged("RevisionCode"); } }
            public string RevisonName { get { return _RevisonName; } set { _RevisonName = value; OnPropertyChanged("RevisonName"); } }
            public ItemManagedBy Type { get; set; }
            public double SelectedQuantity { get { return _SelectedQuantity; } set { _SelectedQuantity = value; OnPropertyChanged("SelectedQuantity"); } }
            /// <summary>
            /// Each assignment recomputes LeftQuantity from Quantity, e.g. Quantity 10 and
            /// AssignedQuantity 4 give LeftQuantity 6, raising a second notification. A value set
            /// directly on LeftQuantity is overwritten by the next assignment.
            /// </summary>
            public double AssignedQuantity { get { return _AssignedQuantity; } set { _AssignedQuantity = value; OnPropertyChanged("AssignedQuantity"); LeftQuantity = Quantity - AssignedQuantity; } }
            public bool Locked { get; set; }
            public double LeftQuantity { get { return _LeftQuantity; } set { _LeftQuantity = value; OnPropertyChanged("LeftQuantity"); } }
            public double IssuedQuantity { get { return _IssuedQuantity; } set { _IssuedQuantity = value; OnPropertyChanged("IssuedQuantity"); } }
            public DateTime ExpTime { get { return _ExpTime; } set { _ExpTime = value; OnPropertyChanged("ExpTime"); } }
            public DateTime ConsumeDate { get { return _ConsumeDate; } set { _ConsumeDate = value; OnPropertyChanged("ConsumeDate"); } }
            public DateTime InspectionDate { get { return _InspectionDate; } set { _InspectionDate = value; } }
            public DateTime LastInspectionDate { get { return _LastInspectionDate; } set { _LastInspectionDate = value; OnPropertyChanged("LastInspectionDate"); } }
            public DateTime NextInspectionDate { get { return _NextInspectionDate; } set { _NextInspectionDate = value; OnPropertyChanged("NextInspectionDate"); } }
            public Enums.QCStatus QCStatus { get { return _QCStatus; } set { _QCStatus = value; OnPropertyChanged("QCStatus"); } }
            public Enums.BatchStatus Status { get { return _Status; } set { _Status = value; OnPropertyChanged("Status"); } }
            public bool IsExpDateExceed { get { return _IsExpDateExceed; } set { _IsExpDateExceed = value; OnPropertyChanged("IsExpDateExceed"); } }
            public string SuppNumber { get { return _SuppNumber; } set { _SuppNumber = value; OnPropertyChanged("SuppNumber"); } }
            public DateTime WarningConsumeDate { get { return _WarningConsumeDate; } set { _WarningConsumeDate = value; OnPropertyChanged("WarningConsumeDate"); } }
            public DateTime WarningExpiryDate { get { return _WarningExpiryDate; } set { _WarningExpiryDate = value; OnPropertyChanged("WarningExpiryDate"); } }
            public string UoM { get { return _uom; } set { _uom = value; OnPropertyChanged("UoM"); } }

            public event PropertyChangedEventHandler PropertyChanged;

            /// <summary>
            /// Copying the event to a local first means a handler removed after the null check
            /// cannot cause a null call.
            /// </summary>
            public void OnPropertyChanged(string name)
            {
                PropertyChangedEventHandler handler = PropertyChanged;
                if (handler != null) handler(this, new PropertyChangedEventArgs(name));
            }
        }
    }
}
