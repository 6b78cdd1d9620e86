/*
 * Adapts an SAPbobsCOM DepreciationType COM object to the base layer's DepreciationType interface.
 * The constructor stores the COM object, and Code, Description and DepreciationMethod read and
 * write straight through to it.
 */
using System.Runtime.CompilerServices;
namespace CylaLia.SAP
{
    using PostSharp.Patterns.Diagnostics;

    [Log]
    [CylaLia.SAP.Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.DepreciationType))]
    internal partial class DepreciationTypeSap : CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.DepreciationType
    {
        SAPbobsCOM.DepreciationType depreciationtype;
        /// <summary>
        /// Token is kept only in this wrapper and is never passed to the SAP object.
        /// </summary>
        string tokenValue;
        CylaLia.BaseLayer.DI.DepreciationLevelCollection depreciationlevelcollection;

        public SAPbobsCOM.DepreciationType OriginalSapObject { get => depreciationtype; private set => depreciationtype = value; }

        public DepreciationTypeSap(SAPbobsCOM.DepreciationType __depreciationtype)
        {
            depreciationtype = __depreciationtype;
        }

        public string Token { get => tokenValue; set => tokenValue = value; }

        /// <summary>
        /// Code and Description have no backing fields, so each get and set acts on the wrapped COM
        /// object immediately.
        /// </summary>
        public string Code { get => depreciationtype.Code; set => depreciationtype.Code = value; }
        public string Description { get => depreciationtype.Description; set => depreciationtype.Description = value; }

        /// <summary>
        /// Both directions go through Wrapper.ConvertEnum, which translates between the SAP and
        /// base-layer enum types.
        /// </summary>
        public CylaLia.BaseLayer.DI.DepreciationMethodEnum DepreciationMethod { get => CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.DepreciationMethodEnum>(depreciationtype.DepreciationMethod); set => depreciationtype.DepreciationMethod = CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.DepreciationMethodEnum>(value); }
    }
}
