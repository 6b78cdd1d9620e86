using System.Runtime.CompilerServices;
using Microsoft.CSharp;
using PostSharp.Patterns.Diagnostics;
using CylaLia.BaseLayer.CAPI;
using CylaLia.CReflection;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Functions;
using CylaLia.SAP.JavaInterop;
using CylaLia.SAP.JavaInterop.SAP;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.Wrapper.Filters;
using CylaLia.Utility;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.BaseLayer.Global;

namespace CylaLia.SAP
{
    internal partial class CampaignBusinessPartnerSap : BaseCOMBridge, CylaLia.BaseLayer.DI.CampaignBusinessPartner
    {
        #region Methods

        /// <summary>
        /// Hands back the wrapped native record itself, so callers can reach members this interface
        /// does not expose.
        /// </summary>
        public override object GetOriginalSapObject()
        {
            return campaignbusinesspartner;
        }

        public override void SetOriginalSapObject(object newObject) { 
         // The dynamic cast makes the conversion to the field's type happen at runtime, so an
         // object of the wrong type fails here with a binder exception rather than at compile
         // time.
         campaignbusinesspartner = (dynamic)newObject;
        }

        #endregion
    }
}
