/*
 * Wraps a SAPbobsCOM.ChangeLogsParams collection behind the CylaLia.BaseLayer.DI.ChangeLogsParams
 * interface and forwards calls to the underlying COM object. Item and Add wrap each element they
 * return, register it in the inherited disposables list, and then call Execute with the method
 * name. DisposeImp releases the COM object.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using System;
using SAPbobsCOM;
using CylaLia.SAP.Common;

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.ChangeLogsParams))]
    class ChangeLogsParamsSap:BaseCOMBridge, CylaLia.BaseLayer.DI.ChangeLogsParams
    {
        SAPbobsCOM.ChangeLogsParams changelogsparams;
        String kfi;
        /// <summary>
        /// The property and the changelogsparams field share one backing value, so
        /// SetOriginalSapObject and DisposeImp change what every forwarding member calls.
        /// </summary>
        public SAPbobsCOM.ChangeLogsParams OriginalSapObject { get => changelogsparams; private set => changelogsparams = value; }
        public ChangeLogsParamsSap(SAPbobsCOM.ChangeLogsParams __changelogsparams)
		{
			changelogsparams = __changelogsparams;
		}
		/// <summary>
		/// The value is kept only in this wrapper and is never passed to the SAP object.
		/// </summary>
		public String Token
        { get => kfi; set => kfi = value; }
        public int Count
        {
            get=>changelogsparams.Count;
        } 
 
        public CylaLia.BaseLayer.DI.ChangeLogParams Item(object vtIndex)
        {
			var changelogsparams1 = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ChangeLogParams>(changelogsparams.Item(vtIndex), this);
			// The descriptor stores a lambda that calls Item again with the same index, alongside
			// the method name.
			this.disposables.Add(new DisposeDecriptor { BaseObject = changelogsparams1, GetOriginSAPValueMethod = () => changelogsparams.Item(vtIndex), NameMethod = "Item" });
			this.Execute(OriginalSapObject,"Item");
			return changelogsparams1;
        }

        public CylaLia.BaseLayer.DI.ChangeLogParams Add()
        {
			var changelogsparams1 = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ChangeLogParams>(changelogsparams.Add(), this);
			this.disposables.Add(new DisposeDecriptor { BaseObject = changelogsparams1, GetOriginSAPValueMethod = () => changelogsparams.Add(), NameMethod = "Add" });
			this.Execute(OriginalSapObject,"Add");
			return changelogsparams1;
        }

        public void ToXMLFile(string bstrFileName)
        {
            changelogsparams.ToXMLFile(bstrFileName);
			this.Execute(OriginalSapObject,"ToXMLFile");
		}

        public string ToXMLString()
        {
			return changelogsparams.ToXMLString();
		}

        public string GetXMLSchema()
        {
			return changelogsparams.GetXMLSchema();
		}

        /// <summary>
        /// After release the field is null, so any later forwarding call would throw
        /// NullReferenceException.
        /// </summary>
        public override void DisposeImp()
        {
			CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
			OriginalSapObject = null;
		}

        public override object GetOriginalSapObject()
        {
			return changelogsparams;
		}

        public override void SetOriginalSapObject(object newObject)
        {
			OriginalSapObject = (SAPbobsCOM.ChangeLogsParams)newObject;
		}

        /// <summary>
        /// Enumeration is not supported, so callers must iterate with Count and Item instead.
        /// </summary>
        public System.Collections.IEnumerator GetEnumerator()
        {
            throw new System.NotSupportedException();
        }
    }
}
