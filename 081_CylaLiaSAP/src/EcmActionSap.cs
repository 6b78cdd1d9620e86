/*
 * Wraps a SAP DI COM EcmAction behind the BaseLayer.DI.EcmAction interface, passing each property
 * read and write straight through to the one held COM object. Enum properties are converted in
 * both directions with Wrapper.ConvertEnum. The user-fields wrapper is built on first use, cached,
 * and registered in the base class's disposables list. ToXMLFile and the two FromXML methods call
 * Execute on the COM object after the COM call. DisposeImp releases the COM object and clears the
 * field.
 */
using System;

using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{

	[Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.EcmAction))]
  internal class EcmActionSap: BaseCom.BaseCOMBridge, BaseLayer.DI.EcmAction
  {
		/// <summary>
		/// The COM object that every property and method reads or writes. DisposeImp sets it to
		/// null, so members that use it work only before disposal.
		/// </summary>
		private SAPbobsCOM.EcmAction ecmaction;

		public SAPbobsCOM.EcmAction OriginalSapObject
		{
			get => ecmaction;
			private set => ecmaction = value;
		}

		public EcmActionSap(SAPbobsCOM.EcmAction __ecmaction)
		{
			ecmaction = __ecmaction;
		}
		/// <summary>
		/// Kept only in this wrapper: unlike the other properties, Token is never read from or
		/// written to the COM object.
		/// </summary>
		private string token;
		public string Token
		{
			get => token;
			set => token = value;
		}
		/// <summary>
		/// Read-only here because only a getter is provided.
		/// </summary>
		public int ActionID => ecmaction.ActionID;
		public string Protocol
		{
			get => ecmaction.Protocol;
			set => ecmaction.Protocol = value;
		}
		public BaseLayer.DI.EcmActionTypeEnum Type
		{
			// The getter converts the COM enum to the BaseLayer enum, and the setter converts the
			// BaseLayer value back to the COM enum before assigning it.
			get => Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.EcmActionTypeEnum>(ecmaction.Type);
			set => ecmaction.Type = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.EcmActionTypeEnum>(value);
		}
		public string Description
		{
			get => ecmaction.Description;
			set => ecmaction.Description = value;
		}
		public BaseLayer.DI.EcmActionStatusEnum Status
		{
			get => Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.EcmActionStatusEnum>(ecmaction.Status);
			set => ecmaction.Status = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.EcmActionStatusEnum>(value);
		}
		public string Message
		{
			get => ecmaction.Message;
			set => ecmaction.Message = value;
		}
		public int Environment
		{
			get => ecmaction.Environment;
			set => ecmaction.Environment = value;
		}
		public int BusinessPlace
		{
			get => ecmaction.BusinessPlace;
			set => ecmaction.BusinessPlace = value;
		}
		public int Submits
		{
			get => ecmaction.Submits;
			set => ecmaction.Submits = value;
		}
		public string ObjectID
		{
			get => ecmaction.ObjectID;
			set => ecmaction.ObjectID = value;
		}
		public string ReportID
		{
			get => ecmaction.ReportID;
			set => ecmaction.ReportID = value;
		}
		public string SourceType
		{
			get => ecmaction.SourceType;
			set => ecmaction.SourceType = value;
		}
		public int SourceObject
		{
			get => ecmaction.SourceObject;
			set => ecmaction.SourceObject = value;
		}
		public string AssignedID
		{
			get => ecmaction.AssignedID;
			set => ecmaction.AssignedID = value;
		}
		public string DocumentBatch
		{
			get => ecmaction.DocumentBatch;
			set => ecmaction.DocumentBatch = value;
		}
		public int DocumentBatchLine
		{
			get => ecmaction.DocumentBatchLine;
			set => ecmaction.DocumentBatchLine = value;
		}
		public BaseLayer.DI.EcmActionPeriodTypeEnum PeriodType
		{
			get => Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.EcmActionPeriodTypeEnum>(ecmaction.PeriodType);
			set => ecmaction.PeriodType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.EcmActionPeriodTypeEnum>(value);
		}
		public int PeriodNumber
		{
			get => ecmaction.PeriodNumber;
			set => ecmaction.PeriodNumber = value;
		}
		public int PeriodYear
		{
			get => ecmaction.PeriodYear;
			set => ecmaction.PeriodYear = value;

		}
		public DateTime PeriodDateFrom
		{
			get => ecmaction.PeriodDateFrom;
			set => ecmaction.PeriodDateFrom = value;

		}
		public DateTime PeriodDateTo
		{
			get => ecmaction.PeriodDateTo;
			set => ecmaction.PeriodDateTo = value;

		}
		/// <summary>
		/// IsRemoved and IsCanceled are read-only and converted to the BaseLayer yes/no enum.
		/// </summary>
		public BaseLayer.DI.BoYesNoEnum IsRemoved => Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.BoYesNoEnum>(ecmaction.IsRemoved);

		public BaseLayer.DI.BoYesNoEnum IsCanceled => Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.BoYesNoEnum>(ecmaction.IsCanceled);
		private BaseLayer.DI.Fields userfields;
		public BaseLayer.DI.Fields UserFields
		{
			get
			{
				// The wrapper is created on first access, and later calls return the same cached
				// instance.
				if (userfields == null)
				{
					userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.Fields>(ecmaction.UserFields, this);
					// The descriptor records the wrapper, the property name and a delegate that
					// reads UserFields from whatever ecmaction holds when the delegate is invoked.
					// The lambda captures this, not the current object.
					disposables.Add(new BaseCom.DisposeDecriptor() { BaseObject = userfields, GetOriginSAPValueMethod = () => ecmaction.UserFields, NameProperty = nameof(UserFields) });
				}

				return userfields;
			}
		}

		public BaseLayer.DI.EcmActionGenerationTypeEnum GenerationType
		{
			get => Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.EcmActionGenerationTypeEnum>(ecmaction.GenerationType);
			set => ecmaction.GenerationType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.EcmActionGenerationTypeEnum>(value);
		}


		public void ToXMLFile(string bstrFileName)
		{
			ecmaction.ToXMLFile(bstrFileName);
			// Execute runs after the COM call, and its name argument must match this method.
			Execute(OriginalSapObject, "ToXMLFile");
		}

		/// <summary>
		/// The new keyword hides a base ToXMLString, so callers using a base-typed reference get
		/// the base version, not this one.
		/// </summary>
		public new string ToXMLString()
		{
			return ecmaction.ToXMLString();
		}

		public string GetXMLSchema()
		{
			return ecmaction.GetXMLSchema();
		}

		public void FromXMLFile(string bstrFileName)
		{
			ecmaction.FromXMLFile(bstrFileName);
			Execute(OriginalSapObject, "FromXMLFile");
		}

		public void FromXMLString(string bstrXML)
		{
			ecmaction.FromXMLString(bstrXML);
			Execute(OriginalSapObject, "FromXMLString");
		}

		public override void DisposeImp()
		{
			// The COM object is released before the reference is cleared through the private
			// setter.
			SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
			OriginalSapObject = null;
		}
		#region IBaseSap
		public override object GetOriginalSapObject()
		{
			return ecmaction;
		}

		/// <summary>
		/// The dynamic value is converted to SAPbobsCOM.EcmAction at run time, so an object that
		/// cannot be converted makes this assignment throw.
		/// </summary>
		public override void SetOriginalSapObject(dynamic newObject)
		{
			ecmaction = newObject;
		}
		#endregion
	}
}
