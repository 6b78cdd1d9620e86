/*
 * Passes these line properties straight through to the wrapped document_lines object, so each read
 * or write reaches it with no conversion, caching or check; document_lines must be non-null before
 * any of them is used.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.BaseLayer;
using SAPbobsCOM;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP
{
    partial class Document_LinesSap : BaseCOMBridge, CylaLia.BaseLayer.DI.Document_Lines
    {
        public int Weight2Unit { get => document_lines.Weight2Unit; set => document_lines.Weight2Unit = value; }
        /// <summary>
        /// The four factor values are passed through as given, with no range or zero check here.
        /// </summary>
        public double Factor1 { get => document_lines.Factor1; set => document_lines.Factor1 = value; }
        public double Factor2 { get => document_lines.Factor2; set => document_lines.Factor2 = value; }
        public double Factor3 { get => document_lines.Factor3; set => document_lines.Factor3 = value; }
        public double Factor4 { get => document_lines.Factor4; set => document_lines.Factor4 = value; }
        public int BaseType { get => document_lines.BaseType; set => document_lines.BaseType = value; }
    }
}
