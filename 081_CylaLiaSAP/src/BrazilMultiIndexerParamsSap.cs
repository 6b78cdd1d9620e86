/*
 * Adapts an SAPbobsCOM BrazilMultiIndexerParams COM object to the CylaLia BrazilMultiIndexerParams
 * interface by forwarding each member to the wrapped object. Enum values are mapped between the
 * SAP and CylaLia enum types in both directions. After the XML load calls and ToXMLFile, the
 * wrapper also calls the inherited Execute with the wrapped object and the method name. The
 * wrapped reference can be swapped through SetOriginalSapObject and is released and cleared by
 * DisposeImp.
 */
using System;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.BrazilMultiIndexerParams))]
    internal class BrazilMultiIndexerParamsSap : BaseCOMBridge, BrazilMultiIndexerParams
    {
        /// <summary>
        /// Every forwarded member reads this field, so they all see whatever object was set last.
        /// </summary>
        private SAPbobsCOM.BrazilMultiIndexerParams brazilmultiindexerparams;
        public SAPbobsCOM.BrazilMultiIndexerParams OriginalSapObject { get => brazilmultiindexerparams; private set => brazilmultiindexerparams = value; }
        public BrazilMultiIndexerParamsSap(SAPbobsCOM.BrazilMultiIndexerParams __brazilmultiindexerparams) => brazilmultiindexerparams = __brazilmultiindexerparams;
        /// <summary>
        /// Token is stored only in the wrapper and is never passed to the SAP object.
        /// </summary>
        private string token;
        public string Token { get => token; set => token = value; }
        /// <summary>
        /// Both directions convert through Wrapper.ConvertEnum, so a value must exist in the target
        /// enum type for the conversion to succeed.
        /// </summary>
        public CylaLia.BaseLayer.DI.BrazilMultiIndexerTypes IndexerType { get => Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BrazilMultiIndexerTypes>(brazilmultiindexerparams.IndexerType); set => brazilmultiindexerparams.IndexerType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BrazilMultiIndexerTypes>(value); }
        public string Code { get => brazilmultiindexerparams.Code; set => brazilmultiindexerparams.Code = value; }
        /// <summary>
        /// The description and the three reference indexer codes are exposed read-only here.
        /// </summary>
        public string Description => brazilmultiindexerparams.Description;
        public string FirstRefIndexerCode => brazilmultiindexerparams.FirstRefIndexerCode;
        public string SecondRefIndexerCode => brazilmultiindexerparams.SecondRefIndexerCode;
        public string ThirdRefIndexerCode => brazilmultiindexerparams.ThirdRefIndexerCode;
        /// <summary>
        /// Execute runs only after the SAP call returns, so an exception from the SAP call skips
        /// it.
        /// </summary>
        public void ToXMLFile(string bstrFileName) { brazilmultiindexerparams.ToXMLFile(bstrFileName); Execute(OriginalSapObject, "ToXMLFile"); }
        public string ToXMLString() { return brazilmultiindexerparams.ToXMLString(); }
        public string GetXMLSchema() { return brazilmultiindexerparams.GetXMLSchema(); }
        public void FromXMLFile(string bstrFileName) { brazilmultiindexerparams.FromXMLFile(bstrFileName); Execute(OriginalSapObject, "FromXMLFile"); }
        public void FromXMLString(string bstrXML) { brazilmultiindexerparams.FromXMLString(bstrXML); Execute(OriginalSapObject, "FromXMLString"); }
        /// <summary>
        /// After this, OriginalSapObject is null, so any forwarded member call would fail on the
        /// null field.
        /// </summary>
        public override void DisposeImp() { Common.Memory.ReleaseCOMObject(OriginalSapObject); OriginalSapObject = null; }
        public override object GetOriginalSapObject() { return brazilmultiindexerparams; }
        /// <summary>
        /// The dynamic assignment converts at run time, so an object that is not an SAP
        /// BrazilMultiIndexerParams fails here.
        /// </summary>
        public override void SetOriginalSapObject(object newObject) { brazilmultiindexerparams = (dynamic)newObject; }
    }
}
