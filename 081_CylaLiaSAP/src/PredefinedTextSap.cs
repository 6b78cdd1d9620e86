/*
 * Adapts a SAPbobsCOM PredefinedText COM object to the PredefinedText interface by forwarding its
 * properties, except Token, and its XML calls to the one instance held in predefinedtext.
 * ToXMLFile, FromXMLFile and FromXMLString each call Execute with that object and the method name
 * after the COM call returns. DisposeImp releases the object, after which forwarding members
 * dereference null.
 */
namespace CylaLia.SAP
{
    using CylaLia.BaseLayer.DI;
    using CylaLia.SAP.BaseCom;
    using CylaLia.SAP.Common;
    using CylaLia.SAP.Wrapper;

    [Wraps(WrapperType = typeof(SAPbobsCOM.PredefinedText))]
    class PredefinedTextSap : BaseCOMBridge, PredefinedText
    {
        /// <summary>
        /// Backing field read by every forwarding member; after DisposeImp it is null, so those
        /// members throw NullReferenceException.
        /// </summary>
        private SAPbobsCOM.PredefinedText predefinedtext;
        public SAPbobsCOM.PredefinedText OriginalSapObject
        {
            get
            {
                return predefinedtext;
            }
            private set
            {
                predefinedtext = value;
            }
        }

        public PredefinedTextSap(SAPbobsCOM.PredefinedText __predefinedtext)
        {
            predefinedtext = __predefinedtext;
        }

        /// <summary>
        /// Held only in this wrapper and never passed to the COM object.
        /// </summary>
        string token;

        public string Token
        {
            get { return token; }
            set { token = value; }
        }


        /// <summary>
        /// Read-only here, unlike TextCode and Text.
        /// </summary>
        public int Numerator { get { return predefinedtext.Numerator; } }

        public string TextCode { get { return predefinedtext.TextCode; } set { predefinedtext.TextCode = value; } }

        public string Text { get { return predefinedtext.Text; } set { predefinedtext.Text = value; } }

        public void ToXMLFile(string bstrFileName)
        {
            predefinedtext.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            return predefinedtext.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return predefinedtext.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            predefinedtext.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            predefinedtext.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return predefinedtext;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast moves the type check to run time, so an object of another type
            // fails here rather than at compile time.
            predefinedtext = (dynamic)newObject;
        }
    }
}
