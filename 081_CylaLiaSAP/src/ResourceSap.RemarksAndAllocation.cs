/*
 * Passes remarks, an attachment entry, unit-time figures and the allocation mode straight through
 * to the wrapped resource object on every get and set. Only the allocation property translates its
 * value, converting between the business-layer enum and the SAPbobsCOM enum.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using ResourceAllocationEnum = CylaLia.BaseLayer.DI.ResourceAllocationEnum;

namespace CylaLia.SAP {
    internal partial class ResourceSap : BaseCOMBridge, Resource {
        public string ActiveRemarks {
            get { return resource.ActiveRemarks; }
            set { resource.ActiveRemarks = value; }
        }

        public string InactiveRemarks {
            get { return resource.InactiveRemarks; }
            set { resource.InactiveRemarks = value; }
        }

        public string AttachmentEntry {
            get { return resource.AttachmentEntry; }
            set { resource.AttachmentEntry = value; }
        }

        /// <summary>
        /// Values pass through unchecked, so zero or negative input reaches the resource as given.
        /// </summary>
        public int UnitsPerTime {
            get { return resource.UnitsPerTime; }
            set { resource.UnitsPerTime = value; }
        }

        public int TimePerUnits {
            get { return resource.TimePerUnits; }
            set { resource.TimePerUnits = value; }
        }

        public ResourceAllocationEnum Allocation {
            // Reading converts the SAPbobsCOM value to the business-layer enum; writing converts
            // the other way.
            get { return Wrapper.Wrapper.ConvertEnum<ResourceAllocationEnum>(resource.Allocation); }
            set { resource.Allocation = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.ResourceAllocationEnum>(value); }
        }
    }
}
