/*
 * Gives the base bridge read and write access to the wrapped blanket agreement object that this
 * class keeps in its field.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP
{
    internal partial class BlanketAgreementSap : BaseCOMBridge, BlanketAgreement, System.IDisposable, IBaseSap
    {
        public override object GetOriginalSapObject()
        {
            return this.blanketagreement;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast leaves any type check on the assigned object to run time.
            this.blanketagreement = (dynamic)newObject;
        }
    }
}
