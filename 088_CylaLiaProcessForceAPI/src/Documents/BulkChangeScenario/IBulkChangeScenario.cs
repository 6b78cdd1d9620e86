/*
 * Declares the header of a bulk-change scenario as an AppEngine UDO bean with ten child
 * collections. Scalar U_F members sit beside five Filter collections and five change collections:
 * BOMs, Items, Routings, Operations and Resources. Routings and Resources are the row interfaces
 * declared beside this one. Because the header is IDisposable, a caller should dispose it, for
 * example in a using block, once done with it.
 */
namespace CylaLia.ProcessForce.API.Documents.BulkChangeScenario
{
    #region Usings

    using System;

    using AppEngine.DataAnnotations;

    using Core;

    #endregion

    [AppEngineUDOBean(Ignore = false, ObjectType = "BulkChangeScenario", TableName = "@CT_PF_OBCS")]
    public interface IBulkChangeScenario : IUDOBean, IDisposable
    {

        #region Properties

        /// <summary>
        /// Code is the master key and is settable here, whereas ICalendarTemplate and
        /// IEmployeeCalendar expose theirs read-only.
        /// </summary>
        [AppEngineProperty(IsMasterKey = true)]
        string Code
        {
            get;
            set;
        }

        string Name
        {
            get;
            set;
        }

        int UserSign
        {
            get;
            set;
        }

        DateTime CreateDate
        {
            get;
            set;
        }

        DateTime UpdateDate
        {
            get;
            set;
        }

        int U_LastExecutedBy
        {
            get;
            set;
        }

        DateTime U_LastExecutedDate
        {
            get;
            set;
        }

        BulkChangeScope U_ChangeScope
        {
            get;
            set;
        }

        BulkChangeScenarioStatus U_Status
        {
            get;
            set;
        }

        string U_FItemCodeFrom
        {
            get;
            set;
        }

        string U_FItemCodeTo
        {
            get;
            set;
        }

        string U_FItmsGrpCod
        {
            get;
            set;
        }

        BulkChangeRevisionStatus U_FRevStatus
        {
            get;
            set;
        }

        /// <summary>
        /// BulkChangeYesNoType is a different enum from the Enumerators.YesNoType used below, so C#
        /// needs an explicit cast to move a value between them.
        /// </summary>
        BulkChangeYesNoType U_FRevDefault
        {
            get;
            set;
        }

        BulkChangeYesNoType U_FRevMrpDefault
        {
            get;
            set;
        }
        /// <summary>
        /// DefaultValueAttribute records Yes here and No on the other YesNoType members that carry
        /// it. It is metadata only and does not assign the property.
        /// </summary>
        [System.ComponentModel.DefaultValue(Enumerators.YesNoType.Yes)]
        Enumerators.YesNoType U_FIgnoreProperties
        {
            get;
            set;
        }
        [System.ComponentModel.DefaultValue(Enumerators.YesNoType.No)]
        Enumerators.YesNoType U_FPropExactlyMatch
        {
            get;
            set;
        }
        [System.ComponentModel.DefaultValue(Enumerators.YesNoType.No)]
        Enumerators.YesNoType U_FPropLinkAnd
        {
            get;
            set;
        }
        [System.ComponentModel.DefaultValue(Enumerators.YesNoType.No)]
        Enumerators.YesNoType U_FTPPRtgAnd
        {
            get;
            set;
        }
        [System.ComponentModel.DefaultValue(Enumerators.YesNoType.No)]
        Enumerators.YesNoType U_FTPPOprAnd
        {
            get;
            set;
        }

        BulkChangeRevisionStatus U_FTItmRevStatus
        {
            get;
            set;
        }

        BulkChangeRevisionStatus U_FTCpRevStatus
        {
            get;
            set;
        }

        BulkChangeRevisionStatus U_FTScRevStatus
        {
            get;
            set;
        }
        [System.ComponentModel.DefaultValue(Enumerators.YesNoType.No)]
        Enumerators.YesNoType U_FTItemsAnd
        {
            get;
            set;
        }
        [System.ComponentModel.DefaultValue(Enumerators.YesNoType.No)]
        Enumerators.YesNoType U_FTCoproductsAnd
        {
            get;
            set;
        }
        [System.ComponentModel.DefaultValue(Enumerators.YesNoType.No)]
        Enumerators.YesNoType U_FTItemsProdProcesAnd
        {
            get;
            set;
        }

        /// <summary>
        /// U_Result and U_ResultSign are settable but marked AppEnginePropertyIgnore, unlike the
        /// other U_ members of the header.
        /// </summary>
        [AppEnginePropertyIgnore]
        string U_Result
        {
            get;
            set;
        }

        [AppEnginePropertyIgnore]
        string U_ResultSign
        {
            get;
            set;
        }

        /// <summary>
        /// These user-name strings have no setter, so the int members UserSign and U_LastExecutedBy
        /// are the ones a caller assigns.
        /// </summary>
        string DS_CreatedByUserName
        {
            get;
        }

        string DS_LastExecutedByUserName
        {
            get;
        }

        /// <summary>
        /// All ten collections are get-only: callers work with the returned collection object
        /// rather than replacing it.
        /// </summary>
        IBulkChangeScenarioFilterItems FilterItems { get; }
        IBulkChangeScenarioFilterProperties FilterProperties { get; }
        IBulkChangeScenarioFilterProdProcRoutings FilterRoutings { get; }
        IBulkChangeScenarioFilterProdProcOperations FilterOperations { get; }
        IBulkChangeScenarioFilterProdProcResources FilterResources { get; }
        IBulkChangeBOMs BOMs { get; }
        IBulkChangeItems Items { get; }
        IBulkChangeRoutings Routings { get; }
        IBulkChangeOperations Operations { get; }
        IBulkChangeResources Resources { get; }
        #endregion

    }
}
