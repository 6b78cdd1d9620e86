/*
 * Wraps one MaterialData item as a bindable pick line. The constructor links the item back to this
 * line and listens to both the item's change events and the line's own. Because of the line's own
 * subscription, setting SelectorManager to a non-null value also subscribes to that selector. When
 * the item or the selector reports PickedQuantity or LineQuantity, Validated is recomputed through
 * the virtual IsRowValidated, which returns true here. ChangeVisibility toggles ShowSelector, and
 * each full property setter raises PropertyChanged with its own name.
 */
using System.ComponentModel;
using CylaLia.AppEngine.Plugins.PDCPlugin.Models.Custom;
using CylaLia.PDC.Data.Base;
using CylaLia.PDC.Data.Model.PickAndPack.Selectors;

namespace CylaLia.PDC.Data.Model.PickAndPack
{
	public class PickLine : INotifyPropertyChanged
	{
		private UDFITems _UdfItems;
		private bool _ShowSelector;
		private MaterialData _Item;
		private ISelector _Selecotr;
		private bool _Validated;
		private string _ValidationMessage;

		public BasePickPackManager Manager { get; set; }
		/// <summary>
		/// Lines start editable and removable until a caller clears these flags.
		/// </summary>
		private bool _CanEdit = true;

		public bool CanEdit
		{
			get
			{
				return _CanEdit;
			}
			set
			{
				_CanEdit = value;
				OnPropertyChanged("CanEdit");
			}
		}
		private bool _CanRemove = true;

		public bool CanRemove
		{
			get
			{
				return _CanRemove;
			}
			set
			{
				_CanRemove = value;
				OnPropertyChanged("CanRemove");
			}
		}
		public BaseCommand ChangeVisibility { get; set; }
		public bool Loaded { get; set; }
		public int LoadedLineNum { get; set; }
		public PickLine(MaterialData item, BasePickPackManager _manager)
		{
			Item = item;
			// The item is dereferenced here, so a null item throws before Manager is assigned.
			item.PickLine = this ;
			// The same handler serves both the item and any selector; it filters only by property
			// name, not by sender.
			Item.PropertyChanged += SelectorManager_PropertyChanged;
			Manager = _manager;
			PropertyChanged += PickLine_PropertyChanged;
			ChangeVisibility = new BaseCommand(ExecChangeVisibility);
		}
		private void ExecChangeVisibility(object param)
		{
			ShowSelector = !ShowSelector;
		}
		private void PickLine_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if(e.PropertyName== "SelectorManager" && SelectorManager!=null)
			{
				SelectorManager.PropertyChanged += SelectorManager_PropertyChanged;
			}
		}
		private void SelectorManager_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if(e.PropertyName == "PickedQuantity" || e.PropertyName == "LineQuantity")
			{
				// The setter notifies even when the result is unchanged, so Validated listeners
				// fire on every quantity change.
				Validated = IsRowValidated();
			}
		}
		public UDFITems UDFItems {
			get {
				return _UdfItems;
			}
			set {
				_UdfItems = value;
				OnPropertyChanged("UDFItems");
			}
		} 
		public int LineNr { get; set; }

		public bool ShowSelector
		{
			get
			{
				return _ShowSelector;
			}
			set
			{
				_ShowSelector = value;
				OnPropertyChanged("ShowSelector");
			}
		}

		public MaterialData Item
		{
			get
			{
				return _Item;
			}
			set
			{
				_Item = value;
				OnPropertyChanged("Item");
			}
		}

		public ISelector SelectorManager
		{
			get
			{
				return _Selecotr;
			}
			set
			{
				_Selecotr = value;
				OnPropertyChanged("SelectorManager");
			}
		}

		public bool Validated
		{
			get
			{
				return _Validated;
			}
			set
			{
				_Validated = value;
				OnPropertyChanged("Validated");
			}
		}

		/// <summary>
		/// The base rule accepts every row; a subclass that overrides it changes what quantity
		/// updates write into Validated.
		/// </summary>
		public virtual bool IsRowValidated()
		{
			return true;
		}
		public string ValidationMessage
		{
			get
			{
				return _ValidationMessage;
			}
			set
			{
				_ValidationMessage = value;
				OnPropertyChanged("ValidationMessage");
			}
		}
		public event PropertyChangedEventHandler PropertyChanged;

		public void OnPropertyChanged(string name)
		{
			var handler = PropertyChanged;
			if (handler != null)
			{
				handler(this, new PropertyChangedEventArgs(name));
			}
		}
	}
}
