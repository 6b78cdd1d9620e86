/*
 * Exposes a production order's origin link, origin type, user signature, remarks, closing and
 * release dates, customer and warehouse as properties that read and write straight through to the
 * productionorders object. Nothing is cached or checked here, so each get reflects that object's
 * current state and each set changes it at once. Only the origin type passes through a conversion
 * step.
 */
using PostSharp.Patterns.Diagnostics;

using System;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    internal partial class ProductionOrdersSap : BaseCOMBridge, CylaLia.BaseLayer.DI.ProductionOrders, IDisposable, IBaseSap
    {
        public int ProductionOrderOriginEntry
        {
            get
                {
                    return productionorders.ProductionOrderOriginEntry;
                }
            set
            {
                productionorders.ProductionOrderOriginEntry = value;
            }
        }

        /// <summary>
        /// Offers only a getter, so the origin number can be read but not assigned through this
        /// class, unlike the origin entry above.
        /// </summary>
        public int ProductionOrderOriginNumber
        {
            get
            {
                return productionorders.ProductionOrderOriginNumber;
            }
        }

        /// <summary>
        /// Converts between the base-layer origin enum and the SAPbobsCOM enum with
        /// Wrapper.ConvertEnum in both directions, so callers of this property work only with the
        /// base-layer type.
        /// </summary>
        public CylaLia.BaseLayer.DI.BoProductionOrderOriginEnum ProductionOrderOrigin
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoProductionOrderOriginEnum>(productionorders.ProductionOrderOrigin);
            }
            set
            {
                productionorders.ProductionOrderOrigin = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoProductionOrderOriginEnum>(value);
            }
        }

        /// <summary>
        /// Read-only here, like the origin number.
        /// </summary>
        public int UserSignature
        {
            get
            {
                return productionorders.UserSignature;
            }
        }

        public string Remarks
        {
            get
            {
                return productionorders.Remarks;
            }
            set
            {
                productionorders.Remarks = value;
            }
        }

        public DateTime ClosingDate
        {
            get
            {
                return productionorders.ClosingDate;
            }
            set
            {
                productionorders.ClosingDate = value;
            }
        }

        /// <summary>
        /// Unlike ClosingDate, the release date has only a getter here.
        /// </summary>
        public DateTime ReleaseDate
        {
            get
            {
                return productionorders.ReleaseDate;
            }
        }

        public string CustomerCode
        {
            get
            {
                return productionorders.CustomerCode;
            }
            set
            {
                productionorders.CustomerCode = value;
            }
        }

        /// <summary>
        /// Strings here and in the other text properties are passed along as given, so null or
        /// empty values reach productionorders unchanged.
        /// </summary>
        public string Warehouse
        {
            get
            {
                return productionorders.Warehouse;
            }
            set
            {
                productionorders.Warehouse = value;
            }
        }
    }
}
