/*
 * Exposes the reopen flags and electronic-document settings of the wrapped SAPbobsCOM documents
 * object through the CylaLia.BaseLayer.DI.Documents interface. Every read and write goes straight
 * to the `documents` object, so no value is cached here. Enum properties are translated both ways
 * with Wrapper.ConvertEnum, while the series number and document number pass through unchanged.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    internal partial class DocumentsSap : CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.Documents
    {
        #region Methods

        #endregion
        #region Properties
        public CylaLia.BaseLayer.DI.BoYesNoEnum ReopenOriginalDocument
        {
            get
            {
                // Reading converts the SAPbobsCOM enum value into the BaseLayer enum of the same
                // name, so callers see only BaseLayer types.
                return (CylaLia.BaseLayer.DI.BoYesNoEnum) Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(documents.ReopenOriginalDocument);
            }
            set
            {

                // Writing converts back to the SAPbobsCOM enum before assigning, mirroring the
                // getter.
                documents.ReopenOriginalDocument = (SAPbobsCOM.BoYesNoEnum)Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        public CylaLia.BaseLayer.DI.BoYesNoEnum ReopenManuallyClosedOrCanceledDocument
        {
            get
            {
                return (CylaLia.BaseLayer.DI.BoYesNoEnum) Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(documents.ReopenManuallyClosedOrCanceledDocument);
            }
            set
            {

                documents.ReopenManuallyClosedOrCanceledDocument = (SAPbobsCOM.BoYesNoEnum)Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        public CylaLia.BaseLayer.DI.EDocGenerationTypeEnum EDocGenerationType
        {
            get
            {
                // The same two-way conversion applies to the electronic-document generation type.
                return (CylaLia.BaseLayer.DI.EDocGenerationTypeEnum) Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.EDocGenerationTypeEnum>(documents.EDocGenerationType);
            }
            set
            {

                documents.EDocGenerationType = (SAPbobsCOM.EDocGenerationTypeEnum)Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.EDocGenerationTypeEnum>(value);
            }
        }

        public int EDocSeries
        {
            get
            {

                // Plain int with no conversion or range check here.
                return documents.EDocSeries;
            }
            set
            {

                documents.EDocSeries = value;
            }
        }

        public string EDocNum
        {
            get
            {

                return documents.EDocNum;
            }
            set
            {

                documents.EDocNum = value;
            }
        }

        #endregion
    }
}
