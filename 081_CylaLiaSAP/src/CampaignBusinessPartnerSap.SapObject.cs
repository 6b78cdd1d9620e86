/*
 * Lets callers read back or replace the wrapped campaign business partner object that this bridge
 * holds.
 */
using System.Runtime.CompilerServices;
using Microsoft.CSharp;
using PostSharp.Patterns.Diagnostics;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;

namespace CylaLia.SAP
{
    internal partial class CampaignBusinessPartnerSap : BaseCOMBridge, CylaLia.BaseLayer.DI.CampaignBusinessPartner
    {
        #region Methods

        public override object GetOriginalSapObject()
        {
            // Returns whatever the field currently holds, including an object stored by
            // SetOriginalSapObject.
            return campaignbusinesspartner;
        }

        public override void SetOriginalSapObject(object newObject) { 
         // Casting through dynamic defers any conversion to the field's type until runtime.
         campaignbusinesspartner = (dynamic)newObject;
        }

        #endregion
    }
}
