/*
 * Exposes a document line's VatGroup, two heights with their unit fields, and Lengh1 as
 * pass-through properties. Each getter reads and each setter writes the same-named member of the
 * document_lines object, so nothing is stored or cached here.
 */
namespace CylaLia.SAP
{
    using BaseCom;
    using BaseLayer.DI;
    using CylaLia.SAP.Wrapper;
    using PostSharp.Patterns.Diagnostics;

    internal partial class Document_LinesSap : BaseCOMBridge, BaseLayer.DI.Document_Lines
    {
        #region Properties

        /// <summary>
        /// No check or conversion is done here; whatever value is given goes straight to
        /// document_lines.
        /// </summary>
        public string VatGroup
        {
            get { return document_lines.VatGroup; }
            set { document_lines.VatGroup = value; }
        }

        public double Height1
        {
            get { return document_lines.Height1; }
            set { document_lines.Height1 = value; }
        }

        public int Hight1Unit
        {
            get { return document_lines.Hight1Unit; }
            set { document_lines.Hight1Unit = value; }
        }

        public double Height2
        {
            get { return document_lines.Height2; }
            set { document_lines.Height2 = value; }
        }

        public int Height2Unit
        {
            get { return document_lines.Height2Unit; }
            set { document_lines.Height2Unit = value; }
        }

        public double Lengh1
        {
            get { return document_lines.Lengh1; }
            set { document_lines.Lengh1 = value; }
        }

        #endregion Properties
    }
}
