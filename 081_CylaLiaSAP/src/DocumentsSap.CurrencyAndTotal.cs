/*
 * Exposes document header fields (address, NumAtCard, currency, rate, total and Reference1) as
 * properties that read and write straight through to the wrapped documents object, keeping no
 * state of their own.
 */
#region

using System.Diagnostics.CodeAnalysis;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;

#endregion

namespace CylaLia.SAP
{
    internal partial class DocumentsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.Documents
    {
        #region Documents Members

        public string Address
        {
            get => documents.Address;
            set => documents.Address = value;
        }

        public string NumAtCard
        {
            get => documents.NumAtCard;
            set => documents.NumAtCard = value;
        }

        public string DocCurrency
        {
            get => documents.DocCurrency;
            set => documents.DocCurrency = value;
        }

        /// <summary>
        /// The rate is passed through unchanged, and nothing here converts between DocCurrency and
        /// DocTotal.
        /// </summary>
        public double DocRate
        {
            get => documents.DocRate;
            set => documents.DocRate = value;
        }

        /// <summary>
        /// The setter forwards the value as given, without rounding or checks.
        /// </summary>
        public double DocTotal
        {
            get => documents.DocTotal;
            set => documents.DocTotal = value;
        }

        public string Reference1
        {
            get => documents.Reference1;
            set => documents.Reference1 = value;
        }

        #endregion
    }
}
