/*
 * Localisation rows of an item, each holding an IncomeNature string. The rows are reached by line
 * number through SetCurrentLine and changed with Add and Delete. ItemCode is read-only.
 */
using System;
using PostSharp.Patterns.Diagnostics;
namespace CylaLia.BaseLayer.DI
{
    [Log]
    [SAP]
    public interface ItemLocalizationInfos : IDisposable, CylaLia.BaseLayer.IBaseSap
    {

        #region Class attributes


        int Count {get; }
        string ItemCode { get; }
        string IncomeNature {get; set; }

        #endregion
        #region Class Functions


        void Add();
        void SetCurrentLine(int LineNumber);
        void Delete();
        #endregion
    }//class
}//namespace
