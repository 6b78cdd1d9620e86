/*
 * Holds one batch or serial line of a material in pick and pack as a bindable object. Most setters
 * store the value and then raise PropertyChanged with the property name, so views bound to the
 * line refresh. Setting AssignedQuantity also recomputes LeftQuantity from Quantity.
 * CheckDistNumber asks the app engine whether the current distribution number already exists for
 * this item and, if so, fills the receipt pick manager's warning fields so a popup can be shown.
 */
using CylaLia.PDC.Data.Model;
using Microsoft.CSharp.RuntimeBinder;
using NLog;
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using Enums = CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;

namespace CylaLia.PDC.Data.Model.PickAndPack
{
	public partial class MaterialData : INotifyPropertyChanged
	{
		public partial class BatchSerialData : INotifyPropertyChanged
		{
			/// <summary>
			/// Resets the manager's warning and then looks up the batch. Any exception is logged
			/// and swallowed, so callers never see a failure from this check.
			/// </summary>
			private void CheckDistNumber()
			{
				try
				{
					// Without a receipt pick manager there is nowhere to show a warning, so
					// nothing is checked or reset.
					if (BaseModel.ReceiptPickManager != null)
					{
						// Clears the flag before the lookup, so a warning raised for an earlier
						// number does not stay visible when this number is new, empty or skipped.
						BaseModel.ReceiptPickManager.ShowWarningPopup = false;
						// The lookup runs only when batch generation on manufacturing order is off
						// and DistNumber is non-empty. Single quotes are doubled, so AB'1 is sent
						// as AB''1 inside the N'...' literal. A null ItemCode concatenates as an
						// empty string. Any returned row means this number already exists for the
						// item.
						if (!BaseModel.GenerateBathcWhenManufacturingOrder && !string.IsNullOrEmpty(DistNumber) && BaseModel.AppEngineClient.Commands.GetQueryResult<dynamic>("SELECT \"U_DistNumber\" FROM \"@CT_PF_OABT\" WHERE \"U_DistNumber\" = N'" + DistNumber.Replace("'", "''") + "' AND \"U_ItemCode\" = N'" + ItemCode?.Replace("'", "''") + "'").Result.Count > 0)
						{
							// DistNumber fills the first placeholder of the message and ItemCode
							// the second. The same pair is stored on the manager so the popup
							// knows which batch and item triggered it.
							BaseModel.ReceiptPickManager.WarningMessage = string.Format(UI.Resources.Translations.Translations.BatchAlreadyExistWarningMessage, DistNumber, ItemCode);
							BaseModel.ReceiptPickManager.ShowWarningPopup = true;
							BaseModel.ReceiptPickManager.SelectedWarningItemCode = ItemCode;
							BaseModel.ReceiptPickManager.SelectedWarningBatch = DistNumber;
						}
					}
				}
				catch (Exception ex)
				{
					// A failed query ends here with the warning still cleared.
					logger.Error(ex);
				}
			}

			private string _WhsCode;
			public string WhsCode
			{
				get
				{
					return _WhsCode;
				}
				set
				{
					_WhsCode = value;
					OnPropertyChanged("WhsCode");
				}
			}

			private string _MnfSerial;
			public string MnfSerial
			{
				get
				{
					return _MnfSerial;
				}
				set
				{
					_MnfSerial = value;
					OnPropertyChanged("MnfSerial");
				}
			}

			private string _LotNumber;
			public string LotNumber
			{
				get
				{
					return _LotNumber;
				}
				set
				{
					_LotNumber = value;
					OnPropertyChanged("LotNumber");
				}
			}

			private DateTime _ExpDate;
			public DateTime ExpDate
			{
				get
				{
					return _ExpDate;
				}
				set
				{
					_ExpDate = value;
					OnPropertyChanged("ExpDate");
				}
			}

			/// <summary>
			/// BinAbs, BinCode, Type and Locked are auto-properties and raise no change
			/// notification.
			/// </summary>
			public int BinAbs { get; set; }
			public string BinCode { get; set; }

			private string _RevisionCode;
			public string RevisionCode
			{
				get
				{
					return _RevisionCode;
				}
				set
				{
					_RevisionCode = value;
					OnPropertyChanged("RevisionCode");
				}
			}

			private string _RevisonName;
			public string RevisonName
			{
				get
				{
					return _RevisonName;
				}
				set
				{
					_RevisonName = value;
					OnPropertyChanged("RevisonName");
				}
			}

			public ItemManagedBy Type
			{
				get;
				set;
			}

			private double _SelectedQuantity;
			public double SelectedQuantity
			{
				get
				{
					return _SelectedQuantity;
				}
				set
				{
					_SelectedQuantity = value;
					OnPropertyChanged("SelectedQuantity");
				}
			}

