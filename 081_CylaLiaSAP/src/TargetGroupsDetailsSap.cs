/*
 * Wraps an SAPbobsCOM target-group detail collection behind the CylaLia.BaseLayer.DI interface and
 * forwards each call to the held COM object. Item and Add wrap the returned row through
 * Wrapper.GetWrapper, with this wrapper as parent. They record that row in the inherited
 * disposables list, together with a lambda that can fetch the underlying COM row again. Item, Add,
 * ToXMLFile and Remove then pass the COM object and their own method name to Execute. The COM
 * reference lives in one field that DisposeImp releases and clears, so no member should be used
 * after disposal.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.TargetGroupsDetails))]
    internal class TargetGroupsDetailsSap : CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.TargetGroupsDetails, IDisposable, CylaLia.BaseLayer.IBaseSap
    {
        #region Fields
        /// <summary>
        /// The only reference to the COM collection; OriginalSapObject, GetOriginalSapObject and
        /// SetOriginalSapObject all read or replace this field.
        /// </summary>
        SAPbobsCOM.TargetGroupsDetails targetgroupsdetails;
        string token;
        #endregion

        #region Properties
        public SAPbobsCOM.TargetGroupsDetails OriginalSapObject
        {
            get
            {
                return targetgroupsdetails;
            }
            private set
            {
                targetgroupsdetails = value;
            }
        }
        #endregion

        #region Constructors
        public TargetGroupsDetailsSap(SAPbobsCOM.TargetGroupsDetails __targetgroupsdetails)
        {
            targetgroupsdetails = __targetgroupsdetails;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Gets or sets token variable.
        /// </summary>
        public string Token { get => token; set => token = value; }

        public int Count => targetgroupsdetails.Count;

        public CylaLia.BaseLayer.DI.TargetGroupsDetail Item(object vtIndex)
        {
            // The result is dynamic, so its conversion to the interface return type is checked
            // only at run time.
            dynamic tmpResult = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.TargetGroupsDetail>(targetgroupsdetails.Item(vtIndex), this);
            // The descriptor's lambda captures vtIndex, so each later fetch of the row uses the
            // same index or key that was passed in here.
            disposables.Add(new BaseCom.DisposeDecriptor()
            {
                BaseObject = tmpResult,
                GetOriginSAPValueMethod = () => targetgroupsdetails.Item(vtIndex),
                NameMethod = "Item"
            }
            );
            Execute(OriginalSapObject, "Item");
            return tmpResult;
        }

        public CylaLia.BaseLayer.DI.TargetGroupsDetail Add()
        {
            dynamic tmpResult = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.TargetGroupsDetail>(targetgroupsdetails.Add(), this);
            disposables.Add(new BaseCom.DisposeDecriptor()
            {
                BaseObject = tmpResult,
                GetOriginSAPValueMethod = () => targetgroupsdetails.Add(),
                NameMethod = "Add"
            }
            );
            Execute(OriginalSapObject, "Add");
            return tmpResult;
        }
        /// <summary>
        /// Saves data to an XML file
        /// </summary>
        /// <param name="bstrFileName">A full path file name for the XML output file</param>
        public void ToXMLFile(string bstrFileName)
        {
            targetgroupsdetails.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }
        /// <summary>
        /// Gets the current data as a well formed XML string according to the XML schema
        /// </summary>
        public string ToXMLString()
        {
            string route = targetgroupsdetails.ToXMLString();
            return route;
        }
        /// <summary>
        /// Gets the collection XML schema
        /// </summary>
        public string GetXMLSchema()
        {
            string route = targetgroupsdetails.GetXMLSchema();
            return route;
        }
        /// <summary>
        /// Deletes a specific row from the collection
        /// </summary>
        /// <param name="vtIndex">Row index or UID (UDA key) to be deleted</param>
        public void Remove(object vtIndex)
        {
            targetgroupsdetails.Remove(vtIndex);
            Execute(OriginalSapObject, "Remove");
        }

        #region IDisposable Support

        public override void DisposeImp()
        {
            // Releases the COM object before clearing the field. Once the field is null, a later
            // call such as Count fails with a NullReferenceException instead of touching a
            // released object.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
        #endregion
        public override object GetOriginalSapObject()
        {
            return targetgroupsdetails;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // Because the conversion goes through dynamic, an object of the wrong type is rejected
            // only at run time.
            targetgroupsdetails = (dynamic)newObject;
        }
        #endregion

        #region cinterfaceMethods
        #endregion

        public System.Collections.IEnumerator GetEnumerator()
        {
            // Enumeration is not supported, so a foreach over this wrapper throws; iterate with
            // Count and Item instead.
            throw new System.NotSupportedException();
        }
    }
}
