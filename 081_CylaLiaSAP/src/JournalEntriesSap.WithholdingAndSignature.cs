/*
 * Exposes the withholding-tax, dunning-block and signature fields of the journal entry held in
 * journalentries through the BaseLayer interface, reading and writing that SAPbobsCOM object
 * directly. Enum values pass through Wrapper.ConvertEnum in both directions, mapping between
 * BaseLayer and SAPbobsCOM enum types, while numbers and strings pass through unchanged. The
 * withholding-tax child object is wrapped once and then reused from a shared field.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using System;

namespace CylaLia.SAP
{
    internal partial class JournalEntriesSap : BaseCOMBridge, BaseLayer.DI.JournalEntries, System.IDisposable, BaseLayer.IBaseSap
    {
        public BoYesNoEnum BlockDunningLetter
        {
            get { return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(journalentries.BlockDunningLetter); }
            // The setter converts back to the SAPbobsCOM enum type, the reverse of the getter's
            // mapping.
            set { journalentries.BlockDunningLetter = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        }

        public TransTypesEnum OriginalJournal
        {
            // There is no setter, so callers can only read the original transaction type.
            get { return Wrapper.Wrapper.ConvertEnum<TransTypesEnum>(journalentries.OriginalJournal); }
        }

        public BoYesNoEnum AutomaticWT
        {
            get { return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(journalentries.AutomaticWT); }
            set { journalentries.AutomaticWT = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        }

        public double WTSum
        {
            // The withholding totals have getters only, so they can be read but not assigned
            // through this wrapper.
            get { return journalentries.WTSum; }
        }

        public double WTSumSC
        {
            get { return journalentries.WTSumSC; }
        }

        public double WTSumFC
        {
            get { return journalentries.WTSumFC; }
        }

        public BaseLayer.DI.WithholdingTaxData WithholdingTaxData
        {
            get
            {
                // The wrapper is built on first access only, and later reads return the cached
                // instance.
                if (this.withholdingtaxdata == null)
                {
                    withholdingtaxdata = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.WithholdingTaxData>(journalentries.WithholdingTaxData, this);
                    // Records the new wrapper in disposables with a delegate that re-reads the COM
                    // property and the property name.
                    this.disposables.Add(new DisposeDecriptor() { BaseObject = withholdingtaxdata, GetOriginSAPValueMethod = () => { return (object)journalentries.WithholdingTaxData; }, NameProperty = "WithholdingTaxData" });
                }

                return withholdingtaxdata;
            }
        }

        public BoYesNoEnum Corisptivi
        {
            get { return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(journalentries.Corisptivi); }
            set { journalentries.Corisptivi = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        }

        public string SignatureInputMessage
        {
            // The signature and certification values have getters only.
            get { return journalentries.SignatureInputMessage; }
        }

        public string SignatureDigest
        {
            get { return journalentries.SignatureDigest; }
        }

        public string CertificationNumber
        {
            get
            {
                return journalentries.CertificationNumber;
            }
        }

        public int PrivateKeyVersion
        {
            get { return journalentries.PrivateKeyVersion; }
        }

        public string Reference3
        {
            get { return journalentries.Reference3; }
            set { journalentries.Reference3 = value; }
        }

        public string DocumentType
        {
            get { return journalentries.DocumentType; }
            set { journalentries.DocumentType = value; }
        }

        public int BlanketAgreementNumber
        {
            get { return journalentries.BlanketAgreementNumber; }
        }
    }
}
