/*
 * Wraps an SAP DI API ExtendedTranslation_ResultLines COM collection behind the
 * DI.ExtendedTranslation_ResultLines interface and forwards each call to the held COM object. Item
 * and Add wrap the returned line through Wrapper.GetWrapper with this object as parent, then
 * record it in the inherited disposables list along with a lambda that repeats the same COM call.
 * Item, Add, Remove and ToXMLFile then pass the COM object and the method name to Execute;
 * ToXMLString and GetXMLSchema do not. DisposeImp releases the COM object and clears the field, so
 * any later member call would dereference null.
 */
extern alias Alias_SAPbobsCOM;
using System;
using System.Collections.Generic;
using CylaLia.SAP.Wrapper;
using DI = CylaLia.BaseLayer.DI;

namespace CylaLia.SAP
{
	using SAPbobsCOM;
	using CylaLia.BaseLayer;
	using CylaLia.SAP;
	using CylaLia.SAP.Wrapper;
	using CylaLia.SAP.BaseCom;


	[Wrapper.Wraps(WrapperType = typeof(Alias_SAPbobsCOM::SAPbobsCOM.ExtendedTranslation_ResultLines))]
	internal class ExtendedTranslation_ResultLinesSap : BaseCOMBridge, DI.ExtendedTranslation_ResultLines
	{
		/// <summary>
		/// The wrapped COM collection that every member reads; SetOriginalSapObject can replace it
		/// and DisposeImp sets it to null.
		/// </summary>
		private SAPbobsCOM.ExtendedTranslation_ResultLines extendedtranslation_resultlines;
		/// <summary>
		/// Only stored and returned by Token; nothing else in this class reads it.
		/// </summary>
		private string _token;
		
		public Alias_SAPbobsCOM::SAPbobsCOM.ExtendedTranslation_ResultLines OriginalSapObject
		{
			get
			{
                return extendedtranslation_resultlines;
			}
			 private set
			{
                extendedtranslation_resultlines = value;
			}

		}
        
        public ExtendedTranslation_ResultLinesSap(Alias_SAPbobsCOM::SAPbobsCOM.ExtendedTranslation_ResultLines __extendedtranslation_resultlines)
        {
            extendedtranslation_resultlines = __extendedtranslation_resultlines;
        }

		public string Token
		{
			get
			{
                return _token;
            }
			set
			{
                _token = value;
            }
		}

		public int Count =>extendedtranslation_resultlines.Count;

		public DI.ExtendedTranslation_ResultLine Item(object vtIndex)
		{
            dynamic value = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ExtendedTranslation_ResultLine>(extendedtranslation_resultlines.Item(vtIndex), this);
            // The lambda captures vtIndex, so the same line can be fetched from the collection
            // again.
            disposables.Add(new DisposeDecriptor()
            {
                BaseObject = value,
                GetOriginSAPValueMethod = () => extendedtranslation_resultlines.Item(vtIndex),
                NameMethod = "Item"
            });
            Execute(OriginalSapObject, "Item");
            return value;
		}

		public DI.ExtendedTranslation_ResultLine Add()
		{
			dynamic value = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ExtendedTranslation_ResultLine>(extendedtranslation_resultlines.Add(), this);
            // Unlike Item, this lambda calls Add again rather than fetching the line already
            // returned.
            disposables.Add(new DisposeDecriptor()
            {
                BaseObject = value,
                GetOriginSAPValueMethod = () => extendedtranslation_resultlines.Add(),
                NameMethod = "Add"
            });
            // Execute runs only after the wrapper is built and recorded.
            Execute(OriginalSapObject, "Add");
            return value;
		}

        public void ToXMLFile(string bstrFileName)
        {
            extendedtranslation_resultlines.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }
        public string ToXMLString()
        {
            return extendedtranslation_resultlines.ToXMLString();
        }
        public string GetXMLSchema()
        {
            return extendedtranslation_resultlines.GetXMLSchema();
        }
        public void Remove(object vtIndex)
        {
            extendedtranslation_resultlines.Remove(vtIndex);
            Execute(OriginalSapObject, "Remove");
        }

        public override void DisposeImp()
        {
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            return extendedtranslation_resultlines;
        }

        /// <summary>
        /// A direct cast, so an object of another type throws InvalidCastException.
        /// </summary>
        public override void SetOriginalSapObject(object newObject)
        {
            OriginalSapObject = (SAPbobsCOM.ExtendedTranslation_ResultLines)newObject;
        }

        /// <summary>
        /// Enumeration is unsupported; iterate with Count and Item instead.
        /// </summary>
        public System.Collections.IEnumerator GetEnumerator()
        {
            throw new System.NotSupportedException();
        }
    }
}
