/*
 * Adapts a SAP Business One DI API Resource COM object to the CylaLia Resource interface. Its
 * properties forward reads and writes straight to the wrapped object, so changes land on that
 * object and not on a copy. Token is the only property whose value lives on this wrapper.
 */
using CylaLia.BaseLayer;
using SAPbobsCOM;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using CylaLia.BaseLayer.DI;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.Resource))]
    partial class ResourceSap : BaseCOMBridge, CylaLia.BaseLayer.DI.Resource
    {
        private SAPbobsCOM.Resource resource;

        /// <summary>
        /// Returns the same instance held in resource; the setter is private, so only this class
        /// can swap the wrapped object.
        /// </summary>
        public SAPbobsCOM.Resource OriginalSapObject
        {
            get
            {
                return resource;
            }
            private set
            {
                resource = value;
            }
        }

        private string token;
        /// <summary>
        /// The argument is stored without a null check, so a null here throws on the first
        /// forwarded property access.
        /// </summary>
        public ResourceSap(SAPbobsCOM.Resource __resource)
        {
            resource = __resource;
        }

        /// <summary>
        /// Kept only on this wrapper and never passed to the SAP object.
        /// </summary>
        public string Token
        {
            get { return token; }
            set { token = value; }
        }

        /// <summary>
        /// Code and Number have no setter, so through this wrapper they can only be read.
        /// </summary>
        public string Code
        {
            get { return resource.Code; }
        }

        public string VisCode
        {
            get { return resource.VisCode; }
            set { resource.VisCode = value; }
        }

        public int Series
        {
            get
            {
                return resource.Series;
            }
            set
            {
                resource.Series = value;
            }
        }

        public int Number
        {
            get { return resource.Number; }
        }

        public string CodeBar
        {
            get
            {
                return resource.CodeBar;
            }
            set
            {
                resource.CodeBar = value;
            }
        }

        private CylaLia.BaseLayer.DI.ResourceWarehouses warehouses;


        private CylaLia.BaseLayer.DI.ResourceFixedAssets fixedassets;


        private CylaLia.BaseLayer.DI.ResourceEmployees employees;


        private CylaLia.BaseLayer.DI.ResourceDailyCapacities dailycapacities;

        private CylaLia.BaseLayer.DI.Fields userfields;

    }
}
