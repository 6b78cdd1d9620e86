/*
 * Wraps a SAPbobsCOM MessageDataColumn COM object behind the MessageDataColumn interface,
 * forwarding each property and XML call to the held object. Link converts between the wrapper's
 * BoYesNoEnum and the SAP enum in both directions. The nested MessageDataLines wrapper is built on
 * first read and recorded in disposables. Disposal releases the COM object, so the wrapper must
 * not be used afterwards.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.MessageDataColumn))]
    internal class MessageDataColumnSap : BaseCOMBridge, MessageDataColumn
    {
        private SAPbobsCOM.MessageDataColumn messagedatacolumn;

        public SAPbobsCOM.MessageDataColumn OriginalSapObject
        {
            get { return messagedatacolumn; }
            private set { messagedatacolumn = value; }
        }

        public MessageDataColumnSap(SAPbobsCOM.MessageDataColumn __messagedatacolumn)
        {
            messagedatacolumn = __messagedatacolumn;
        }

        /// <summary>
        /// Token lives only in this wrapper and is never passed to the COM object.
        /// </summary>
        private string token;

        public string Token
        {
            get { return token; }
            set { token = value; }
        }

        public string ColumnName
        {
            get { return messagedatacolumn.ColumnName; }
            set { messagedatacolumn.ColumnName = value; }
        }

        public BoYesNoEnum Link
        {
            get { return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(messagedatacolumn.Link); }
            set { messagedatacolumn.Link = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        }

        private MessageDataLines messagedatalines;

        public MessageDataLines MessageDataLines
        {
            get
            {
                // The wrapper is built once and then reused; assigning through the setter replaces
                // it without adding a disposal entry.
                if (messagedatalines == null)
                {
                    messagedatalines = Wrapper.Wrapper.GetWrapper(messagedatacolumn.MessageDataLines, this);
                    // The descriptor pairs the child wrapper with a delegate that reads the COM
                    // property again.
                    disposables.Add(new DisposeDecriptor() { BaseObject = messagedatalines, GetOriginSAPValueMethod = () => { return messagedatacolumn.MessageDataLines; }, NameProperty = "MessageDataLines" });
                }
                return messagedatalines;
            }
            set { messagedatalines = value; }
        }

        public void ToXMLFile(string bstrFileName)
        {
            messagedatacolumn.ToXMLFile(bstrFileName);
            // Execute runs only after the COM call returns, receiving the raw object and the
            // method name; the two read-only XML methods below skip it.
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            return messagedatacolumn.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return messagedatacolumn.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            messagedatacolumn.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            messagedatacolumn.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

        #region IDisposable Members

        public override void DisposeImp()
        {
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            // Nulling the field means any later member call dereferences null.
            OriginalSapObject = null;
        }

        #endregion

        #region IBaseSap Members

        public override object GetOriginalSapObject()
        {
            return messagedatacolumn;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast converts at runtime, so an incompatible object throws here.
            messagedatacolumn = (dynamic)newObject;
        }

        #endregion
    }
}
