/*
 * Wraps an SAP Business One BusinessPlaceIENumbers COM object behind the BusinessPlaceIENumbers
 * interface, forwarding each property read and write straight to it. Add, SetCurrentLine and
 * Delete first call the COM method, then hand the wrapped object and the operation name to the
 * inherited Execute. One field holds the COM object: it is read by every member, replaced by
 * SetOriginalSapObject and released and cleared by DisposeImp.
 */
using System;
using CylaLia.SAP.BaseCom;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using PostSharp.Extensibility;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.BusinessPlaceIENumbers))]
    [Log(
AttributeTargetTypes = "CylaLia.SAP.*",
AttributeExclude = false,
AttributeTargetTypeAttributes = MulticastAttributes.NonAbstract | MulticastAttributes.Public | MulticastAttributes.Sealed,
AttributeTargetMemberAttributes = MulticastAttributes.NonAbstract | MulticastAttributes.Public | MulticastAttributes.Instance)]
    internal class BusinessPlaceIENumbersSap : BaseCOMBridge, BusinessPlaceIENumbers
    {
        /// <summary>
        /// Every forwarding member reads this field at call time, so they all act on whichever
        /// object was stored most recently.
        /// </summary>
        private SAPbobsCOM.BusinessPlaceIENumbers businessplaceienumbers;
        public SAPbobsCOM.BusinessPlaceIENumbers OriginalSapObject
        {
            get => businessplaceienumbers;
            private set => businessplaceienumbers = value;
        }

        public BusinessPlaceIENumbersSap(SAPbobsCOM.BusinessPlaceIENumbers businessplaceienumbers)
        {
            this.businessplaceienumbers = businessplaceienumbers;
        }
        /// <summary>
        /// Token is kept only in this wrapper and is never passed to the COM object.
        /// </summary>
        string token = null;
        public string Token
        {
            get => token;
            set => token = value;
        }

        public int Count
        {
            get => businessplaceienumbers.Count;
        }

        public int BPLID
        {
            get => businessplaceienumbers.BPLID;
        }

        public string State
        {
            get => businessplaceienumbers.State;
            set => businessplaceienumbers.State = value;
        }

        public string IENumber
        {
            get => businessplaceienumbers.IENumber;
            set => businessplaceienumbers.IENumber = value;
        }

        public void Add()
        {
            businessplaceienumbers.Add();
	         // The order is the same in all three operations: the COM call runs before Execute
	         // receives the object and the name, here "Add".
	         Execute(OriginalSapObject, "Add");
        }

        public void SetCurrentLine(int LineNum)
        {
            businessplaceienumbers.SetCurrentLine(LineNum);
	         Execute(OriginalSapObject, "SetCurrentLine");
        }

        public void Delete()
        {
            businessplaceienumbers.Delete();
	         Execute(OriginalSapObject, "Delete");
        }

        public override void DisposeImp()
        {
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            // Once this is cleared, any later forwarding member dereferences null and throws
            // NullReferenceException.
            OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            return businessplaceienumbers;
        }
	public override void SetOriginalSapObject(object newObject)
	{
	    // The cast to dynamic makes the conversion happen at runtime, so an object that cannot
	    // convert to BusinessPlaceIENumbers throws here rather than at compile time.
	    businessplaceienumbers = (dynamic)newObject;
	}
    }
}
