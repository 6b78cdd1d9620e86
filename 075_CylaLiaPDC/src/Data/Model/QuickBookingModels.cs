/*
 * Holds plain data records and one bindable view model for production reasons.
 * ReasonRepresentation raises PropertyChanged from its field-backed setters so bound UI refreshes.
 * Its constructor wires a selection command that stores the chosen Reason, and a search filter
 * that matches reason names without regard to case. MorNumber shows a zero document number as an
 * empty string, and Reason renders as its code and name joined by a hyphen.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using CylaLia.PDC.Data.Base;
using CylaLia.PDC.UI.Controls;
using CylaLia.PDC.UI.Resources.Translations;
namespace CylaLia.PDC.Data.Model
{
	internal partial class QuickBookingModel : INotifyPropertyChanged
	{
	}
	public class StatusElem
	{
		public string Status { get; set; }

		public string Description { get; set; }
	}
	public class MorNumber
	{
		public int DocNumber { get; set; }

		public int DocEntry { get; set; }

		public string ViewDocNumb
		{
			get
			{
				// A zero DocNumber displays as an empty string instead of "0"; 1234 displays as
				// "1234".
				if (DocNumber == 0)
				{
					return "";
				}
				return DocNumber.ToString();
			}
		}
	}
	public class ReasonRepresentation : INotifyPropertyChanged
	{
		public bool CanDelete = true;

		private List<Reason> _AllReasons;

		private List<Reason> _scrapReasons;

		private List<Reason> _reworkReasons;

		private Reason _selectedReason;

		private string _ReasonName = string.Empty;

		private string _Remarks = string.Empty;

		private string _ReasonCode = string.Empty;

		private double _Quantity;

		public BaseCommand ReasonSelected { get; set; }

		public string Type { get; set; }

		public bool Added { get; set; }

		public string TranslatedReasonType
		{
			get
			{
				// Any Type other than "Scrap", "Down" or "Rework", including null, falls to the
				// default and yields an empty label.
				switch (Type)
				{
				case "Scrap":
					return Translations.ScrapReason;
				case "Down":
					return Translations.DownReason;
				case "Rework":
					return Translations.ReworkReason;
				default:
					return string.Empty;
				}
			}
		}

		public List<Reason> AllReasons
		{
			get
			{
				return _AllReasons;
			}
			set
			{
				_AllReasons = value;
				OnPropertyChanged("AllReasons");
			}
		}

		public List<Reason> ScrapReasons
		{
			get
			{
				return _scrapReasons;
			}
			set
			{
				_scrapReasons = value;
				OnPropertyChanged("ScrapReasons");
			}
		}

		public List<Reason> ReworkReasons
		{
			get
			{
				return _reworkReasons;
			}
			set
			{
				_reworkReasons = value;
				OnPropertyChanged("ReworkReasons");
			}
		}

		public SerchBox.searchFilterDelegate ReasonFilter { get; set; }

		public Reason SelectedReason
		{
			get
			{
				return _selectedReason;
			}
			set
			{
				_selectedReason = value;
				OnPropertyChanged("SelectedReason");
			}
		}

		public string ReasonName
		{
			get
			{
				return _ReasonName;
			}
			set
			{
				_ReasonName = value;
				OnPropertyChanged("ReasonName");
			}
		}

		public string Remarks
		{
			get
			{
				return _Remarks;
			}
			set
			{
				_Remarks = value;
				OnPropertyChanged("Remarks");
			}
		}

		public string ReasonCode
		{
			get
			{
				return _ReasonCode;
			}
			set
			{
				_ReasonCode = value;
				OnPropertyChanged("ReasonCode");
			}
		}

		public double Quantity
		{
			get
			{
				return _Quantity;
			}
			set
			{
				_Quantity = value;
				OnPropertyChanged("Quantity");
			}
		}

		public ReasonRepresentation()
		{
			ReasonSelected = new BaseCommand(ExecReasonSelected);
			// ReasonFilter is still null here, so Delegate.Combine returns just the new delegate
			// and the filter holds only ChangeSearchReasonFilter.
			ReasonFilter = (SerchBox.searchFilterDelegate)Delegate.Combine(ReasonFilter, new SerchBox.searchFilterDelegate(ChangeSearchReasonFilter));
		}

		private void ExecReasonSelected(object obj)
		{
			// The command parameter is cast directly, so it must be a Reason; a null parameter
			// sets SelectedReason to null.
			Reason selectedReason = (Reason)obj;
			SelectedReason = selectedReason;
		}

		private bool ChangeSearchReasonFilter(string reasonPhrase, object obj)
		{
			// A null or empty phrase accepts every item, so clearing the search box shows the full
			// list.
			if (string.IsNullOrEmpty(reasonPhrase))
			{
				return true;
			}
			// This is a substring match with both sides lower-cased, so the phrase "scr" matches
			// the name "Scratch".
			return ((Reason)obj).Name.ToLower().Contains(reasonPhrase.ToLower());
		}

		public event PropertyChangedEventHandler PropertyChanged;

		public void OnPropertyChanged(string name)
		{
			// Copying the handler to a local before the null check keeps a subscriber that
			// detaches between the check and the call from causing a null invocation.
			PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
			if (propertyChanged != null)
			{
				propertyChanged(this, new PropertyChangedEventArgs(name));
			}
		}
	}
	public class Reason
	{
		public string Code { get; set; }

		public string Name { get; set; }

		public override string ToString()
		{
			// Code "S01" and Name "Dent" give "S01-Dent".
			return $"{Code}-{Name}";
		}
	}
}
