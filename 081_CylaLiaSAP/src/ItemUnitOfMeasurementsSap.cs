/*
 * Wraps a SAPbobsCOM.ItemUnitOfMeasurements COM object behind the
 * CylaLia.BaseLayer.DI.ItemUnitOfMeasurements interface. Almost every property reads or writes
 * straight through to the held COM object. UoMType is the exception, converted between the SAP and
 * base-layer enums. Packages is built lazily on first read and registered in the inherited
 * disposables list with a callback that re-reads the COM value. SetCurrentLine, Add and Delete
 * call the COM method first, then pass the object and the method name to the inherited Execute.
 * DisposeImp releases the COM object and nulls the reference, so the wrapper cannot be used
 * afterwards.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace CylaLia.SAP
	{
	/// <summary>
	/// The Wraps attribute names the SAP COM type this class stands in for.
	/// </summary>
	[Wrapper.Wraps(WrapperType =typeof(SAPbobsCOM.ItemUnitOfMeasurements))]
	internal  class ItemUnitOfMeasurementsSap: CylaLia.SAP.BaseCom.BaseCOMBridge ,CylaLia.BaseLayer.DI.ItemUnitOfMeasurements,System.IDisposable ,CylaLia.BaseLayer.IBaseSap
	{
		/// <summary>
		/// Backing field for OriginalSapObject; every property and method goes through it, and it
		/// is null after DisposeImp.
		/// </summary>
		private SAPbobsCOM.ItemUnitOfMeasurements itemunitofmeasurements;
		/// <summary>
		/// Backing store for Token; nothing else in this class reads or writes it.
		/// </summary>
		private string nrk;
		/// <summary>
		/// Cached wrapper for Packages; stays null until the Packages getter first runs.
		/// </summary>
		private CylaLia.BaseLayer.DI.ItemUoMPackages packages;
		public SAPbobsCOM.ItemUnitOfMeasurements OriginalSapObject
		{
			get
			{
				return itemunitofmeasurements;
			}
			private  set
			{
				itemunitofmeasurements = value;
			}
		}
		/// <summary>
		/// Stores the COM object as given with no null check, so a null argument only surfaces when
		/// a member is first used.
		/// </summary>
		public ItemUnitOfMeasurementsSap(SAPbobsCOM.ItemUnitOfMeasurements __itemunitofmeasurements)
		{
			itemunitofmeasurements = __itemunitofmeasurements;
		}
		public string Token
		{
			get
			{
				return nrk;
			}
			set
			{
				nrk = value;
			}
		}
		public  int Count
		{
			get
			{
				return itemunitofmeasurements.Count;
			}
		}
		/// <summary>
		/// Values cross between the two enum types through Wrapper.Wrapper.ConvertEnum in both
		/// directions. The getter yields the base-layer enum and the setter writes the SAP enum.
		/// </summary>
		public  CylaLia.BaseLayer.DI.ItemUoMTypeEnum UoMType
		{
			get
			{
				return  (CylaLia.BaseLayer.DI.ItemUoMTypeEnum)Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.ItemUoMTypeEnum>(itemunitofmeasurements.UoMType);
			}
			set
			{
				itemunitofmeasurements.UoMType = ( SAPbobsCOM.ItemUoMTypeEnum)Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.ItemUoMTypeEnum>(value);
			}
		}
		public  int UoMEntry
		{
			get
			{
				return itemunitofmeasurements.UoMEntry;
			}
			set
			{
				itemunitofmeasurements.UoMEntry = value;
			}
		}
		public  int DefaultBarcode
		{
			get
			{
				return itemunitofmeasurements.DefaultBarcode;
			}
			set
			{
				itemunitofmeasurements.DefaultBarcode = value;
			}
		}
		public  int DefaultPackage
		{
			get
			{
				return itemunitofmeasurements.DefaultPackage;
			}
			set
			{
				itemunitofmeasurements.DefaultPackage = value;
			}
		}
		public  double Length1
		{
			get
			{
				return itemunitofmeasurements.Length1;
			}
			set
			{
				itemunitofmeasurements.Length1 = value;
			}
		}
		public  int Length1Unit
		{
			get
			{
				return itemunitofmeasurements.Length1Unit;
			}
			set
			{
				itemunitofmeasurements.Length1Unit = value;
			}
		}
		public  double Length2
		{
			get
			{
				return itemunitofmeasurements.Length2;
			}
			set
			{
				itemunitofmeasurements.Length2 = value;
			}
		}
		public  int Length2Unit
		{
			get
			{
				return itemunitofmeasurements.Length2Unit;
			}
			set
			{
				itemunitofmeasurements.Length2Unit = value;
			}
		}
		public  double Width1
		{
			get
			{
				return itemunitofmeasurements.Width1;
			}
			set
			{
				itemunitofmeasurements.Width1 = value;
			}
		}
		public  int Width1Unit
		{
			get
			{
				return itemunitofmeasurements.Width1Unit;
			}
			set
			{
				itemunitofmeasurements.Width1Unit = value;
			}
		}
		public  double Width2
		{
			get
			{
				return itemunitofmeasurements.Width2;
			}
			set
			{
				itemunitofmeasurements.Width2 = value;
			}
		}
		public  int Width2Unit
		{
			get
			{
				return itemunitofmeasurements.Width2Unit;
			}
			set
			{
				itemunitofmeasurements.Width2Unit = value;
			}
		}
		public  double Height1
		{
			get
			{
				return itemunitofmeasurements.Height1;
			}
			set
			{
				itemunitofmeasurements.Height1 = value;
			}
		}
		public  int Height1Unit
		{
			get
			{
				return itemunitofmeasurements.Height1Unit;
			}
			set
			{
				itemunitofmeasurements.Height1Unit = value;
			}
		}
		public  double Height2
		{
			get
			{
				return itemunitofmeasurements.Height2;
			}
			set
			{
				itemunitofmeasurements.Height2 = value;
			}
		}
		public  int Height2Unit
		{
			get
			{
				return itemunitofmeasurements.Height2Unit;
			}
			set
			{
				itemunitofmeasurements.Height2Unit = value;
			}
		}
		public  double Volume
		{
			get
			{
				return itemunitofmeasurements.Volume;
			}
			set
			{
				itemunitofmeasurements.Volume = value;
			}
		}
		public  int VolumeUnit
		{
			get
			{
				return itemunitofmeasurements.VolumeUnit;
			}
			set
			{
				itemunitofmeasurements.VolumeUnit = value;
			}
		}
		public  double Weight1
		{
			get
			{
				return itemunitofmeasurements.Weight1;
			}
			set
			{
				itemunitofmeasurements.Weight1 = value;
			}
		}
		public  int Weight1Unit
		{
			get
			{
				return itemunitofmeasurements.Weight1Unit;
			}
			set
			{
				itemunitofmeasurements.Weight1Unit = value;
			}
		}
		public  double Weight2
		{
			get
			{
				return itemunitofmeasurements.Weight2;
			}
			set
			{
				itemunitofmeasurements.Weight2 = value;
			}
		}
		public  int Weight2Unit
		{
			get
			{
				return itemunitofmeasurements.Weight2Unit;
			}
			set
			{
				itemunitofmeasurements.Weight2Unit = value;
			}
		}
		public  CylaLia.BaseLayer.DI.ItemUoMPackages Packages
		{
			get
			{
				// The null check means the wrapper and its dispose descriptor are created only
				// once per instance; later reads return the cached wrapper.
				if(packages == null)
					{
					packages = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ItemUoMPackages>(itemunitofmeasurements.Packages, this);
					// The descriptor holds a lambda that reads itemunitofmeasurements.Packages
					// when it is invoked, not the value at this moment. It therefore follows
					// whatever COM object the field holds later, including one assigned by
					// SetOriginalSapObject.
					disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor {BaseObject = packages, GetOriginSAPValueMethod = () => { return itemunitofmeasurements.Packages;}, NameProperty= "Packages"});
					}
				return packages;
			}
		}
		public void SetCurrentLine(int LineNum)
		{
			itemunitofmeasurements.SetCurrentLine(LineNum);
			// Execute receives the object and the method name only after the COM call has returned
			// without throwing.
			Execute(OriginalSapObject, "SetCurrentLine");
		}
		public void  Add ()
		{
			itemunitofmeasurements.Add();
			// Same order as SetCurrentLine: the COM Add runs first, then Execute is told it was
			// "Add".
			Execute(OriginalSapObject, "Add");
		}
		public void  Delete ()
		{
			itemunitofmeasurements.Delete();
			Execute(OriginalSapObject, "Delete");
		}

		/// <summary>
		/// Releases the COM object through Memory.ReleaseCOMObject, then nulls the field; any
		/// property or method called after this dereferences null.
		/// </summary>
		public override void  DisposeImp ()
		{
			CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
			OriginalSapObject =  null;
		}
		public override object GetOriginalSapObject()
		{
			return itemunitofmeasurements;
		}
		public override void SetOriginalSapObject(object newObject)
		{
			// The dynamic cast defers the type check to run time, so a newObject of the wrong type
			// throws here on assignment rather than at compile time.
			itemunitofmeasurements = (dynamic)newObject;
		}
	}
}
