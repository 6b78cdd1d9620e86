/*
 * Wraps a SAPbobsCOM.BOEDocumentTypes COM collection behind the BaseLayer.DI.BOEDocumentTypes
 * interface. Item and Add wrap the returned COM element with Wrapper.GetWrapper. They then add a
 * DisposeDecriptor, holding a delegate that can fetch the element again, to the inherited
 * disposables list, and call Execute with the method name. The remaining members forward straight
 * to the COM object.
 */
using System;
using CylaLia.BaseLayer.DI;
using PostSharp.Patterns.Diagnostics;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.BOEDocumentTypes))]
    internal class BOEDocumentTypesSap : BaseCom.BaseCOMBridge, BaseLayer.DI.BOEDocumentTypes
    {
        /// <summary>
        /// The wrapped COM collection. Every member reads it, DisposeImp clears it through
        /// OriginalSapObject, and SetOriginalSapObject replaces it.
        /// </summary>
        private SAPbobsCOM.BOEDocumentTypes boedocumenttypes;

        public SAPbobsCOM.BOEDocumentTypes OriginalSapObject
        {
            get
            {
                return boedocumenttypes;
            }
            private set
            {
                boedocumenttypes = value;
            }
        }

        public BOEDocumentTypesSap(SAPbobsCOM.BOEDocumentTypes __boedocumenttypes)
        {
            boedocumenttypes = __boedocumenttypes;
        }

        #region BOEDocumentTypes Members
        /// <summary>
        /// Only stored and returned here; nothing in this class reads it.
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

        public int Count
        {
            get { return boedocumenttypes.Count; }
        }

        public CylaLia.BaseLayer.DI.BOEDocumentType Item(object vtIndex)
        {
            // Held as dynamic, so the conversion to BaseLayer.DI.BOEDocumentType on return is
            // checked only at runtime.
            dynamic loBOEDocumentType = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.BOEDocumentType>(this.boedocumenttypes.Item(vtIndex), this);
            // The lambda is invoked at once to build the descriptor; its delegate captures vtIndex
            // to look the same element up in whatever collection the field then holds.
            this.disposables.Add(new Func<CylaLia.SAP.BaseCom.DisposeDecriptor>(((Func<BaseCom.DisposeDecriptor>)(() =>
            {
                return new BaseCom.DisposeDecriptor() { BaseObject = loBOEDocumentType, GetOriginSAPValueMethod = () => { return this.boedocumenttypes.Item(vtIndex); }, NameMethod = "Item" };
            })))());

            this.Execute(this.OriginalSapObject, "Item");
            return loBOEDocumentType; ;
        }

        public CylaLia.BaseLayer.DI.BOEDocumentType Add()
        {
            dynamic loBOEDocumentType = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.BOEDocumentType>(this.boedocumenttypes.Add(), this);
            // Unlike Item's, this stored delegate calls Add on the collection again rather than
            // returning the element created here.
            this.disposables.Add(new Func<CylaLia.SAP.BaseCom.DisposeDecriptor>(() =>
           new BaseCom.DisposeDecriptor(){ BaseObject=loBOEDocumentType,
               GetOriginSAPValueMethod=()=>{return this.boedocumenttypes.Add();},
                NameMethod="Add"}
           )());

            this.Execute(this.OriginalSapObject, "Add");
            return loBOEDocumentType;
        }


        public void ToXMLFile(string bstrFileName)
        {
            this.boedocumenttypes.ToXMLFile(bstrFileName);
            this.Execute(this.OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            // Unlike ToXMLFile, this and GetXMLSchema do not call Execute.
            return boedocumenttypes.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return boedocumenttypes.GetXMLSchema();
        }
        #endregion






        public override void DisposeImp()
        {
            // Afterwards the field is null until SetOriginalSapObject assigns a new object.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
            OriginalSapObject = null;
        }


        public override object GetOriginalSapObject()
        {
            return this.boedocumenttypes;
        }


        public override void SetOriginalSapObject(object newObject)
        {
            // A direct cast, so any other type throws InvalidCastException.
            boedocumenttypes = (SAPbobsCOM.BOEDocumentTypes)newObject;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            // Enumeration is not offered; use Count and Item instead.
            throw new System.NotSupportedException();
        }
    }
}