			private double _AssignedQuantity;
			public double AssignedQuantity
			{
				get
				{
					return _AssignedQuantity;
				}
				set
				{
					_AssignedQuantity = value;
					OnPropertyChanged("AssignedQuantity");
					// Runs after AssignedQuantity's own notification. For example, with Quantity
					// 10 and AssignedQuantity 4, LeftQuantity becomes 6, and its setter raises a
					// second notification.
					LeftQuantity = Quantity - AssignedQuantity;
				}
			}

			public bool Locked { get; set; }

			private double _LeftQuantity;
			public double LeftQuantity
			{
				get
				{
					return _LeftQuantity;
				}
				set
				{
					_LeftQuantity = value;
					OnPropertyChanged("LeftQuantity");
				}
			}

			private double _IssuedQuantity;
			public double IssuedQuantity
			{
				get
				{
					return _IssuedQuantity;
				}
				set
				{
					_IssuedQuantity = value;
					OnPropertyChanged("IssuedQuantity");
				}
			}

			private DateTime _ExpTime;
			public DateTime ExpTime
			{
				get
				{
					return _ExpTime;
				}
				set
				{
					_ExpTime = value;
					OnPropertyChanged("ExpTime");
				}
			}

			private DateTime _ConsumeDate;
			public DateTime ConsumeDate
			{
				get
				{
					return _ConsumeDate;
				}
				set
				{
					_ConsumeDate = value;
					OnPropertyChanged("ConsumeDate");
				}
			}

			private DateTime _InspectionDate;
			public DateTime InspectionDate
			{
				get
				{
					return _InspectionDate;
				}
				set
				{
					// Only stores the value. No PropertyChanged is raised for InspectionDate.
					_InspectionDate = value;
				}
			}

			private DateTime _LastInspectionDate;
			public DateTime LastInspectionDate
			{
				get
				{
					return _LastInspectionDate;
				}
				set
				{
					_LastInspectionDate = value;
					OnPropertyChanged("LastInspectionDate");
				}
			}

			private DateTime _NextInspectionDate;
			public DateTime NextInspectionDate
			{
				get
				{
					return _NextInspectionDate;
				}
				set
				{
					_NextInspectionDate = value;
					OnPropertyChanged("NextInspectionDate");
				}
			}

			private Enums.QCStatus _QCStatus;
			public Enums.QCStatus QCStatus
			{
				get
				{
					return _QCStatus;
				}
				set
				{
					_QCStatus = value;
					OnPropertyChanged("QCStatus");
				}
			}

			private Enums.BatchStatus _Status;
			public Enums.BatchStatus Status
			{
				get
				{
					return _Status;
				}
				set
				{
					_Status = value;
					OnPropertyChanged("Status");
				}
			}

			private bool _IsExpDateExceed;
			public bool IsExpDateExceed
			{
				get
				{
					return _IsExpDateExceed;
				}
				set
				{
					_IsExpDateExceed = value;
					OnPropertyChanged("IsExpDateExceed");
				}
			}

			private string _SuppNumber;
			public string SuppNumber
			{
				get
				{
					return _SuppNumber;
				}
				set
				{
					_SuppNumber = value;
					OnPropertyChanged("SuppNumber");
				}
			}

			private DateTime _WarningConsumeDate;
			public DateTime WarningConsumeDate
			{
				get
				{
					return _WarningConsumeDate;
				}
				set
				{
					_WarningConsumeDate = value;
					OnPropertyChanged("WarningConsumeDate");
				}
			}

			private DateTime _WarningExpiryDate;
			public DateTime WarningExpiryDate
			{
				get
				{
					return _WarningExpiryDate;
				}
				set
				{
					_WarningExpiryDate = value;
					OnPropertyChanged("WarningExpiryDate");
				}
			}

			private string _uom;
			public string UoM
			{
				get
				{
					return _uom;
				}
				set
				{
					_uom = value;
					OnPropertyChanged("UoM");
				}
			}

			public event PropertyChangedEventHandler PropertyChanged;

			/// <summary>
			/// Raises PropertyChanged with the given name. Callers pass the property name as a
			/// literal, so a renamed property must have its string updated too.
			/// </summary>
			public void OnPropertyChanged(string name)
			{
				// Reads the event into a local before the null check, so a listener removed
				// between the check and the call cannot cause a null invocation.
				PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
				if (propertyChanged != null)
				{
					propertyChanged(this, new PropertyChangedEventArgs(name));
				}
			}

			/// <summary>
			/// These Type objects are static, so one set is shared by every instance.
			/// </summary>
			private static Type StringType = typeof(string);
			private static Type DateType = typeof(DateTime);
			private static Type DoubleType = typeof(double);
		}


	}
}
