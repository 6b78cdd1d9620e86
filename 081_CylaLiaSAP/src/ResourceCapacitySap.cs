/*
 * Wraps a single SAPbobsCOM ResourceCapacity COM object behind the base layer's ResourceCapacity
 * interface. Every property reads or writes the wrapped object directly, and enum-typed properties
 * convert between the base-layer and SAP enum types through Wrapper.ConvertEnum. The XML methods
 * call the COM object, and the writing and loading ones then pass it to the inherited Execute with
 * the method's name. DisposeImp releases the COM object, and the field it clears is shared by
 * every member, so nothing here can be used after disposal.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using System;

namespace CylaLia.SAP
{
    /// <summary>
    /// The attribute pairs this class with the SAP COM type it stands in for.
    /// </summary>
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.ResourceCapacity))]
    internal class ResourceCapacitySap : BaseCOMBridge, CylaLia.BaseLayer.DI.ResourceCapacity, IDisposable, CylaLia.BaseLayer.IBaseSap
    {
        /// <summary>
        /// This is the only state besides the token, and every member forwards to it.
        /// SetOriginalSapObject replaces it and DisposeImp clears it.
        /// </summary>
        private SAPbobsCOM.ResourceCapacity resourcecapacity;

        /// <summary>
        /// This returns the same field as GetOriginalSapObject. Its setter is private, so outside
        /// code can replace the object only through SetOriginalSapObject.
        /// </summary>
        public SAPbobsCOM.ResourceCapacity OriginalSapObject { get => resourcecapacity; private set => resourcecapacity = value; }
        /// <summary>
        /// The argument is stored without a check, so a null here only fails at the first property
        /// or method call.
        /// </summary>
        public ResourceCapacitySap(SAPbobsCOM.ResourceCapacity __resourcecapacity) => resourcecapacity = __resourcecapacity;

        /// <summary>
        /// The token lives only in this wrapper, in the private field at the end, and is never
        /// passed to the COM object.
        /// </summary>
        public string Token
        {
            get { return token; }

            set { token = value; }
        }
        /// <summary>
        /// ID has no setter, unlike the other scalar properties.
        /// </summary>
        public int ID => resourcecapacity.ID;

        public string Code { get => resourcecapacity.Code; set => resourcecapacity.Code = value; }

        public string Warehouse { get => resourcecapacity.Warehouse; set => resourcecapacity.Warehouse = value; }

        public System.DateTime Date { get => resourcecapacity.Date; set => resourcecapacity.Date = value; }

        /// <summary>
        /// The getter converts the SAP enum to the base-layer enum, and the setter converts back,
        /// so callers never see SAP enum types. The mapping itself is decided by ConvertEnum.
        /// </summary>
        public ResourceCapacityTypeEnum Type { get => Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.ResourceCapacityTypeEnum>(resourcecapacity.Type); set => resourcecapacity.Type = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.ResourceCapacityTypeEnum>(value); }

        /// <summary>
        /// Nothing is cached in the wrapper, so each get or set is a call on the COM object.
        /// </summary>
        public double Capacity { get => resourcecapacity.Capacity; set => resourcecapacity.Capacity = value; }

        public ResourceCapacitySourceTypeEnum SourceType { get => Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.ResourceCapacitySourceTypeEnum>(resourcecapacity.SourceType); set => resourcecapacity.SourceType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.ResourceCapacitySourceTypeEnum>(value); }

        public int SourceEntry { get => resourcecapacity.SourceEntry; set => resourcecapacity.SourceEntry = value; }

        public int SourceLineNum { get => resourcecapacity.SourceLineNum; set => resourcecapacity.SourceLineNum = value; }

        public ResourceCapacityBaseTypeEnum BaseType { get => Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.ResourceCapacityBaseTypeEnum>(resourcecapacity.BaseType); set => resourcecapacity.BaseType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.ResourceCapacityBaseTypeEnum>(value); }

        public int BaseEntry { get => resourcecapacity.BaseEntry; set => resourcecapacity.BaseEntry = value; }

        public int BaseLineNum { get => resourcecapacity.BaseLineNum; set => resourcecapacity.BaseLineNum = value; }

        public ResourceCapacityActionEnum Action { get => Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.ResourceCapacityActionEnum>(resourcecapacity.Action); set => resourcecapacity.Action = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.ResourceCapacityActionEnum>(value); }

        public ResourceCapacityOwningTypeEnum OwningType { get => Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.ResourceCapacityOwningTypeEnum>(resourcecapacity.OwningType); set => resourcecapacity.OwningType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.ResourceCapacityOwningTypeEnum>(value); }

        public int OwningEntry { get => resourcecapacity.OwningEntry; set => resourcecapacity.OwningEntry = value; }

        public int OwningLineNum { get => resourcecapacity.OwningLineNum; set => resourcecapacity.OwningLineNum = value; }

        public ResourceCapacityRevertedTypeEnum RevertedType { get => Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.ResourceCapacityRevertedTypeEnum>(resourcecapacity.RevertedType); set => resourcecapacity.RevertedType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.ResourceCapacityRevertedTypeEnum>(value); }

        public int RevertedEntry { get => resourcecapacity.RevertedEntry; set => resourcecapacity.RevertedEntry = value; }

        public int RevertedLineNum { get => resourcecapacity.RevertedLineNum; set => resourcecapacity.RevertedLineNum = value; }

        public ResourceCapacityMemoSourceEnum MemoSource { get => Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.ResourceCapacityMemoSourceEnum>(resourcecapacity.MemoSource); set => resourcecapacity.MemoSource = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.ResourceCapacityMemoSourceEnum>(value); }
        public string Memo { get => resourcecapacity.Memo; set => resourcecapacity.Memo = value; }
        public double SingleRunCapacity { get => resourcecapacity.SingleRunCapacity; set => resourcecapacity.SingleRunCapacity = value; }

        public ResourceCapacityMemoSourceEnum SingleRunMemoSource { get => Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.ResourceCapacityMemoSourceEnum>(resourcecapacity.SingleRunMemoSource); set => resourcecapacity.SingleRunMemoSource = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.ResourceCapacityMemoSourceEnum>(value); }

        public string SingleRunMemo { get => resourcecapacity.SingleRunMemo; set => resourcecapacity.SingleRunMemo = value; }

        /// <summary>
        /// The COM call runs first, so if it throws, Execute is never reached.
        /// </summary>
        public void ToXMLFile(string bstrFileName)
        {
            resourcecapacity.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }

        /// <summary>
        /// The COM result is returned as is, with no Execute step afterwards.
        /// </summary>
        public string ToXMLString()
        {
            return resourcecapacity.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return resourcecapacity.GetXMLSchema();
        }

        /// <summary>
        /// This follows the same order as ToXMLFile: the COM call first, then Execute with the
        /// wrapped object and the method name.
        /// </summary>
        public void FromXMLFile(string bstrFileName)
        {
            resourcecapacity.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            resourcecapacity.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

        /// <summary>
        /// The object is released before the field is nulled, because nulling it first would hand
        /// null to ReleaseCOMObject. Afterwards, any property or XML method dereferences null and
        /// throws a NullReferenceException.
        /// </summary>
        public override void DisposeImp()
        {
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return this.resourcecapacity;
        }

        /// <summary>
        /// The dynamic cast is checked only at run time. An object that cannot convert to
        /// ResourceCapacity throws there, while null is stored as is.
        /// </summary>
        public override void SetOriginalSapObject(object newObject)
        {
            this.resourcecapacity = (dynamic)newObject;
        }

        private string token;
    }
}
