/*
 * Adapts an SAP Business One DI API Dimension COM object to the CylaLia.BaseLayer.DI.Dimension
 * interface. Most members forward to the held COM object, and the yes/no flag is translated
 * between the two enum types. The user-fields wrapper is built on first access and registered in
 * the inherited disposables list. XML load and save calls forward, then pass the operation name to
 * the inherited Execute, and DisposeImp releases the COM object.
 */
namespace CylaLia.SAP
{
	using CylaLia.BaseLayer;
	using CylaLia.BaseLayer.DI;
	using CylaLia.SAP.BaseCom;
	using CylaLia.SAP.Common;
	using CylaLia.SAP.Wrapper;
	using SAPbobsCOM;
	using System;
	using System.Runtime;
	using System.Runtime.CompilerServices;
	using System.Runtime.ConstrainedExecution;
	using System.Security;
	using System.Security.Permissions;

	[Wraps(WrapperType=typeof(SAPbobsCOM.Dimension))]
	internal class DimensionSap : BaseCOMBridge, CylaLia.BaseLayer.DI.Dimension, IDisposable, IBaseSap
	{
		/// <summary>
		/// Every member reads this field, and DisposeImp sets it to null.
		/// </summary>
		private SAPbobsCOM.Dimension dimension;
		private string token;
		private CylaLia.BaseLayer.DI.Fields userfields;

		public SAPbobsCOM.Dimension OriginalSapObject
		{
			get
			{
				return dimension;
			}
			private set
			{
				dimension = value;
			}
		}

		public DimensionSap(SAPbobsCOM.Dimension __dimension)
		{
			dimension = __dimension;
		}

		public string Token
		{
			get
			{
				return token;
			}
			set
			{
				token = value;
			}
		}

		public int DimensionCode
		{
			get
			{
				return dimension.DimensionCode;
			}
		}

		public string DimensionName
		{
			get
			{
				return dimension.DimensionName;
			}
		}

		public CylaLia.BaseLayer.DI.BoYesNoEnum IsActive
		{
			get
			{
				// Wrapper.ConvertEnum maps between the SAP and base-layer BoYesNoEnum types, one
				// direction in the getter and the other in the setter.
				return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>((object)dimension.IsActive);
			}
			set
			{
				dimension.IsActive = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>((object)value);
			}
		}

		public string DimensionDescription
		{
			get
			{
				return dimension.DimensionDescription;
			}
			set
			{
				dimension.DimensionDescription = value;
			}
		}

		public CylaLia.BaseLayer.DI.Fields UserFields
		{
			get
			{
				// The wrapper is built once, and later reads return the same instance.
				if (userfields == null)
				{
					(this).userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.Fields>(this.dimension.UserFields, this);
					// The lambda reads this.dimension.UserFields when it runs, so it sees whatever
					// object SetOriginalSapObject has put in place since then.
					DisposeDecriptor disposedescriptor = new DisposeDecriptor();
					(disposedescriptor).BaseObject = this.userfields;
					(disposedescriptor).GetOriginSAPValueMethod = new Func<object>(()=> this.dimension.UserFields);
					(disposedescriptor).NameProperty = "UserFields";
					(disposables).Add(disposedescriptor);
				}
				return userfields;
			}
		}

		public void ToXMLFile(string bstrFileName)
		{
			dimension.ToXMLFile(bstrFileName);
			Execute(OriginalSapObject, "ToXMLFile");
		}

		public string ToXMLString()
		{
			return dimension.ToXMLString();
		}

		public string GetXMLSchema()
		{
			return dimension.GetXMLSchema();
		}

		public void FromXMLFile(string bstrFileName)
		{
			dimension.FromXMLFile(bstrFileName);
			Execute(OriginalSapObject, "FromXMLFile");
		}

		public void FromXMLString(string bstrXML)
		{
			dimension.FromXMLString(bstrXML);
			Execute(OriginalSapObject, "FromXMLString");
		}

		public override void DisposeImp()
		{
			Memory.ReleaseCOMObject(OriginalSapObject);
			// Clearing the field stops the wrapper pointing at a released COM object.
			OriginalSapObject = null;
		}

		public override object GetOriginalSapObject()
		{
			return dimension;
		}

		public override void SetOriginalSapObject(object newObject)
		{
			// The cast throws InvalidCastException for any object that isn't a Dimension, but null
			// passes through.
			dimension = (SAPbobsCOM.Dimension)(newObject);
		}
	}
}
