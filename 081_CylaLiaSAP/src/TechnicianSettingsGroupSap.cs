/*
 * Wraps an SAPbobsCOM TechnicianSettingsGroup COM object behind the
 * BaseLayer.DI.TechnicianSettingsGroup interface. Every property reads or writes the wrapped
 * object directly, converting Yes/No values between the two enum types on each access. The XML
 * methods forward to the same object, and the file and string loaders also pass it to the
 * inherited Execute with the method's name. The wrapped object can be swapped through
 * SetOriginalSapObject until DisposeImp releases it and clears the reference.
 */
using System;
using CylaLia.SAP.Common;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.TechnicianSettingsGroup))]
    internal class TechnicianSettingsGroupSap : BaseCOMBridge, BaseLayer.DI.TechnicianSettingsGroup
    {
        /// <summary>
        /// Every property and method goes through this field, so once DisposeImp sets it to null,
        /// any later access throws NullReferenceException.
        /// </summary>
        private SAPbobsCOM.TechnicianSettingsGroup techniciansettingsgroup;
        /// <summary>
        /// No other member of this class reads or writes the token; only the Token property touches
        /// it.
        /// </summary>
        private string token;
        public SAPbobsCOM.TechnicianSettingsGroup OriginalSapObject { get => techniciansettingsgroup;private set => techniciansettingsgroup = value; }

        public TechnicianSettingsGroupSap(SAPbobsCOM.TechnicianSettingsGroup 
            __techniciansettingsgroup)
        {
            OriginalSapObject = __techniciansettingsgroup;

        }
        public string Token { get => token; set => token = value; }
        /// <summary>
        /// There is no setter, so Code can be read through this wrapper but never assigned.
        /// </summary>
        public int Code { get => OriginalSapObject.Code;}

        public string Name { get => techniciansettingsgroup.Name; set=>techniciansettingsgroup.Name=value; }
                /// <summary>
                /// Each Yes/No property calls ConvertEnum on every get and set and caches nothing,
                /// so every read goes back to the COM object.
                /// </summary>
                public BaseLayer.DI.BoYesNoEnum CustomizedGroup { get => Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.BoYesNoEnum>(techniciansettingsgroup.CustomizedGroup); set =>  techniciansettingsgroup.CustomizedGroup= Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value)  ; }
        public BaseLayer.DI.BoYesNoEnum EnableEditTime { get => Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.BoYesNoEnum>(techniciansettingsgroup.EnableEditTime); set =>  techniciansettingsgroup.EnableEditTime= Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value)  ; }
        public BaseLayer.DI.BoYesNoEnum EnableReject { get => Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.BoYesNoEnum>(techniciansettingsgroup.EnableReject); set =>  techniciansettingsgroup.EnableReject= Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value)  ; }
        public BaseLayer.DI.BoYesNoEnum EnableResign { get => Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.BoYesNoEnum>(techniciansettingsgroup.EnableResign); set =>  techniciansettingsgroup.EnableResign= Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value)  ; }
        public BaseLayer.DI.BoYesNoEnum EnableFollowup { get => Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.BoYesNoEnum>(techniciansettingsgroup.EnableFollowup); set =>  techniciansettingsgroup.EnableFollowup= Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value)  ; }
        public BaseLayer.DI.BoYesNoEnum EnableSignature { get => Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.BoYesNoEnum>(techniciansettingsgroup.EnableSignature); set =>  techniciansettingsgroup.EnableSignature= Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value)  ; }
        public BaseLayer.DI.BoYesNoEnum EnableStarRating { get => Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.BoYesNoEnum>(techniciansettingsgroup.EnableStarRating); set =>  techniciansettingsgroup.EnableStarRating= Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value)  ; }
        public BaseLayer.DI.BoYesNoEnum EnableActualDuration { get => Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.BoYesNoEnum>(techniciansettingsgroup.EnableActualDuration); set =>  techniciansettingsgroup.EnableActualDuration= Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value)  ; }
        /// <summary>
        /// The int value passes through unchanged, with no conversion.
        /// </summary>
        public int AdvancedDashBoard { get => techniciansettingsgroup.AdvancedDashBoard; set => techniciansettingsgroup.AdvancedDashBoard = value; }

        //Methods
        public void ToXMLFile(string bstrFileName)
        {
            // The SAP export runs first; only after it returns does Execute receive the object and
            // the name "ToXMLFile".
            OriginalSapObject.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");

        }

        /// <summary>
        /// Unlike the file and string loaders, this returns the COM result straight away and does
        /// not call Execute.
        /// </summary>
        public string ToXMLString()
        {

            return OriginalSapObject.ToXMLString();
        }

        public string GetXMLSchema()
        {

            return OriginalSapObject.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            // The load runs on the COM object before Execute is called with it.
            OriginalSapObject.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");

        }

        public void FromXMLString(string bstrXML)
        {
            // This follows the same order as FromXMLFile: the object is filled from the XML text,
            // then handed to Execute.
            OriginalSapObject.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");

        }

        public override void DisposeImp()
        {

            // The object must be released before the field is cleared, because once it is set to
            // null the reference is gone.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;

        }

        public override object GetOriginalSapObject()
        {
            return OriginalSapObject;
        }

        public override void SetOriginalSapObject(dynamic newObject)
        {
            // Assigning a dynamic value to the typed property converts it at runtime, so an object
            // of another type throws a RuntimeBinderException here.
            OriginalSapObject = newObject;
        }

    }


}
