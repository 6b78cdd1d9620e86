/*
 * Selects which counted quantity an inventory posting takes, for the document named by BaseEntry.
 * The interface is passed to InventoryPostingsService.SetCopyOption, and the enum defines the
 * choices it can hold.
 */
using System;
using PostSharp.Patterns.Diagnostics;
namespace CylaLia.BaseLayer.DI
{
    public enum InventoryPostingCopyOptionEnum
    {

        /// <summary>
        /// Values 1 to 5 match the counter number in each member's name. Zero means no counter
        /// difference, and 6 selects the team count.
        /// </summary>
        ipcoNoCountersDiff = 0, 
        ipcoIndividual1CountedQuantity = 1, 
        ipcoIndividual2CountedQuantity = 2, 
        ipcoIndividual3CountedQuantity = 3, 
        ipcoIndividual4CountedQuantity = 4, 
        ipcoIndividual5CountedQuantity = 5, 
        ipcoTeamCountedQuantity = 6
    }//enum
    [Log]
    [SAP]
    public interface InventoryPostingCopyOption : IDisposable, CylaLia.BaseLayer.IBaseSap
    {

        #region Class attributes


        int BaseEntry {get; set; }
        CylaLia.BaseLayer.DI.InventoryPostingCopyOptionEnum CopyOption {get; set; }

        #endregion
        #region Class Functions


        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();

        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
        #endregion
    }//class
}//namespace
