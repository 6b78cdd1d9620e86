/*
 * Wraps a SAPbobsCOM.ExtendedTranslation_ItemLine COM object behind the CylaLia.BaseLayer.DI
 * interface, and most properties read and write straight through to the held object. The nested
 * result-lines collection is wrapped on first access, cached, and registered in the base bridge's
 * disposables list. ToXMLFile and the two FromXML methods forward to the COM object and then call
 * Execute with their own name. DisposeImp releases the COM object and clears the reference,
 * leaving the forwarding members with no object to reach.
 */
using PostSharp.Patterns.Diagnostics;
using CylaLia.SAP.BaseCom;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using System;
using SAPBCom = SAPbobsCOM;

namespace CylaLia.SAP
{
    [CylaLia.SAP.Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.ExtendedTranslation_ItemLine))]
    class ExtendedTranslation_ItemLineSap : CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.ExtendedTranslation_ItemLine
    {
        /// <summary>
        /// The one COM object every member forwards to; it is set by the constructor or
        /// SetOriginalSapObject, and cleared by DisposeImp.
        /// </summary>
        private SAPbobsCOM.ExtendedTranslation_ItemLine extendedtranslation_itemline;
        public SAPbobsCOM.ExtendedTranslation_ItemLine OriginalSapObject
        {
           get
           {
               return extendedtranslation_itemline;
           }
           private set
           {
               extendedtranslation_itemline=value;
           }
        }

        public ExtendedTranslation_ItemLineSap(SAPbobsCOM.ExtendedTranslation_ItemLine __extendedtranslation_itemline)
        {
            extendedtranslation_itemline=__extendedtranslation_itemline;
        }
	    /// <summary>
	    /// Token lives only on the wrapper and is never passed to the COM object.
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
		/// <summary>
		/// DocEntry and LineNumber have no setter, so callers can only read them from the COM
		/// object.
		/// </summary>
		public int DocEntry
		{
			get
			{
				return extendedtranslation_itemline.DocEntry;
			}
		}
        
		public int LineNumber
		{
			get
			{
				return extendedtranslation_itemline.LineNumber;
			}
		}
        
		public string ItemCode
		{
			get
			{
				return extendedtranslation_itemline.ItemCode;
			}
			set
			{
				extendedtranslation_itemline.ItemCode = value;
			}
		}
        
		public string ItemType
		{
			get
			{
				return extendedtranslation_itemline.ItemType;
			}
			set
			{
				extendedtranslation_itemline.ItemType = value;
			}
		}
        
		public string SlimType
		{
			get
			{
				return extendedtranslation_itemline.SlimType;
			}
			set
			{
				extendedtranslation_itemline.SlimType = value;
			}
		}
        
		public int MaxLength
		{
			get
			{
				return extendedtranslation_itemline.MaxLength;
			}
			set
			{
				extendedtranslation_itemline.MaxLength = value;
			}
		}
        
		public string SourceText
		{
			get
			{
				return extendedtranslation_itemline.SourceText;
			}
			set
			{
				extendedtranslation_itemline.SourceText = value;
			}
		}
        
		public string Memo
		{
			get
			{
				return extendedtranslation_itemline.Memo;
			}
			set
			{
				extendedtranslation_itemline.Memo = value;
			}
		}
        
        private CylaLia.BaseLayer.DI.ExtendedTranslation_ResultLines extendedtranslation_resultlines;
		public CylaLia.BaseLayer.DI.ExtendedTranslation_ResultLines ExtendedTranslation_ResultLines
		{
			get
			{
                // Only the first call builds the wrapper, so later calls return the same instance
                // and disposables gets a single entry for this property.
                if (extendedtranslation_resultlines == null)
                {
                    extendedtranslation_resultlines = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ExtendedTranslation_ResultLines>(extendedtranslation_itemline.ExtendedTranslation_ResultLines, this);
                    // The lambda reads the field when it runs, not when it is created, so after
                    // SetOriginalSapObject it returns the new object's result lines.
                    disposables.Add(new DisposeDecriptor
                    {
                        BaseObject = extendedtranslation_resultlines,
                        GetOriginSAPValueMethod = () => extendedtranslation_itemline.ExtendedTranslation_ResultLines,
                        NameProperty = "ExtendedTranslation_ResultLines"
                    });
                }
                return extendedtranslation_resultlines;
			}
		}
        
		public void ToXMLFile(string bstrFileName)
		{
			extendedtranslation_itemline.ToXMLFile(bstrFileName);
            // Execute runs only after the COM call returns, so it does not run if that call
            // throws.
            Execute(this.OriginalSapObject, "ToXMLFile");
		}
        
		/// <summary>
		/// ToXMLString and GetXMLSchema return the COM results directly and do not call Execute.
		/// </summary>
		public string ToXMLString()
		{
			return extendedtranslation_itemline.ToXMLString();
		}
        
		public string GetXMLSchema()
		{
			return extendedtranslation_itemline.GetXMLSchema();
		}
        
		public void FromXMLFile(string bstrFileName)
		{
			extendedtranslation_itemline.FromXMLFile(bstrFileName);
            Execute(this.OriginalSapObject, "FromXMLFile");
		}
        
		public void FromXMLString(string bstrXML)
		{
			extendedtranslation_itemline.FromXMLString(bstrXML);
            Execute(this.OriginalSapObject, "FromXMLString");
		}
        

        
        
        public override void DisposeImp()
        {
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
            // Going through the private setter clears the same field that the forwarding members
            // use.
            this.OriginalSapObject = null;
        }
        
        public override object GetOriginalSapObject()
        {
            return this.extendedtranslation_itemline;
        }
        
        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast is checked at run time, so an object of the wrong type fails here.
            // The cached result-lines wrapper is not rebuilt.
            extendedtranslation_itemline=(dynamic)newObject;
        }
    }
}
