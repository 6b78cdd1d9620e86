/*
 * Exposes length, weight and unit values of a document line by forwarding each get and set
 * directly to the wrapped document_lines object. Nothing is converted, cached or validated on the
 * way, so callers see exactly what that object holds.
 */
using CylaLia.SAP.Wrapper;
using CylaLia.BaseLayer.DI;

namespace CylaLia.SAP
{
    internal partial class Document_LinesSap : BaseCom.BaseCOMBridge, Document_Lines
    {

        /// <summary>
        /// The unit is a plain int passed through as given, so any value reaches document_lines
        /// unchecked.
        /// </summary>
        public int Lengh1Unit
        {
            get
            {
                return document_lines.Lengh1Unit;

            }
            set
            {
                document_lines.Lengh1Unit = value;
            }
        }

        public double Lengh2
        {
            get
            {
                return document_lines.Lengh2;

            }
            set
            {
                document_lines.Lengh2 = value;
            }
        }

        public int Lengh2Unit
        {
            get
            {
                return document_lines.Lengh2Unit;

            }
            set
            {
                document_lines.Lengh2Unit = value;
            }
        }

        /// <summary>
        /// Weight1 and Weight1Unit are set independently, so changing one never adjusts the other.
        /// </summary>
        public double Weight1
        {
            get
            {
                return document_lines.Weight1;

            }
            set
            {
                document_lines.Weight1 = value;
            }
        }

        public int Weight1Unit
        {
            get
            {
                return document_lines.Weight1Unit;

            }
            set
            {
                document_lines.Weight1Unit = value;
            }
        }

        public double Weight2
        {
            get
            {
                return document_lines.Weight2;

            }
            set
            {
                document_lines.Weight2 = value;
            }
        }
    }
}
