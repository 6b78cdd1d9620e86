/*
 * Wraps a COM bookmark tile behind the CylaLia DI interface, forwarding each property read and
 * write straight to the wrapped object except Token, which stays local. XML file and XML-string
 * loads run on the COM object first, then hand it to the inherited Execute with the method's name;
 * ToXMLString and GetXMLSchema skip Execute. DisposeImp releases the COM object and nulls the
 * reference.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.WebClientBookmarkTile))]
    internal class WebClientBookmarkTileSap : SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.WebClientBookmarkTile
    {

        private SAPbobsCOM.WebClientBookmarkTile webclientbookmarktile;
        /// <summary>
        /// Held only in this wrapper and never written to the COM object, so XML calls don't carry
        /// it.
        /// </summary>
        private string token;
        /// <summary>
        /// Hides the base member with the concrete COM type; the private setter lets DisposeImp
        /// clear the field.
        /// </summary>
        public new SAPbobsCOM.WebClientBookmarkTile OriginalSapObject { get => this.webclientbookmarktile; private set => this.webclientbookmarktile = value; }
        public WebClientBookmarkTileSap(SAPbobsCOM.WebClientBookmarkTile __webclientbookmarktile) { this.webclientbookmarktile = __webclientbookmarktile; }
        public string Token { get => this.token; set => this.token = value; }
        public string Guid { get => this.webclientbookmarktile.Guid; set => this.webclientbookmarktile.Guid = value; }
        public string Title { get => this.webclientbookmarktile.Title; set => this.webclientbookmarktile.Title = value; }
        public string SubTitle { get => this.webclientbookmarktile.SubTitle; set => this.webclientbookmarktile.SubTitle = value; }
        public string Info { get => this.webclientbookmarktile.Info; set => this.webclientbookmarktile.Info = value; }
        public string BindType { get => this.webclientbookmarktile.BindType; set => this.webclientbookmarktile.BindType = value; }
        public string UrlTarget { get => this.webclientbookmarktile.UrlTarget; set => this.webclientbookmarktile.UrlTarget = value; }
        /// <summary>
        /// Execute runs after the COM call and receives the same object with the method's name.
        /// </summary>
        public void ToXMLFile(string bstrFileName) { this.webclientbookmarktile.ToXMLFile(bstrFileName); Execute(this.OriginalSapObject, "ToXMLFile"); }
        public string ToXMLString() { return this.webclientbookmarktile.ToXMLString(); }
        public string GetXMLSchema() { return this.webclientbookmarktile.GetXMLSchema(); }
        public void FromXMLFile(string bstrFileName) { this.webclientbookmarktile.FromXMLFile(bstrFileName); Execute(this.OriginalSapObject, "FromXMLFile"); }
        public void FromXMLString(string bstrXML) { this.webclientbookmarktile.FromXMLString(bstrXML); Execute(this.OriginalSapObject, "FromXMLString"); }
        /// <summary>
        /// After this, every forwarding member dereferences null and throws until
        /// SetOriginalSapObject supplies a new object.
        /// </summary>
        public override void DisposeImp() { CylaLia.SAP.Common.Memory.ReleaseCOMObject(this.OriginalSapObject); this.OriginalSapObject = null; }
        public override object GetOriginalSapObject() => this.webclientbookmarktile;
        /// <summary>
        /// The dynamic cast converts at runtime, so an object of the wrong type fails here with a
        /// binder exception rather than at compile time.
        /// </summary>
        public override void SetOriginalSapObject(object newObject) { this.webclientbookmarktile = (dynamic)newObject; }
    }
}
