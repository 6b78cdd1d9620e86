/*
 * Forwards foreign and system totals, 1099 fields, a revision flag and two dates straight to the
 * wrapped SAPbobsCOM object in documents, so reads and writes act on it directly.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using System;

namespace CylaLia.SAP
{
    internal partial class DocumentsSap : BaseCOMBridge, Documents
    {
        public double DocTotalFc { get => documents.DocTotalFc; set => documents.DocTotalFc = value; }
        /// <summary>
        /// Get-only here, so callers can read this total but not set it.
        /// </summary>
        public double DocTotalSys { get => documents.DocTotalSys; }

        public int Form1099 { get => documents.Form1099; set => documents.Form1099 = value; }

        public string Box1099 { get => documents.Box1099; set => documents.Box1099 = value; }

        /// <summary>
        /// Values pass through Wrapper.ConvertEnum between the wrapper's BoYesNoEnum and
        /// SAPbobsCOM.BoYesNoEnum, in both directions.
        /// </summary>
        public BoYesNoEnum RevisionPo { get => Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(documents.RevisionPo); set => documents.RevisionPo = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }

        public DateTime RequriedDate { get => documents.RequriedDate; set => documents.RequriedDate = value; }

        public System.DateTime CancelDate { get => documents.CancelDate; set => documents.CancelDate = value; }
    }
}
