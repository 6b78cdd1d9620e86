/*
 * Wraps one SAP Business One DI API SalesOpportunityInterestSetup COM object behind the CylaLia
 * interface by forwarding properties and XML import and export to it. After each void XML call it
 * passes the wrapped object and the operation name to the base class's Execute. Disposal releases
 * the COM object.
 */
namespace CylaLia.SAP
{
    [PostSharp.Patterns.Diagnostics.Log(AttributeTargetElements = PostSharp.Extensibility.MulticastTargets.Class)]
    [CylaLia.SAP.Wrapper.Wraps(WrapperType = typeof(global::SAPbobsCOM.SalesOpportunityInterestSetup))]
    class SalesOpportunityInterestSetupSap : CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.SalesOpportunityInterestSetup
    {
        /// <summary>
        /// Every member reads through this field, so nothing may be called after DisposeImp sets it
        /// to null.
        /// </summary>
        private SAPbobsCOM.SalesOpportunityInterestSetup salesopportunityinterestsetup;
        public SAPbobsCOM.SalesOpportunityInterestSetup OriginalSapObject
        {
            get => salesopportunityinterestsetup; private set { salesopportunityinterestsetup = value; }
        }

        public SalesOpportunityInterestSetupSap(SAPbobsCOM.SalesOpportunityInterestSetup __salesopportunityinterestsetup)
            => salesopportunityinterestsetup = __salesopportunityinterestsetup;

        /// <summary>
        /// Kept only in this wrapper and never passed to the COM object.
        /// </summary>
        private string token;        public string Token { get => token; set { token = value; } }
        /// <summary>
        /// Read-only, and read fresh from the COM object on each access.
        /// </summary>
        public int SequenceNo => salesopportunityinterestsetup.SequenceNo;
        public string Description
        {
            get => salesopportunityinterestsetup.Description; set { salesopportunityinterestsetup.Description = value; }
        }

        public int Sort
        {
            get => salesopportunityinterestsetup.Sort; set { salesopportunityinterestsetup.Sort = value; }
        }

        public void ToXMLFile(string bstrFileName)
        {
            salesopportunityinterestsetup.ToXMLFile(bstrFileName);
            // Runs only after the COM call returns; if that call throws, Execute is skipped.
            Execute(OriginalSapObject, "ToXMLFile");
        }

        /// <summary>
        /// The value-returning XML members go straight to the COM object without Execute.
        /// </summary>
        public string ToXMLString() => salesopportunityinterestsetup.ToXMLString();
        public string GetXMLSchema() => salesopportunityinterestsetup.GetXMLSchema();
        public void FromXMLFile(string bstrFileName)
        {
            salesopportunityinterestsetup.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            salesopportunityinterestsetup.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

        /// <summary>
        /// Releases before nulling, since releasing afterwards would get a null reference.
        /// </summary>
        public override void DisposeImp() { Common.Memory.ReleaseCOMObject(OriginalSapObject); OriginalSapObject = null; }
        public override object GetOriginalSapObject() => salesopportunityinterestsetup;
        /// <summary>
        /// The dynamic cast is checked only at run time, so an object of the wrong type fails here
        /// and not at compile time.
        /// </summary>
        public override void SetOriginalSapObject(object newObject) => salesopportunityinterestsetup = (dynamic)newObject;
    }
}
