/*
 * Per-warehouse settings for an item group: a warehouse code, a default bin and whether that bin
 * is enforced. The rows are selected with SetCurrentLine and extended with Add. ItemGroupCode is
 * read-only, and this interface declares no Delete.
 */
using System;
using PostSharp.Patterns.Diagnostics;
namespace CylaLia.BaseLayer.DI
{
    [Log]
    [SAP]
    public interface ItemGroups_WarehouseInfo : IDisposable, CylaLia.BaseLayer.IBaseSap
    {

        #region Class attributes


        int Count {get; }
        int ItemGroupCode {get; }
        string WarehouseCode {get; set; }
        int DefaultBin {get; set; }
        CylaLia.BaseLayer.DI.BoYesNoEnum DefaultBinEnforced {get; set; }

        #endregion
        #region Class Functions


        void Add();
        void SetCurrentLine(int LineNum);
        #endregion
    }//class
}//namespace
