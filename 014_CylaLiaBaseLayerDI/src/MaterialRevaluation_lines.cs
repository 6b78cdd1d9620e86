/*
 * Declares the lines of a MaterialRevaluation as one object rather than a collection: Count,
 * SetCurrentLine and Add sit on the same interface as ItemCode, Quantity, Price and the other line
 * fields, and there is no indexer or GetEnumerator. Settable fields include the warehouse, both
 * revaluation accounts, the project and five distribution rules. LineNum, ItemDescription,
 * ActualPrice, OnHand and RevalAmountToStock are read-only.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// Soap wrapper for CylaLia.Core2.DI.ICoreMaterialRevaluation_lines
    /// </summary>
    [SAP("CylaLia.Core2.DI.ICoreMaterialRevaluation_lines", Version = "2.0")]
    public interface MaterialRevaluation_lines : System.IDisposable, IBaseSap
    {
        int LineNum
        {
            get;
        }

        string ItemCode
        {
            get; set;
        }

        string ItemDescription
        {
            get;
        }

        double Quantity
        {
            get; set;
        }

        double Price
        {
            get; set;
        }

        string WarehouseCode
        {
            get; set;
        }

        int Count
        {
            get;
        }

        UserFields UserFields
        {
            get;
        }

        double ActualPrice
        {
            get;
        }

        double OnHand
        {
            get;
        }

        double DebitCredit
        {
            get; set;
        }

        int DocEntry
        {
            get;
        }

        string RevaluationDecrementAccount
        {
            get; set;
        }

        string RevaluationIncrementAccount
        {
            get; set;
        }

        double RevalAmountToStock
        {
            get;
        }

        /// <summary>
        /// FIFOLayers and SNBLines are get-only nested objects reached from a line.
        /// </summary>
        FIFOLayers FIFOLayers
        {
            get;
        }

        string Project
        {
            get; set;
        }

        string DistributionRule
        {
            get; set;
        }

        string DistributionRule2
        {
            get; set;
        }

        string DistributionRule3
        {
            get; set;
        }

        string DistributionRule4
        {
            get; set;
        }

        string DistributionRule5
        {
            get; set;
        }

        SNBLines SNBLines
        {
            get;
        }

        void Add();
        /// <summary>
        /// Takes an int, the same type as LineNum; both Add and SetCurrentLine return void, so
        /// neither reports an outcome through a return value.
        /// </summary>
        void SetCurrentLine(int LineNum);
    }

}
