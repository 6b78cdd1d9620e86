using CylaLia.Core.DI;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.DistributionRules;
using System;

#region AUTOGENERATE
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Tools;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrder
{
    /// <summary>
    /// 	Manufacturing Order
    /// </summary>
    [AppEngineUDOBeanAttribute(Ignore = false, ObjectType = "ManufacturingOrder", TableName = "@CT_PF_OMOR", ObjectCode = "CT_PF_ManufacOrd", ExcludedHttpMethods = "DELETE")]
    public interface IManufacturingOrder : IExtendedUDO
    {
        /// <summary>
        /// 	DocEntry (CT_PF_OMOR)
        /// </summary>
        #region DocEntry
        [AppEngineProperty(IsMasterKey = true)]
        int DocEntry
        {
            // Master key of the order; it has only a getter and is assigned on save.
            get;
        }
        #endregion

        /// <summary>
        /// 	DocNum (CT_PF_OMOR)
        /// </summary>
        #region DocNum
        int DocNum
        {
            // DocNum is the visible number, and DocEntry stays the key used by
            // U_ParentMorDocEntry.
            get;
        }
        #endregion

        /// <summary>
        /// 	Period (CT_PF_OMOR)
        /// </summary>
        #region Period
        int Period
        {
            get;
        }
        #endregion

        /// <summary>
        /// 	Instance (CT_PF_OMOR)
        /// </summary>
        #region Instance
        int Instance
        {
            get;
        }
        #endregion

        /// <summary>
        /// 	Series (CT_PF_OMOR)
        /// </summary>
        #region Series
        int Series
        {
            // Series has a setter, so it can be chosen before the order is added.
            get; set;
        }
        #endregion

        /// <summary>
        /// 	Handwrtten (CT_PF_OMOR)
        /// </summary>
        #region Handwrtten
        string Handwrtten
        {
            get;
        }
        #endregion

        /// <summary>
        /// 	Canceled (CT_PF_OMOR)
        /// </summary>
        #region Canceled
        string Canceled
        {
            get;
        }
        #endregion

        /// <summary>
        /// 	Object (CT_PF_OMOR)
        /// </summary>
        #region Object
        string Object
        {
            get;
        }
        #endregion

        /// <summary>
        /// 	LogInst (CT_PF_OMOR)
        /// </summary>
        #region LogInst
        int LogInst
        {
            get;
        }
        #endregion

        /// <summary>
        /// 	UserSign (CT_PF_OMOR)
        /// </summary>
        #region UserSign
        int UserSign
        {
            get;
        }
        #endregion

        /// <summary>
        /// 	Transfered (CT_PF_OMOR)
        /// </summary>
        #region Transfered
        string Transfered
        {
            get;
        }
        #endregion

        /// <summary>
        /// 	Status (CT_PF_OMOR)
        /// </summary>
        #region Status
        string Status
        {
            get;
        }
        #endregion

        /// <summary>
        /// 	CreateDate (CT_PF_OMOR)
        /// </summary>
        #region CreateDate
        [AppEnginePropertyIgnore]
        DateTime CreateDate
        {
            get;
        }
        #endregion

        /// <summary>
        /// 	CreateTime (CT_PF_OMOR)
        /// </summary>
        #region CreateTime
        [AppEnginePropertyIgnore]
        DateTime CreateTime
        {
            get;
        }
        #endregion

        /// <summary>
        /// 	UpdateDate (CT_PF_OMOR)
        /// </summary>
        #region UpdateDate
        [AppEnginePropertyIgnore]
        DateTime UpdateDate
        {
            get;
        }
        #endregion

        /// <summary>
        /// 	UpdateTime (CT_PF_OMOR)
        /// </summary>
        #region UpdateTime
        [AppEnginePropertyIgnore]
        DateTime UpdateTime
        {
            get;
        }
        #endregion

        /// <summary>
        /// 	DataSource (CT_PF_OMOR)
        /// </summary>
        #region DataSource
        [AppEnginePropertyIgnore]
        string DataSource
        {
            get;
        }
        #endregion

        /// <summary>
        /// 	U_ItemCode
        /// </summary>
        #region U_ItemCode
        [AppEngineProperty(Priority = 1)]
        string U_ItemCode
        {
            // The priorities 1 to 4 set the load order: item, then BOM, then routing code, then
            // routing name, and the child collections come after them.
            get; set;
        }
        #endregion

        /// <summary>
        /// 	U_Description
        /// </summary>
        #region U_Description
        string U_Description
        {
            get; set;
        }
        #endregion

        /// <summary>
        /// 	U_Status
        /// </summary>
        #region U_Status
        CylaLia.ProcessForce.API.Enumerators.ManufacturingOrderStatus U_Status
        {
            // Changing the status may be affected by CalculateManufacturingTimes, which can close
            // the order.
            get; set;
        }
        #endregion

        /// <summary>
        /// 	U_Revision
        /// </summary>
        #region U_Revision
        string U_Revision
        {
            get; set;
        }
        #endregion

        /// <summary>
        /// 	U_RevisionName
        /// </summary>
        #region U_RevisionName
        string U_RevisionName
        {
            get; set;
        }
        #endregion

        /// <summary>
        /// 	U_Quantity
        /// </summary>
        #region U_Quantity
        double U_Quantity
        {
            get; set;
        }
        #endregion

        /// <summary>
        /// 	U_BatchSize
        /// </summary>
        #region U_BatchSize
        double U_BatchSize
        {
            // Has only a getter; it comes from the item and BOM, not from input.
            get;
        }
        #endregion

        /// <summary>
        /// 	U_ActualQty
        /// </summary>
        #region U_ActualQty
        [AppEnginePropertyReadOnly()]
        double U_ActualQty
        {
            // Read-only; the actual produced quantity is filled in by the receipts.
            get;
        }
        #endregion

        /// <summary>
        /// 	U_InventoryUoM
        /// </summary>
        #region U_InventoryUoM
        [AppEnginePropertyReadOnly()]
        string U_InventoryUoM
        {
            // Marked read-only for the app engine even though a setter is exposed.
            get; set;
        }
        #endregion

        /// <summary>
        /// 	U_RequiredDate
        /// </summary>
        #region U_RequiredDate
        DateTime U_RequiredDate
        {
            get; set;
        }
        #endregion

        /// <summary>
        /// 	U_RequiredTime
        /// </summary>
        #region U_RequiredTime
        DateTime U_RequiredTime
        {
            // Each time field pairs with the date field above it.
            get; set;
        }
        #endregion

        /// <summary>
        /// 	U_PlannedStartDate
        /// </summary>
        #region U_PlannedStartDate
        DateTime U_PlannedStartDate
        {
            get; set;
        }
        #endregion

        /// <summary>
        /// 	U_PlannedStartTime
        /// </summary>
        #region U_PlannedStartTime
        DateTime U_PlannedStartTime
        {
            get; set;
        }
        #endregion

        /// <summary>
        /// 	U_PlannedEndDate
        /// </summary>
        #region U_PlannedEndDate
        DateTime U_PlannedEndDate
        {
            get; set;
        }
        #endregion

        /// <summary>
        /// 	U_PlannedEndTime
        /// </summary>
        #region U_PlannedEndTime
        DateTime U_PlannedEndTime
        {
            get; set;
        }
        #endregion

        /// <summary>
        /// 	U_Priority
        /// </summary>
        #region U_Priority
        int U_Priority
        {
            get; set;
        }
        #endregion

        /// <summary>
        /// 	U_SchedulingMtd
        /// </summary>
        #region U_SchedulingMtd
        PF_MORSchedulingMthd U_SchedulingMtd
        {
            get; set;
        }
        #endregion

        /// <summary>
        /// 	U_Warehouse
        /// </summary>
        #region U_Warehouse
        string U_Warehouse
        {
            get; set;
        }
        #endregion

        /// <summary>
        /// 	U_Factor
        /// </summary>
        #region U_Factor
        double U_Factor
        {
            get; set;
        }
        #endregion

        /// <summary>
        /// 	U_BOMCode
        /// </summary>
        #region U_BOMCode
        [AppEngineProperty(Priority = 2)]
        string U_BOMCode
        {
            // Priority 2, so the BOM is applied after the item code is set.
            get; set;
        }
        #endregion

        /// <summary>
        /// 	U_RtgCode
        /// </summary>
        #region U_RtgCode
        [AppEngineProperty(Priority = 3)]
        string U_RtgCode
        {
            // Priority 3, after the BOM; changing it swaps out the routing.
            get; set;
        }
        #endregion

        /// <summary>
        /// 	U_RtgName
        /// </summary>
        #region U_RtgName
        [AppEngineProperty(Priority = 4)]
        string U_RtgName
        {
            get;
            set;
        }
        #endregion

        /// <summary>
        /// 	U_OcrCode
        /// </summary>
        #region U_OcrCode
        string U_OcrCode
        {
            get; set;
        }
        #endregion

        /// <summary>
        /// 	U_OcrCode2
        /// </summary>
        #region U_OcrCode2
        string U_OcrCode2
        {
            get; set;
        }
        #endregion

        /// <summary>
        /// 	U_Remarks
        /// </summary>
        #region U_Remarks
        string U_Remarks
        {
            get; set;
        }
        #endregion

        /// <summary>
        /// 	U_OcrCode3
        /// </summary>
        #region U_OcrCode3
        string U_OcrCode3
        {
            get; set;
        }
        #endregion

        /// <summary>
        /// 	U_OcrCode4
        /// </summary>
        #region U_OcrCode4
        string U_OcrCode4
        {
            get; set;
        }
        #endregion

        /// <summary>
        /// 	U_OcrCode5
        /// </summary>
        #region U_OcrCode5
        string U_OcrCode5
        {
            get; set;
        }
        #endregion

        /// <summary>
        /// 	U_Project
        /// </summary>
        #region U_Project
        string U_Project
        {
            get; set;
        }
        #endregion

        /// <summary>
        /// 	U_FixedCost
        /// </summary>
        #region U_FixedCost
        [AppEnginePropertyReadOnly()]
        double U_FixedCost
        {
            // The fixed, variable and actual costs are read-only for the app engine;
            // RefreshPlannedCosts recalculates them.
            get; set;
        }
        #endregion

        /// <summary>
        /// 	U_VariableCost
        /// </summary>
        #region U_VariableCost
        [AppEnginePropertyReadOnly()]
        double U_VariableCost
        {
            get; set;
        }
        #endregion
       
        /// <summary>
        /// 	U_ActCost
        /// </summary>
        #region U_ActCost
        [AppEnginePropertyReadOnly()]
        double U_ActCost
        {
            get; set;
        }
        #endregion

        /// <summary>
        /// 	U_ItemCost
        /// </summary>
        #region U_ItemCost
        double U_ItemCost
        {
            get; set;
        }
        #endregion

        /// <summary>
        /// 	U_ItemResources
        /// </summary>
        #region U_ItemResources
        double U_ItemResources
        {
            get; set;
        }
        #endregion

        /// <summary>
        /// 	U_CostTotal
        /// </summary>
        #region U_CostTotal
        double U_CostTotal
        {
            get; set;
        }
        #endregion

        /// <summary>
        /// 	U_Price
        /// </summary>
        #region U_Price
        double U_Price
        {
            get; set;
        }
        #endregion

        /// <summary>
        /// 	U_ProdType
        /// </summary>
        #region U_ProdType
        CylaLia.ProcessForce.API.Enumerators.ProductionType U_ProdType
        {
            get; set;
        }
        #endregion

        /// <summary>
        /// 	U_ParentMorDocEntry
        /// </summary>
        #region U_ParentMorDocEntry
        int U_ParentMorDocEntry
        {
            // Points to the order this one was created from for a semi-product; 0 means the order
            // has no parent.
            get; set;
        }
        #endregion

        /// <summary>
        /// 	U_ParentMorDocNum
        /// </summary>
        #region U_ParentMorDocNum
        int U_ParentMorDocNum
        {
            get; set;
        }
        #endregion

        /// <summary>
        /// 	U_AbsManTime
        /// </summary>
        #region U_AbsManTime
        [AppEnginePropertyReadOnly()]
        TimeSpan U_AbsManTime
        {
            // Read-only; CalculateManufacturingTimes fills it.
            get; set;
        }
        #endregion

        /// <summary>
        /// 	CloseDate
        /// </summary>
        #region U_CloseDate
        DateTime U_CloseDate
        {
            get; set;
        }
        #endregion

        /// <summary>
        /// 	Subcontractor
        /// </summary>
        #region U_SubcontractorCode
        string U_SubcontractorCode
        {
            get;
            set;
        }
        #endregion

        /// <summary>
        /// 	Items
        /// </summary>
        #region Items
        [AppEngineProperty(Priority = 5)]
        IManufacturingOrderItems Items
        {
            // The child collections load in Priority order from 5 to 18, and 9 is not used.
            get;
        }
        #endregion

        /// <summary>
        /// 	Co-Products
        /// </summary>
        #region Coproducts
        [AppEngineProperty(Priority = 6)]
        IManufacturingOrderCoproducts Coproducts
        {
            get;
        }
        #endregion

        /// <summary>
        /// 	Scraps
        /// </summary>
        #region Scraps
        [AppEngineProperty(Priority = 7)]
        IManufacturingOrderScraps Scraps
        {
            get;
        }
        #endregion

        /// <summary>
        /// 	Phantoms
        /// </summary>
        #region Phantoms
        [AppEngineProperty(Priority = 8)]
        IManufacturingOrderPhantoms Phantoms
        {
            get;
        }
        #endregion

        /// <summary>
        /// 	Sales Orders
        /// </summary>
        #region SalesOrders
        [AppEngineProperty(Priority = 10)]
        IManufacturingOrderSalesOrders SalesOrders
        {
            get;
        }
        #endregion

        /// <summary>
        /// 	RoutingOperationInputOutput
        /// </summary>
        #region RoutingOperationInputOutput
        [AppEngineProperty(Priority = 11)]
        IManufacturingOrderRoutingOperationInputOutput RoutingOperationInputOutput
        {
            get;
        }
        #endregion

        /// <summary>
        /// 	RoutingOperationInputOutputProperties
        /// </summary>
        #region RoutingOperationInputOutputProperties
        [AppEngineProperty(Priority = 12)]
        IManufacturingOrderRoutingOperationInputOutputProperties RoutingOperationInputOutputProperties
        {
            get;
        }
        #endregion

        /// <summary>
        /// 	RoutingOperationProperties
        /// </summary>
        #region RoutingOperationProperties
        [AppEngineProperty(Priority = 13)]
        IManufacturingOrderRoutingOperationProperties RoutingOperationProperties
        {
            get;
        }
        #endregion

        /// <summary>
        /// 	RoutingOperationRelations
        /// </summary>
        #region RoutingOperationRelations
        [AppEngineProperty(Priority = 14)]
        IManufacturingOrderRoutingOperationRelations RoutingOperationRelations
        {
            get;
        }
        #endregion

        /// <summary>
        /// 	RoutingOperationResourceProperties
        /// </summary>
        #region RoutingOperationResourceProperties
        [AppEngineProperty(Priority = 15)]
        IManufacturingOrderRoutingOperationResourceProperties RoutingOperationResourceProperties
        {
            get;
        }
        #endregion

        /// <summary>
        /// 	RoutingOperationResources
        /// </summary>
        #region RoutingOperationResources
        [AppEngineProperty(Priority = 16)]
        IManufacturingOrderRoutingOperationResources RoutingOperationResources
        {
            get;
        }
        #endregion

        /// <summary>
        /// 	RoutingOperations
        /// </summary>
        #region RoutingOperations
        [AppEngineProperty(Priority = 17)]
        IManufacturingOrderRoutingOperations RoutingOperations
        {
            get;
        }
        #endregion

        /// <summary>
        /// 	Attachments
        /// </summary>
        #region Attachments
        [AppEngineProperty(Priority = 18)]
        IManufacturingOrderAttachments Attachments
        {
            get;
        }
        #endregion

        /// <summary>
        ///     Dimensions
        /// </summary>
        #region DimensionsParams
        Dictionary<string, IDimensions> DimensionsParams
        {
            // Keyed by dimension name.
            get;
        }
        #endregion

        /// <summary>
        /// 	RevisionName
        /// </summary>
        #region RevisionName
        string RevisionName { get; }
        #endregion

        /// <summary>
        ///     If this flag is enabled actualTimes in header should be recalculated [default=true]
        /// </summary>
        bool RecalculateManufacturingTimes { get; set; }

        /// <summary>
        ///     Calculates actualTimes in header. actualTimes is used to calculate manufacturing capacity.
        /// </summary>
        /// <param name="changeStatus">If true after calculation [default=true], MO status is changed to closed if manHours==0 and capacity>0 and the status is MOC.</param>
        void CalculateManufacturingTimes(bool changeStatus = true);

        #region  MRP Related

        /// <summary>
        /// SubBOMS from mor -> produces new MORS. An array of mor numbers is returned
        /// </summary>
        /// <returns></returns>
        List<int> CreateManufacturingOrdersForSemiProducts();

        /// <summary>
        /// Journal transaction id for the order's postings; 0 when none has been made.
        /// </summary>
        int U_JrnlTransId { get; set; }

        /// <summary>
        /// 	Returns the list of mors based on the the tree
        /// </summary>
        /// <returns></returns>
        List<int> GetListOfMorsWithAllRelationsToCurrentMor();

        /// <summary>
        /// 	Returns the mor tree of semi products
        /// </summary>
        /// <returns></returns>
        NTree<IManufacturingOrder> GetMorSemiProductsTree();

        #endregion

        #region Frontend specific attributes

        /// <summary>
        /// The frontend members below have no AppEngine attributes, and several of them have only
        /// getters.
        /// </summary>
        double U_TotalQty { get; }

        double U_ActualYield { get; }

        double U_Yield { get; set; }

        double U_ItemYield { get; set; }

        double U_CoproductYield { get; set; }

        double U_ScrapYield { get; set; }

        /// <summary>
        /// The formula strings are evaluated against the matching yields; the *Formula and *Yield
        /// members belong together.
        /// </summary>
        string U_YieldFormula { get; set; }

        string U_ItemFormula { get; set; }

        string U_ScrapFormula { get; set; }

        string U_CoproductFormula { get; set; }

        string U_Instructions { get; set; }

        string U_TechInstructions { get; set; }

        string U_DistNumber { get; set; }

        string U_Classification { get; set; }

        DateTime U_RecommendationStartDate { get; set; }

        DateTime U_RecommendationStartTime { get; set; }

        DateTime U_RecommendationEndDate { get; set; }
        
        DateTime U_RecommendationEndTime { get; set; }

        /// <summary>
        /// A frozen order is meant to be kept out of rescheduling.
        /// </summary>
        CylaLia.ProcessForce.API.Enumerators.YesNoType U_Freeze { get; set; }
        /// <summary>
        /// Has only a getter.
        /// </summary>
        double U_ReworkQty { get; }
        CylaLia.ProcessForce.API.Enumerators.YesNoType U_IsRescheduled { get; set; }
        #endregion


        /// <summary>
        ///     Creates document selected by type and return list of created transactions ids. If error occures it'll return list with error description. Operation is performed on Header Level - so all activities in routings are required yet. Clone operation what makes documents unchanged. Disable all changes on header and actions. (status in draft).
        /// </summary>
        /// <param name="documentType">Type of document to create.</param>
        /// <returns>List of created transactions id.</returns>
        List<int> CreateProcurmentDocumentForService(Enumerators.ProcurmentDocumentType documentType, out List<string> errorList);

        /// <summary>
        /// 	Creates ManufacturingOrders For SemiProducts
        /// </summary>
        /// <param name="rowLineNums"></param>
        List<int> CreateManufacturingOrdersForSemiProducts(int[] rowLineNums);

        /// <summary>
        /// 	Clones
        /// </summary>
        void Clone();

        /// <summary>
        /// 	Refreshes planned costs (with pricelist of current document) using BOM, actual cost and specific process cost for this mor
        /// </summary>
        void RefreshPlannedCosts();

        /// <summary>
        /// 	Refreshes the planned costs (with pricelist of current document) using BOM, actual cost and specific process cost for this mor.
        /// 	It also returns list of missing items - which don't have perticular cost field set.
        /// </summary>
        /// <param name="missingItems">List of items which don't have cost set - represented by list of tuples (itemCode, description).</param>
        void RefreshPlannedCosts(out List<Tuple<string, string>> missingItems);

        /// <summary>
        ///     Returns fullQuantity for specified InputOutput(BaseType,BaseLineNum relation) from itemsline or coProductLine. 
        /// </summary>
        /// <returns></returns>
        double GetFullQuantityOfMOComponent(string itemType, int baseLine);

        #region AUTOGENERATE
        #endregion
    }
}
#endregion
