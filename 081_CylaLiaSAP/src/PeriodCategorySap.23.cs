using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.BaseLayer.Enumeration;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.DI;
using CylaLia.SAP.LinkedObjects.Document;
using CylaLia.SAP.ModelCreator;
using CylaLia.SAP.ServiceLayer;
using CylaLia.SAP.Wrapper;
using CylaLia.SAPModelCreator.SAPModel;
using CylaLia.SAPModelCreator.SAPModel.Attributes;
using SAPbobsCOM;
using System;

namespace CylaLia.SAP
{
    partial class PeriodCategorySap: BaseCOMBridge, CylaLia.BaseLayer.DI.PeriodCategory
    {
		public override void DisposeImp()
		{
			Memory.ReleaseCOMObject(OriginalSapObject);
			// Clearing the reference after release keeps later calls from reaching the freed COM
			// object.
			OriginalSapObject = null;
			return;
		}

		public override object GetOriginalSapObject()
		{
			return periodcategory;
		}

		public override void SetOriginalSapObject(object newObject)
		{
			// The dynamic cast defers the conversion to run time, so a wrong object type fails
			// here at assignment rather than at compile time.
			periodcategory = (dynamic)newObject;
		}
    }
}
