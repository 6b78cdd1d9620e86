/*
 * Exposes a user-defined object's form, type, naming and permission settings as properties that
 * read and write straight through to the wrapped userobjectsmd object. Enum values are translated
 * both ways with ConvertEnum, so callers see only BaseLayer.DI types, while strings pass through
 * unchanged.
 */
using SAPbobsCOM;
using CylaLia.SAP.Wrapper;
using NLog;
using CylaLia.SAP.BaseCom;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
	internal partial class UserObjectsMDSap : BaseCOMBridge, CylaLia.BaseLayer.DI.UserObjectsMD
	{
		/// <summary>
		/// AttributeExclude keeps PostSharp's logging aspect off these pass-through accessors.
		/// </summary>
		[Log(AttributeExclude = true)]
		public CylaLia.BaseLayer.DI.BoYesNoEnum CanCreateDefaultForm
		{
			// The getter converts the SAPbobsCOM enum to the BaseLayer.DI enum and the setter
			// converts back, so each access reaches the COM object with no local copy.
			get { return Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.BoYesNoEnum>(userobjectsmd.CanCreateDefaultForm); }
			set { userobjectsmd.CanCreateDefaultForm = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
		}
		[Log(AttributeExclude = true)]
		public BaseLayer.DI.BoUDOObjType ObjectType
		{
			get { return Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.BoUDOObjType>(userobjectsmd.ObjectType); }
			set { userobjectsmd.ObjectType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoUDOObjType>(value); }
		}
		[Log(AttributeExclude = true)]
		public string ExtensionName
		{
			// A string needs no conversion, so the value is forwarded as is.
			get { return userobjectsmd.ExtensionName; }
			set { userobjectsmd.ExtensionName = value; }
		}
		[Log(AttributeExclude = true)]
		public BaseLayer.DI.BoYesNoEnum CanCancel
		{
			get { return Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.BoYesNoEnum>(userobjectsmd.CanCancel); }
			set { userobjectsmd.CanCancel = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
		}
		[Log(AttributeExclude = true)]
		public BaseLayer.DI.BoYesNoEnum CanDelete
		{
			get { return Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.BoYesNoEnum>(userobjectsmd.CanDelete); }
			set { userobjectsmd.CanDelete = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
		}
	}
}
