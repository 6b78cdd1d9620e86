/*
 * Wraps an SAPbobsCOM.PMS_DocumentData COM object behind the PMS_DocumentData interface and
 * forwards each property and method to the held object. Enum properties pass through
 * Wrapper.ConvertEnum in both directions, translating between SAP's enum types and this layer's
 * enums of the same name. UserFields is wrapped on first use and registered in the inherited
 * disposables list. The XML load and save calls run on the SAP object first, then pass it to the
 * inherited Execute along with the method name. Disposal releases the COM object and sets the
 * reference to null.
 */
using System;
using System.CodeDom;
using System.Diagnostics.CodeAnalysis;
using System.Dynamic;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using NLog;
using PostSharp.Patterns.Diagnostics;

#pragma warning disable CS1591

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.PMS_DocumentData))]
    class PMS_DocumentDataSap : BaseCOMBridge,PMS_DocumentData
    {
        private SAPbobsCOM.PMS_DocumentData pms_documentdata;
        public SAPbobsCOM.PMS_DocumentData OriginalSapObject 
		{
			get { return pms_documentdata; }
			private set 
			{
				pms_documentdata = value;
			}
		}
        /// <summary>
        /// The constructor stores the argument without a null check, and every forwarding member
        /// reads that field directly.
        /// </summary>
        public PMS_DocumentDataSap(SAPbobsCOM.PMS_DocumentData __pms_documentdata)
        {
			 pms_documentdata = __pms_documentdata;
        }
		private string token;
        public string Token
        {
            get { return token; }
			set { token = value; }
        }

        /// <summary>
        /// LineId has no setter, so callers can only read the line identity that SAP assigns.
        /// </summary>
        public int LineId
        {
            get { return pms_documentdata.LineId; }
        }

        public int StageID
        {
            get { return pms_documentdata.StageID; }
			set { pms_documentdata.StageID = value; }
        }

        public PMDocumentTypeEnum DocType
        {
            // The getter converts SAP's value to this layer's PMDocumentTypeEnum, and the setter
            // converts back before assigning it to the COM object.
            get { return Wrapper.Wrapper.ConvertEnum<PMDocumentTypeEnum>(pms_documentdata.DocType); }
			set { pms_documentdata.DocType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.PMDocumentTypeEnum>(value); }
        }

        public int DocEntry
        {
            get { return pms_documentdata.DocEntry; }
			set { pms_documentdata.DocEntry = value; }
        }

        public DateTime DocDate
        {
            get { return pms_documentdata.DocDate; }
        }

        public double Total
        {
            get { return pms_documentdata.Total; }
        }

        public int LineNumber
        {
            get { return pms_documentdata.LineNumber; }
			set { pms_documentdata.LineNumber = value; }
        }

        public LineStatusTypeEnum Status
        {
            get { return Wrapper.Wrapper.ConvertEnum<LineStatusTypeEnum>(pms_documentdata.Status); }
        }

        public AmountCatTypeEnum AmountCategory
        {
            get { return Wrapper.Wrapper.ConvertEnum<AmountCatTypeEnum>(pms_documentdata.AmountCategory); }
        }
        
		private CylaLia.BaseLayer.DI.Fields userfields;
		public CylaLia.BaseLayer.DI.Fields UserFields
		{
			// The wrapper is built once and cached. Its descriptor, added to disposables that one
			// time only, holds the name "UserFields" and a delegate that reads
			// pms_documentdata.UserFields at the time it is invoked.
			get { if (userfields==null) { userfields =Wrapper.Wrapper.GetWrapper<SAPbobsCOM.Fields>(pms_documentdata.UserFields,this); disposables.Add(new  DisposeDecriptor(){ BaseObject = userfields , GetOriginSAPValueMethod = new Func<object>(() => { return pms_documentdata.UserFields;}) ,NameProperty="UserFields" }); } return userfields ;}
			 }

        public PMCategorizeTypeEnum Categorize
        {
            get { return Wrapper.Wrapper.ConvertEnum<PMCategorizeTypeEnum>(pms_documentdata.Categorize); }
			set { pms_documentdata.Categorize = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.PMCategorizeTypeEnum>(value); }
        }

        public PMOperationTypeEnum Operation
        {
            get { return Wrapper.Wrapper.ConvertEnum<PMOperationTypeEnum>(pms_documentdata.Operation); }
			set { pms_documentdata.Operation = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.PMOperationTypeEnum>(value); }
        }

        public void ToXMLFile(string bstrFileName)
        {
			pms_documentdata.ToXMLFile(bstrFileName);
			// Execute runs only after ToXMLFile returns, so an exception from the SAP call skips
			// it.
			Execute(OriginalSapObject,"ToXMLFile");
		}

        /// <summary>
        /// Unlike the file and string operations that change or save data, ToXMLString and
        /// GetXMLSchema return SAP's result directly without calling Execute.
        /// </summary>
        public string ToXMLString()
        {
			return pms_documentdata.ToXMLString();
        }

        public string GetXMLSchema()
        {
			return pms_documentdata.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
			pms_documentdata.FromXMLFile(bstrFileName);
			Execute(OriginalSapObject,"FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
			pms_documentdata.FromXMLString(bstrXML);
			Execute(OriginalSapObject,"FromXMLString");
        }

        public override void DisposeImp()
        {
			// Releases the COM object through the property getter before the private setter clears
			// the reference.
			Memory.ReleaseCOMObject(OriginalSapObject);
			OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
			return pms_documentdata;
        }

		public override void SetOriginalSapObject(object newObject)
		{
			// The cast throws InvalidCastException for an object of any other type. Any userfields
			// wrapper that is already cached is kept across the swap.
			this.pms_documentdata =(SAPbobsCOM.PMS_DocumentData) newObject;
		}
	}
}
