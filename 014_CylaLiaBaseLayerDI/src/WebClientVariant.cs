namespace CylaLia.BaseLayer.DI
{
    using System;

    /// <summary>
    /// Describes one saved view variant. It has identifying strings (Guid, ViewType, SubViewType,
    /// ViewId, ObjectName, Name), int Order, UserID and Version, and several filter and
    /// customization strings. Five child collections cover selected columns, grouping, sorting and
    /// charts. All of it can be read from and written to XML as a file or a string.
    /// </summary>
    [SAP()]
    public interface WebClientVariant : System.IDisposable, IBaseSap
    {
        
        string Guid
        {
            get;
            set;
        }
        
        int Order
        {
            get;
            set;
        }
        
        int UserID
        {
            get;
            set;
        }
        
        string ViewType
        {
            get;
            set;
        }
        
        string SubViewType
        {
            get;
            set;
        }
        
        string ViewId
        {
            get;
            set;
        }
        
        string ObjectName
        {
            get;
            set;
        }
        
        /// <summary>
        /// FilterBarLayout, SystemFilter, UserFilter and ConditionFilter are plain strings, so this
        /// interface does not parse them or check them against one another.
        /// </summary>
        string FilterBarLayout
        {
            get;
            set;
        }
        
        string SystemFilter
        {
            get;
            set;
        }
        
        string UserFilter
        {
            get;
            set;
        }
        
        string ConditionFilter
        {
            get;
            set;
        }
        
        /// <summary>
        /// IsPublic is settable, but IsSystem below has only a getter, so callers can read it but
        /// cannot change it through this interface.
        /// </summary>
        CylaLia.BaseLayer.DI.BoYesNoEnum IsPublic
        {
            get;
            set;
        }
        
        CylaLia.BaseLayer.DI.BoYesNoEnum IsSystem
        {
            get;
        }
        
        string Name
        {
            get;
            set;
        }
        
        /// <summary>
        /// Version is an int here, while WebClientDashboardCard keeps its Version as a string.
        /// </summary>
        int Version
        {
            get;
            set;
        }
        
        /// <summary>
        /// The five collection properties have only getters, so their contents are changed through
        /// each collection's own methods, never by assigning a new collection.
        /// </summary>
        CylaLia.BaseLayer.DI.WebClientVariantSelectedColumnCollection WebClientVariantSelectedColumnCollection
        {
            get;
        }
        
        CylaLia.BaseLayer.DI.WebClientVariantGroupByCollection WebClientVariantGroupByCollection
        {
            get;
        }
        
        CylaLia.BaseLayer.DI.WebClientVariantSortByCollection WebClientVariantSortByCollection
        {
            get;
        }
        
        CylaLia.BaseLayer.DI.WebClientVariantEmbeddedChartCollection WebClientVariantEmbeddedChartCollection
        {
            get;
        }
        
        CylaLia.BaseLayer.DI.WebClientVariantMChartCollection WebClientVariantMChartCollection
        {
            get;
        }
        
        /// <summary>
        /// OverviewCustomization and ChartCustomization are free strings, and no structure is
        /// imposed on them here.
        /// </summary>
        string OverviewCustomization
        {
            get;
            set;
        }
        
        string ChartCustomization
        {
            get;
            set;
        }

        void ToXMLFile(string bstrFileName);

        string ToXMLString();

        string GetXMLSchema();

        void FromXMLFile(string bstrFileName);

        void FromXMLString(string bstrXML);
    }
}
