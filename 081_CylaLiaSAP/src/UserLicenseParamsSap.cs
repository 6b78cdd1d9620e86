/*
 * Adapts an SAP Business One DI API UserLicenseParams COM object to the CylaLia UserLicenseParams
 * interface. Every property except Token reads or writes straight through to the wrapped object,
 * and license enums are converted between the two enum families with Wrapper.ConvertEnum. The XML
 * loaders and ToXMLFile call the COM method, then pass the object and the method name to the
 * inherited Execute.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using NLog;
namespace CylaLia.SAP
{
#region Generated UserLicenseParamsSap
    [ Wraps(WrapperType = typeof(SAPbobsCOM.UserLicenseParams))]
    internal class UserLicenseParamsSap : CylaLia.SAP.BaseCom.BaseCOMBridge , CylaLia.BaseLayer.DI.UserLicenseParams
    {
	/// <summary>
	/// The wrapped COM object, set in the constructor; every member except Token goes through it.
	/// </summary>
	private SAPbobsCOM.UserLicenseParams userlicenseparams;

	/// <summary>
        /// Original Sap object. Use it wisely.
        /// </summary>
        public new SAPbobsCOM.UserLicenseParams OriginalSapObject 
        { 
            get 
		{
			return userlicenseparams;
		}
        	private set
		{ 
			userlicenseparams = value;
		}
	}

        public UserLicenseParamsSap(SAPbobsCOM.UserLicenseParams __userlicenseparams)
        {
			userlicenseparams = __userlicenseparams;
 		}

	/// <summary>
	/// Token lives only in this wrapper and is never handed to the COM object.
	/// </summary>
	private string token;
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
        public string UserName 
        { 
            get 
		{
			return userlicenseparams.UserName;
		}
             set 
		{
			userlicenseparams.UserName = value;
		}
	}
        public CylaLia.BaseLayer.DI.LicenseTypeEnum LicenseType 
        { 
            get 
		{
			// ConvertEnum maps the COM value to the CylaLia enum; the setter converts the other
			// way and casts to the SAP enum.
			return(CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.LicenseTypeEnum>(userlicenseparams.LicenseType));
		}
             set 
		{
			userlicenseparams.LicenseType = (SAPbobsCOM.LicenseTypeEnum)CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.LicenseTypeEnum>(value);
		}
	}
        public CylaLia.BaseLayer.DI.LicenseUpdateTypeEnum LicenseUpdateType 
        { 
            get 
		{
			return(CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.LicenseUpdateTypeEnum>(userlicenseparams.LicenseUpdateType));
		}
             set 
		{
			userlicenseparams.LicenseUpdateType = (SAPbobsCOM.LicenseUpdateTypeEnum)CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.LicenseUpdateTypeEnum>(value);
		}
	}
        public void ToXMLFile(string bstrFileName)
        {
			userlicenseparams.ToXMLFile(bstrFileName);
			// Runs after the COM call with the method name; ToXMLString and GetXMLSchema skip this
			// step.
			Execute(OriginalSapObject,"ToXMLFile");
 		}
        public string ToXMLString()
        {
			return userlicenseparams.ToXMLString();
 		}
        public string GetXMLSchema()
        {
			return userlicenseparams.GetXMLSchema();
 		}
        public void FromXMLFile(string bstrFileName)
        {
			userlicenseparams.FromXMLFile(bstrFileName);
			Execute(OriginalSapObject,"FromXMLFile");
 		}
        public void FromXMLString(string bstrXML)
        {
			userlicenseparams.FromXMLString(bstrXML);
			Execute(OriginalSapObject,"FromXMLString");
 		}


 		 /// <summary>
 		 /// Releases the COM object, then nulls the field so this wrapper no longer holds the
 		 /// released reference.
 		 /// </summary>
 		 public override void DisposeImp()
 		 {
			CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
			OriginalSapObject = null;
 		}

		public override object GetOriginalSapObject()
		{
			return userlicenseparams;
		}
		public override void SetOriginalSapObject(object newObject)
		{
			// The dynamic cast defers the type check to runtime, so a newObject of another type
			// fails here rather than at compile time.
			userlicenseparams = (dynamic)newObject;
		}

	}
#endregion
}
