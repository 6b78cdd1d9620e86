/*
 * Wraps the SAP period category COM object for the bridge base class, exposing it through get and
 * set overrides and releasing it on disposal.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;
using System;

namespace CylaLia.SAP
{
    partial class PeriodCategorySap: BaseCOMBridge, CylaLia.BaseLayer.DI.PeriodCategory
    {
		public override void DisposeImp()
		{
			Memory.ReleaseCOMObject(OriginalSapObject);
			// Nulling after the release leaves the disposed wrapper holding no reference to the
			// released COM object.
			OriginalSapObject = null;
			return;
		}

		public override object GetOriginalSapObject()
		{
			return periodcategory;
		}

		public override void SetOriginalSapObject(object newObject)
		{
			periodcategory = (dynamic)newObject;
		}
    }
}
