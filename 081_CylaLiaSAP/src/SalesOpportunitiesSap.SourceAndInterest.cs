/*
 * Exposes a sales opportunity's contact person, source and interest values as integer properties
 * that pass every get and set straight to the wrapped salesopportunities object, keeping no state
 * of their own.
 */
using System.Xml.Serialization;
using CylaLia.BaseLayer;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using CylaLia.BaseLayer.DI;
using PostSharp.Patterns.Diagnostics;
namespace CylaLia.SAP
{
    partial class SalesOpportunitiesSap : BaseCOMBridge, SalesOpportunities
    {
        #region properties

        /// <summary>
        /// No range check happens here, so any integer, zero or negative included, is handed on
        /// unchanged.
        /// </summary>
        public int ContactPerson { get => salesopportunities.ContactPerson; set => salesopportunities.ContactPerson = value; }
        public int Source { get => salesopportunities.Source; set => salesopportunities.Source = value; }
        public int InterestField1 { get => salesopportunities.InterestField1; set => salesopportunities.InterestField1 = value; }
        public int InterestField2 { get => salesopportunities.InterestField2; set => salesopportunities.InterestField2 = value; }
        public int InterestField3 { get => salesopportunities.InterestField3; set => salesopportunities.InterestField3 = value; }
        public int InterestLevel { get => salesopportunities.InterestLevel; set => salesopportunities.InterestLevel = value; }
        #endregion

    }
}
