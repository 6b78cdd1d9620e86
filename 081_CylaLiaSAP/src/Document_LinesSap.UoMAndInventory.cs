/*
 * Exposes the return-cost, unit-of-measure, inventory-quantity, bin-allocation and vendor values
 * of a wrapped SAP document line, with each property reading or writing the underlying
 * document_lines object directly. The bin-allocation wrapper is built on first read and registered
 * in disposables.
 */
using CylaLia.BaseLayer;
using CylaLia.SAP.BaseCom;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;
using Serial = CylaLia.BaseLayer.DI;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    partial class Document_LinesSap
    {
        public CylaLia.BaseLayer.DI.BoYesNoEnum EnableReturnCost
        {
            get
            {
                // Converts the SAP yes/no enum to the base layer's enum of the same name through
                // ConvertEnum, and the setter converts it back.
                return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(document_lines.EnableReturnCost);
            }
            set
            {
                document_lines.EnableReturnCost = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        public double ReturnCost
        {
            get { return document_lines.ReturnCost; }
            set { document_lines.ReturnCost = value; }
        }

        public int UoMEntry
        {
            get { return document_lines.UoMEntry; }
            set { document_lines.UoMEntry = value; }
        }

        public string UoMCode
        {
            get { return document_lines.UoMCode; }
        }

        public double InventoryQuantity
        {
            get { return document_lines.InventoryQuantity; }
            set { document_lines.InventoryQuantity = value; }
        }

        public double RemainingOpenInventoryQuantity
        {
            get { return document_lines.RemainingOpenInventoryQuantity; }
        }

        public CylaLia.BaseLayer.DI.DocumentLinesBinAllocations BinAllocations
        {
            get
            {

                // Caching the wrapper after the first read means later reads return the same
                // instance and only one descriptor is added to disposables.
                if (binallocations == null)
                {

                    binallocations = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.DocumentLinesBinAllocations>(document_lines.BinAllocations, this);
                    // The descriptor holds a delegate that re-reads document_lines.BinAllocations,
                    // so the SAP object behind the wrapper can be fetched again under the name
                    // BinAllocations.
                    disposables.Add(new DisposeDecriptor
                    {
                        BaseObject = binallocations,
                        GetOriginSAPValueMethod = () => document_lines.BinAllocations,
                        NameProperty = "BinAllocations"
                    });
                }

                return binallocations;
            }
        }

        public string LineVendor
        {
            get { return document_lines.LineVendor; }
            set { document_lines.LineVendor = value; }
        }
    }
}
