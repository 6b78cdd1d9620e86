/*
 * Exposes folio range, interim type and related-document settings of a wrapped SAP document object
 * by reading and writing the matching COM properties directly. Interim type is converted between
 * the base-layer and SAP enum types in both directions. Withholding tax data is wrapped lazily on
 * first read and cached.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using Microsoft.VisualBasic;
using Newtonsoft.Json;
using NLog;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;
using System.Collections.Concurrent;
using System.Dynamic;
using System.Runtime.CompilerServices;

namespace CylaLia.SAP
{
    partial class DocumentsSap : CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.Documents
    {
        public int FolioNumberFrom
        {
            get { return documents.FolioNumberFrom; }
            set { documents.FolioNumberFrom = value; }
        }
        public int FolioNumberTo
        {
            get { return documents.FolioNumberTo; }
            set { documents.FolioNumberTo = value; }
        }
        public CylaLia.BaseLayer.DI.BoInterimDocTypes InterimType
        {
            // The getter converts the SAP enum to the base-layer enum, and the setter converts
            // back before assigning.
            get { return CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoInterimDocTypes>(documents.InterimType); }
            set { documents.InterimType = CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoInterimDocTypes>(value); }
        }
        public int RelatedType
        {
            get { return documents.RelatedType; }
            set { documents.RelatedType = value; }
        }
        public int RelatedEntry
        {
            get { return documents.RelatedEntry; }
            set { documents.RelatedEntry = value; }
        }
        public CylaLia.BaseLayer.DI.WithholdingTaxDataWTX WithholdingTaxDataWTX
        {
            get
            {
                // Only the first read builds the wrapper, so later reads return the same cached
                // instance.
                if (withholdingtaxdatawtx == null)
                {
                    withholdingtaxdatawtx = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.WithholdingTaxDataWTX>(documents.WithholdingTaxDataWTX, this);

                    // Registration happens only with creation, so this property gets one
                    // descriptor entry. The lambda reads documents.WithholdingTaxDataWTX again
                    // each time it runs.
                    disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor { BaseObject = withholdingtaxdatawtx, GetOriginSAPValueMethod = () => { return this.documents.WithholdingTaxDataWTX; }, NameProperty = nameof(this.WithholdingTaxDataWTX) });
                }
                return withholdingtaxdatawtx;
            }
        }
    }
}
