/*
 * Declares the header of the manufacturing order wizard, an AppEngine UDO bean stored in table
 * @CT_PF_OMOW. It holds status, error and version fields and five child collections: the obsolete
 * sales order lines, Sources, Orders, Relations and RcmsLinks. Its methods generate an order tree,
 * reschedule, create orders and recompute sub-order quantities, and those four take a string
 * token. It is IDisposable, so whoever holds an instance owns its disposal.
 */
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;
using CylaLia.ProcessForce.API.Documents.ProductionPlaning.ManufacturingOrder;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Services;
using System;
using System.Collections.Generic;
using CylaLia.ProcessForce.API.Scheduling;

namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrderWizard
{
    [AppEngineUDOBeanAttribute(Ignore = false, ObjectType = "ManufacturingOrderWizard", TableName = "@CT_PF_OMOW")]
    public interface IManufacturingOrderWizard : IUDOBean, IDisposable
    {
        /// <summary>
        /// Redeclared with new to hide the inherited member and mark Code as the master key; Name
        /// below is redeclared the same way but without the attribute.
        /// </summary>
        [AppEnginePropertyAttribute(IsMasterKey = true)]
        new string Code
        {
            get;
            set;
        }

        new string Name
        {
            get;
            set;
        }

        [AppEnginePropertyIgnore]
        DateTime UpdateDate
        {
            get; set;
        }

        /// <summary>
        /// Defaults to NotRunned through DefaultValue; U_IntGenReady below defaults to No the same
        /// way.
        /// </summary>
        [System.ComponentModel.DefaultValue(MORWizardStatus.NotRunned)]
        MORWizardStatus U_Status
        {
            get;
            set;
        }

        int U_UserSign2 { get; set; }

        [System.ComponentModel.DefaultValue(YesNoType.No)]
        YesNoType U_IntGenReady { get; set; }

        string U_LastErrorMsg { get; set; }
        YesNoType U_LinkSOToAllMORs { get; set; }
        string U_Version { get; set; }

        /// <summary>
        /// Marked AppEnginePropertyReadOnly even though the interface still declares a setter.
        /// </summary>
        [AppEnginePropertyReadOnly]
        string U_CurrentGuid { get; set; }

        IProgressService ProgressService { get; set; }

        /// <summary>
        /// Kept but marked Obsolete; the attribute message directs callers to Sources instead.
        /// </summary>
        [Obsolete("SalesOrdersLine are deprecated. Please user Sources instead.")]
        IManufacturingOrderWizardSalesOrdersLines SalesOrdersLines
        {
            get;
        }

        IManufacturingOrderWizardSources Sources
        {
            get;
        }

        IManufacturingOrderWizardOrders Orders
        {
            get;
        }

        IManufacturingOrderWizardOrdersRelations Relations
        {
            get;
        }

        IManufacturingOrderWizardRcmsLinks RcmsLinks
        {
            get;
        }

        /// <summary>
        /// Excluded via AppEnginePropertyIgnore; pairs the multi-schedule parameters with
        /// manufacturing orders keyed by an int.
        /// </summary>
        [AppEnginePropertyIgnore]
        (MultiScheduleParameters MultiScheduleParameters, Dictionary<int, IManufacturingOrder> MORs) CachedManufacturingOrders
        {
            get;
            set;
        }
        
        bool RescheduleOfMorRequired { get; }

        void GenerateManufacturingOrdersTree( string Token );

        object GetProgressValue();

        void RescheduleManufacturingOrders( string Token );

        void SetAllAsCreate( bool AsCreate );

        void RemoveSources( List<int> sourcesToRemove );
        void RemoveAllSources();

        void CreateManufacturingOrders( string Token );

        /// <summary>
        /// Takes a source line number, a quantity and a flat flag, and returns one
        /// RecalculatedQuantities entry per result in a list.
        /// </summary>
        List<RecalculatedQuantities> GetRecalculatedSubOrdersQuantities( string token, int sourceLineNum, double quantity, bool flat );
    }
}
