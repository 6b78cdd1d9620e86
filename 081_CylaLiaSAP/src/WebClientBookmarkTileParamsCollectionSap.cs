/*
 * Wraps a raw SAPbobsCOM bookmark tile parameters collection so callers work through wrapper types
 * rather than the COM object itself. Item and Add each wrap the returned COM element with this
 * collection as its parent, record it in the inherited disposables list, and then report the call
 * by name through Execute. Disposal releases the single held COM reference and clears it.
 */
namespace CylaLia.SAP
{
    using CylaLia.BaseLayer;
    using CylaLia.BaseLayer.DI;
    using CylaLia.SAP.BaseCom;
    using CylaLia.SAP.Common;
    using CylaLia.SAP.Wrapper;
    using PostSharp.Patterns.Diagnostics;
    using System;

    [Wraps(WrapperType = typeof(SAPbobsCOM.WebClientBookmarkTileParamsCollection))]
    internal class WebClientBookmarkTileParamsCollectionSap : BaseCOMBridge, WebClientBookmarkTileParamsCollection, IDisposable, CylaLia.BaseLayer.IBaseSap
    {
        /// <summary>
        /// This is the only raw COM reference. Every member reads it directly, so any call after
        /// DisposeImp hits a null reference.
        /// </summary>
        private SAPbobsCOM.WebClientBookmarkTileParamsCollection webclientbookmarktileparamscollection;
        /// <summary>
        /// This class only stores and returns the token; none of its own members read it.
        /// </summary>
        private string token;
        public SAPbobsCOM.WebClientBookmarkTileParamsCollection OriginalSapObject
        {
            get
            {
                return this.webclientbookmarktileparamscollection;
            }

            private set
            {
                this.webclientbookmarktileparamscollection = value;
            }
        }

        public WebClientBookmarkTileParamsCollectionSap(SAPbobsCOM.WebClientBookmarkTileParamsCollection __webclientbookmarktileparamscollection)
        {
            this.OriginalSapObject = __webclientbookmarktileparamscollection;
        }

        public string Token
        {
            get
            {
                return this.token;
            }

            set
            {
                this.token = value;
            }
        }

        public int Count
        {
            get
            {
                return this.webclientbookmarktileparamscollection.Count;
            }
        }

        /// <summary>
        /// The element is wrapped before the descriptor is registered, so the registered BaseObject
        /// is the same instance that is returned.
        /// </summary>
        public WebClientBookmarkTileParams Item(object vtIndex)
        {
            dynamic wrapper =
                Wrapper.Wrapper.GetWrapper<SAPbobsCOM.WebClientBookmarkTileParams>(
                this.webclientbookmarktileparamscollection.Item(vtIndex), this);
            disposables.Add(new DisposeDecriptor()
            {
                BaseObject = wrapper,
                GetOriginSAPValueMethod = () => { return webclientbookmarktileparamscollection.Item(vtIndex); },
                NameMethod = "Item"
            });
            Execute(OriginalSapObject, "Item");

            return wrapper;
        }
        /// <summary>
        /// Follows the same wrap, register and Execute sequence as Item, applied to the newly added
        /// element.
        /// </summary>
        public WebClientBookmarkTileParams Add()
        {
            dynamic wrapper =
                Wrapper.Wrapper.GetWrapper<SAPbobsCOM.WebClientBookmarkTileParams>(
                this.webclientbookmarktileparamscollection.Add(), this);
            disposables.Add(new DisposeDecriptor()
            {
                BaseObject = wrapper,
                GetOriginSAPValueMethod = () => { return webclientbookmarktileparamscollection.Add(); },
                NameMethod = "Add"
            });
            Execute(OriginalSapObject, "Add");

            return wrapper;
        }

        public void ToXMLFile(string bstrFileName)
        {
            this.webclientbookmarktileparamscollection.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }
        /// <summary>
        /// Unlike ToXMLFile, this method and GetXMLSchema return straight from COM without calling
        /// Execute.
        /// </summary>
        public string ToXMLString()
        {
            return this.webclientbookmarktileparamscollection.ToXMLString();
        }
        public string GetXMLSchema()
        {
            return this.webclientbookmarktileparamscollection.GetXMLSchema();
        }

        public override void DisposeImp()
        {
            // The COM object is released before the field is cleared, so the release still
            // receives the live reference.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return webclientbookmarktileparamscollection;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The value is converted at runtime through dynamic, so an object of another type
            // fails only at this call.
            this.webclientbookmarktileparamscollection = (SAPbobsCOM.WebClientBookmarkTileParamsCollection)(dynamic)newObject;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            // Enumeration always throws; iterate with Count and Item instead.
            throw new System.NotSupportedException();
        }
    }
}
