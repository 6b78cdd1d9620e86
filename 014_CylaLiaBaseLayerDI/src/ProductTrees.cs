using System;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// Bill-of-materials header. The components are in Items and the stages in Stages, and both are
    /// cursors over lines. GetByKey takes the tree code as a string. The write methods return an
    /// int result code, and UpdateFromXML takes a file name, not XML text.
    /// </summary>
    [SAP]
    public interface ProductTrees : System.IDisposable, IBaseSap
    {
        #region Properties
        /// <summary>
        /// Items
        /// </summary>
        ProductTrees_Lines Items { get; }

        /// <summary>
        /// TreeCode
        /// </summary>
        string TreeCode { get; set; }

        /// <summary>
        /// TreeType
        /// </summary>
        BoItemTreeTypes TreeType { get; set; }

        /// <summary>
        /// Quantity
        /// </summary>
        double Quantity { get; set; }

        /// <summary>
        /// Browser
        /// </summary>
        DataBrowser Browser { get; }

        /// <summary>
        /// UserFields
        /// </summary>
        UserFields UserFields { get; }

        /// <summary>
        /// DistributionRule
        /// </summary>
        string DistributionRule { get; set; }

        /// <summary>
        /// Project
        /// </summary>
        string Project { get; set; }

        /// <summary>
        /// DistributionRule2
        /// </summary>
        string DistributionRule2 { get; set; }

        /// <summary>
        /// DistributionRule3
        /// </summary>
        string DistributionRule3 { get; set; }

        /// <summary>
        /// DistributionRule4
        /// </summary>
        string DistributionRule4 { get; set; }

        /// <summary>
        /// DistributionRule5
        /// </summary>
        string DistributionRule5 { get; set; }

        /// <summary>
        /// PriceList
        /// </summary>
        int PriceList { get; set; }

        /// <summary>
        /// Warehouse
        /// </summary>
        string Warehouse { get; set; }

        /// <summary>
        /// HideBOMComponentsInPrintout
        /// </summary>
        BoYesNoEnum HideBOMComponentsInPrintout { get; set; }

        /// <summary>
        /// PlanAvgProdSize
        /// </summary>
        double PlanAvgProdSize { get; set; }

        /// <summary>
        /// ProductDescription
        /// </summary>
        string ProductDescription { get; set; }

        /// <summary>
        /// Stages
        /// </summary>
        ProductTrees_Stages Stages { get; }

        #endregion

        #region Methods
        /// <summary>
        /// Method Add
        /// </summary>
        int Add();

        /// <summary>
        /// Method Update
        /// </summary>
        int Update();

        /// <summary>
        /// Method GetByKey
        /// </summary>
        bool GetByKey(string Key);

        /// <summary>
        /// Method SaveXML
        /// </summary>
        void SaveXML(ref string FileName);

        /// <summary>
        /// Method Remove
        /// </summary>
        int Remove();

        /// <summary>
        /// Method Cancel
        /// </summary>
        int Cancel();

        /// <summary>
        /// Method Close
        /// </summary>
        int Close();

        /// <summary>
        /// Method GetAsXML
        /// </summary>
        string GetAsXML();

        /// <summary>
        /// Method SaveToFile
        /// </summary>
        void SaveToFile(string FileName);

        /// <summary>
        /// Method UpdateFromXML
        /// </summary>
        int UpdateFromXML(string FileName);
        #endregion
    }
}
