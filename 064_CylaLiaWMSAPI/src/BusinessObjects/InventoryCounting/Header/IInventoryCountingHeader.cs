using System;

namespace CylaLia.WMS.API.BusinessObjects.InventoryCounting.Header
{
    using CylaLia.AppEngine.DataAnnotations;
    using CylaLia.Core2.Beans;
    using CylaLia.Core2.DI.Attributes;

    /// <summary>
    /// @CT_WMS_OINC
    /// </summary>
    [AppEngineUDOBean(Ignore = false, ObjectType = "CT_WMS_OINC", TableName = "@CT_WMS_OINC")]
    public interface IInventoryCountingHeader : IUDOBean
    {
        #region UDO properties

        /// <summary>
        /// U_Code
        /// </summary>
        [AppEngineProperty(IsMasterKey = true)]
        [AppEnginePropertyReadOnly]
        string Code { get; set; }

        /// <summary>
        // U_Name
        /// </summary>
        string Name { get; set; }

        /// <summary>
        // U_Status
        /// </summary>
        StatusType U_Status { get; set; }

        /// <summary>
        // U_CountDate
        /// </summary>
        DateTime U_CountDate { get; set; }

        /// <summary>
        // U_CountTime
        /// </summary>
        [TimeType]
        DateTime U_CountTime { get; set; }

        /// <summary>
        // U_MultiCounters
        /// </summary>
        string U_MultiCounters { get; set; }

        /// <summary>
        // U_DefaultEmployee
        /// </summary>
        int U_DefaultEmployee { get; set; }

        /// <summary>
        // U_DefEmployeeName
        /// </summary>
        string U_DefEmployeeName { get; set; }

        /// <summary>
        // U_RestrictedAccess
        /// </summary>
        string U_RestrictedAccess { get; set; }

        /// <summary>
        // U_Remarks
        /// </summary>
        string U_Remarks { get; set; }

        /// <summary>
        // ItemDefinitions
        /// </summary>
        IInventoryCountingItemDefinition ItemDefinitions { get; set; }

        /// <summary>
        // MultiCountersUsers
        /// </summary>
        IInventoryCountingMultipleCounters MultipleCountersUsers { get; set; }

        #endregion
    }

    /// <summary>
    /// Extra user field values of a stock counting header, linked by ICWMSCode.
    /// </summary>
    public interface IInventoryCountingHeaderUDFUDO : IAutoIncrementBean
    {
        #region UDO properties
        int Code {get;set;}
        string Name {get;set;}
        string ICWMSCode { get; set; }
        string UDFName {get;set;}
        string UDFValue { get; set; }
        #endregion
    }

    /// <summary>
    /// Numbers 1 to 5 map in order to the stored strings "new", "started", "draft", "finished" and
    /// "closed"; changing one side breaks the mapping. A new counting, whose status is not set, is "new".
    /// </summary>
    [EnumType( new[] { 1, 2, 3, 4, 5 }, new[] { "new", "started", "draft", "finished", "closed" }, (int)New)]
    public enum StatusType
    {
        /// U_Status
        New = 1,
        /// U_Status
        Started = 2,
        /// U_Status
        Draft = 3,
        /// U_Status
        Finished = 4,
        /// U_Status
        Closed = 5
    }
}
