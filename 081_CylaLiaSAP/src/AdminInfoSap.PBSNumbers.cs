/*
 * Forwards admin info settings for business partner type, PBS and group numbers, organization
 * number, account separator and bookkeeping-window display to the wrapped admininfo object, with
 * no copy or check between them. The bookkeeping flag is the only property that translates types.
 */
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;


namespace CylaLia.SAP
{
    partial class AdminInfoSap : BaseCOMBridge, CylaLia.BaseLayer.DI.AdminInfo
        {
        public string BPTypeCode { get { return admininfo.BPTypeCode; } set { admininfo.BPTypeCode = value; } }
        public string PBSNumber { get { return admininfo.PBSNumber; } set { admininfo.PBSNumber = value; } }
        public string PBSGroupNumber { get { return admininfo.PBSGroupNumber; } set { admininfo.PBSGroupNumber= value; } }
        public string OrganizationNumber { get { return admininfo.OrganizationNumber; } set { admininfo.OrganizationNumber = value; } }
        public string AccountSegmentsSeparator { get { return admininfo.AccountSegmentsSeparator; } set { admininfo.AccountSegmentsSeparator = value; } }
        public CylaLia.BaseLayer.DI.BoYesNoEnum DisplayBookkeepingWindow
        {
            get
            {
                // The wrapped object holds the SAPbobsCOM enum, so it is converted to the
                // base-layer enum on read.
                return Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.BoYesNoEnum>( admininfo.DisplayBookkeepingWindow);
            }
            set
            {
                // Converted back to the SAPbobsCOM enum before storing, mirroring the getter.
                admininfo.DisplayBookkeepingWindow = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }
    }
}
