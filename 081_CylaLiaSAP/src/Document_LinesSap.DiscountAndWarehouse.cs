/*
 * Reads and writes a document line's discount, vendor number, serial number, warehouse, sales
 * person and commission directly on the wrapped document_lines object, with no checks or
 * conversion. The tree type is read-only and is mapped to the base layer's enum.
 */
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    partial class Document_LinesSap : BaseCOMBridge, CylaLia.BaseLayer.DI.Document_Lines
    {
        /// <summary>
        /// The value passes through unchanged, so any range limits come from the wrapped object.
        /// </summary>
        public double DiscountPercent
        {
            get { return document_lines.DiscountPercent; }
            set {
                document_lines.DiscountPercent = value;
            }
        }

        public string VendorNum
        {
            get { return document_lines.VendorNum; }
            set {
                document_lines.VendorNum = value;
            }
        }

        public string SerialNum
        {
            get { return document_lines.SerialNum; }
            set {
                document_lines.SerialNum = value;
            }
        }

        public string WarehouseCode
        {
            get { return document_lines.WarehouseCode; }
            set {
                document_lines.WarehouseCode = value;
            }
        }

        public int SalesPersonCode
        {
            get { return document_lines.SalesPersonCode; }
            set {
                document_lines.SalesPersonCode = value;
            }
        }

        public double CommisionPercent
        {
            get { return document_lines.CommisionPercent; }
            set {
                document_lines.CommisionPercent = value;
            }
        }


        public CylaLia.BaseLayer.DI.BoItemTreeTypes TreeType
        {
            // Wrapper.Wrapper.ConvertEnum converts the wrapped enum on every read. There is no
            // setter, so callers cannot change the tree type through this interface.
            get { return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoItemTreeTypes>(document_lines.TreeType); ;}
        }
    }
}
