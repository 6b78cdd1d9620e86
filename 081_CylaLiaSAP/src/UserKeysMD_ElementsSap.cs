/*
 * Adapts a SAPbobsCOM UserKeysMD_Elements COM object to the
 * CylaLia.BaseLayer.DI.UserKeysMD_Elements interface by forwarding each property and call to the
 * wrapped object. Add and SetCurrentLine invoke the COM method first, then pass the wrapped object
 * and the method name to the inherited Execute. The base class can release the COM reference
 * through DisposeImp and swap it through SetOriginalSapObject.
 */
namespace CylaLia.SAP {


    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.UserKeysMD_Elements))]
    class UserKeysMD_ElementsSap : CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.UserKeysMD_Elements {

        SAPbobsCOM.UserKeysMD_Elements userkeysmd_elements;

        public SAPbobsCOM.UserKeysMD_Elements OriginalSapObject {
            get { return userkeysmd_elements; }
            private set { userkeysmd_elements = value; }
        }

        public UserKeysMD_ElementsSap(SAPbobsCOM.UserKeysMD_Elements __userkeysmd_elements) {
            userkeysmd_elements = __userkeysmd_elements;
        }

        /// <summary>
        /// Only stored and returned; nothing else in this class reads it.
        /// </summary>
        string token;

        public string Token {
            get { return token; }
            set { token = value; }
        }

        public int Count {

            get { return userkeysmd_elements.Count; }
        }

        public int SubKeyIndex {

            get { return userkeysmd_elements.SubKeyIndex; }
        }

        public string ColumnAlias {

            get { return userkeysmd_elements.ColumnAlias; }
            set { userkeysmd_elements.ColumnAlias = value; }
        }

        public void Add() {
            userkeysmd_elements.Add();
            // Runs after the COM call, so an exception from Add skips Execute.
            Execute(OriginalSapObject, "Add");
        }

        public void SetCurrentLine(int LineNum) {
            userkeysmd_elements.SetCurrentLine(LineNum);
            Execute(OriginalSapObject, "SetCurrentLine");
        }

        public override void DisposeImp() {
            // Once the field is nulled, any later member use on this wrapper throws
            // NullReferenceException.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject() {
            return userkeysmd_elements;
        }

        public override void SetOriginalSapObject(object newObject) {
            // The dynamic conversion is checked at runtime, so an incompatible object throws
            // RuntimeBinderException.
            userkeysmd_elements = (dynamic)newObject;
        }
    }

}
