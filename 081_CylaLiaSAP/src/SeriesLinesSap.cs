/*
 * Wraps a SAP Business One SeriesLines COM collection behind the CylaLia.BaseLayer.DI.SeriesLines
 * interface and forwards each call to the held COM object. Item and Add wrap the returned
 * SAPbobsCOM.SeriesLine through Wrapper.GetWrapper with this instance as parent. They also record
 * a descriptor in the inherited disposables list, holding a lambda that can fetch the COM value
 * again. Item, Add, ToXMLFile and Remove then pass the COM object and the method name to the base
 * Execute. The base class reaches the COM object through GetOriginalSapObject and
 * SetOriginalSapObject, and DisposeImp releases it.
 */
namespace CylaLia.SAP
{
using System;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;

/// <summary>
/// Representation of a SAP table containing information about the series assigned to the document.
/// </summary>
[Wraps(WrapperType = typeof(SAPbobsCOM.SeriesLines))]
    internal class SeriesLinesSap: BaseCOMBridge, CylaLia.BaseLayer.DI.SeriesLines
    {
        /// <summary>
        /// Every member reads this field, so it must stay non-null until DisposeImp runs.
        /// </summary>
        SAPbobsCOM.SeriesLines serieslines;
        /// <summary>
        /// Only stored and returned here; no shown member passes it to the COM object.
        /// </summary>
        string token;
        public SAPbobsCOM.SeriesLines OriginalSapObject
        {
            get
            {
                return serieslines;
            }
            // Private so that only DisposeImp clears the reference from inside the class.
            private set
            {
                serieslines = value;
            }
        }

        /// <summary>Class - generation</summary>
        public SeriesLinesSap(SAPbobsCOM.SeriesLines __serieslines)
        {
            serieslines = __serieslines;
        }

        /// <summary>UDT - generation</summary>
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

        /// <returns>
        ///     Returns number of rows. </returns>
        public int Count
        {
            get
            {
                return serieslines.Count;
            }
        }

        /// <summary>Class - generation</summary>
        public CylaLia.BaseLayer.DI.SeriesLine Item(object vtIndex)
        {
            var __result = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.SeriesLine>(serieslines.Item(vtIndex), this);
            // The lambda captures this, so it reads serieslines when invoked, not when created;
            // after SetOriginalSapObject it queries the replaced object with the same vtIndex.
            disposables.Add(new DisposeDecriptor(){BaseObject = __result, GetOriginSAPValueMethod = ()=>serieslines.Item(vtIndex), NameMethod = "Item" });
            Execute(OriginalSapObject, "Item");
            return __result;
        }

        /// <summary>Class - generation</summary>
        public CylaLia.BaseLayer.DI.SeriesLine Add()
        {
            var __result = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.SeriesLine>(serieslines.Add(), this);
            // Invoking this lambda calls Add on whatever COM object the field holds at that
            // moment.
            disposables.Add(new DisposeDecriptor(){BaseObject = __result, GetOriginSAPValueMethod = ()=>serieslines.Add(), NameMethod = "Add" });
            Execute(OriginalSapObject, "Add");
            return __result;
        }

        /// <summary>Method - generation</summary>
        public void ToXMLFile(string bstrFileName)
        {
            serieslines.ToXMLFile(bstrFileName);
			
			Execute(OriginalSapObject, "ToXMLFile");
        }

        /// <summary>Method - generation</summary>
        public string ToXMLString()
        {
            return serieslines.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return serieslines.GetXMLSchema();
        }

        /// <summary>Method - generation</summary>
        public void Remove(object vtIndex)
        {
            serieslines.Remove(vtIndex);
			
			Execute(OriginalSapObject, "Remove");
        }

        public override void DisposeImp()
        {
            // After the release the field is nulled, so later calls through this wrapper throw
            // NullReferenceException.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return serieslines;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion happens at runtime; an object not convertible to
            // SAPbobsCOM.SeriesLines throws here.
            this.serieslines = (dynamic)newObject;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            throw new System.NotSupportedException();
        }
    }
}
