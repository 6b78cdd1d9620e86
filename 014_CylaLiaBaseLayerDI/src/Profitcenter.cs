using System;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// Profit centre data object. InWhichDimension is a plain int with no range check here.
    /// UserFields is typed as Fields here, unlike the UserFields type used by document objects.
    /// </summary>
    [SAP]
    public interface ProfitCenter : System.IDisposable, IBaseSap
    {
        #region Properties
        /// <summary>
        /// CenterCode
        /// </summary>
        string CenterCode { get; set; }

        /// <summary>
        /// CenterName
        /// </summary>
        string CenterName { get; set; }

        /// <summary>
        /// GroupCode
        /// </summary>
        string GroupCode { get; set; }

        /// <summary>
        /// Profit center - Distribution Rule
        /// </summary>
        int InWhichDimension { get; set; }

        /// <summary>
        /// UserFields
        /// </summary>
        Fields UserFields { get; }

        /// <summary>
        /// CostCenterType
        /// </summary>
        string CostCenterType { get; set; }

        /// <summary>
        /// Effectivefrom
        /// </summary>
        System.DateTime Effectivefrom { get; set; }

        /// <summary>
        /// EffectiveTo
        /// </summary>
        System.DateTime EffectiveTo { get; set; }

        /// <summary>
        /// Active
        /// </summary>
        BoYesNoEnum Active { get; set; }

        /// <summary>
        /// CenterOwner
        /// </summary>
        int CenterOwner { get; set; }
        #endregion

        #region Methods
        /// <summary>
        /// Method ToXMLFile
        /// </summary>
        void ToXMLFile(string bstrFileName);

        /// <summary>
        /// Method ToXMLString
        /// </summary>
        string ToXMLString();

        /// <summary>
        /// Method GetXMLSchema
        /// </summary>
        string GetXMLSchema();

        /// <summary>
        /// Method FromXMLFile
        /// </summary>
        void FromXMLFile(string bstrFileName);

        /// <summary>
        /// Method FromXMLString
        /// </summary>
        void FromXMLString(string bstrXML);
        #endregion
    }
}
