/*
 * Exposes the payment-block, branch and tax-ID fields of a journal entry line by forwarding each
 * property to the wrapped SAP line object, `journalentries_lines`. Enum properties are converted
 * between the layer's `BoYesNoEnum` and the SAPbobsCOM one on each access. The cash-flow
 * assignment collection is wrapped once and then cached in a shared field.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.BaseCom;



namespace CylaLia.SAP
{
    internal partial class JournalEntries_LinesSap : CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.JournalEntries_Lines
    {
        public string ControlAccount { get => journalentries_lines.ControlAccount; set => journalentries_lines.ControlAccount = value; }
        /// <summary>
        /// Each get and set converts the value through `ConvertEnum`, so neither side sees the
        /// other's enum type.
        /// </summary>
        public CylaLia.BaseLayer.DI.BoYesNoEnum PaymentBlock { get => Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(journalentries_lines.PaymentBlock); set => journalentries_lines.PaymentBlock = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        public int BlockReason { get => journalentries_lines.BlockReason; set => journalentries_lines.BlockReason = value; }
        public string FederalTaxID { get => journalentries_lines.FederalTaxID; set => journalentries_lines.FederalTaxID = value; }
       /// <summary>
       /// The wrapper is created on first access and the same instance is returned afterwards.
       /// </summary>
       public CylaLia.BaseLayer.DI.CashFlowAssignments PrimaryFormItems { get { if (primaryformitems == null)
                {
                     primaryformitems=Wrapper.Wrapper.GetWrapper<SAPbobsCOM.CashFlowAssignments>(journalentries_lines.PrimaryFormItems, this);
                     // The new wrapper is recorded in `disposables` with the property name and a
                     // callback that re-reads the underlying SAP collection.
                     disposables.Add(new DisposeDecriptor { BaseObject = primaryformitems, GetOriginSAPValueMethod = () => journalentries_lines.PrimaryFormItems, NameProperty = "PrimaryFormItems" });
                }
            return primaryformitems;
            }
        }
        public int BPLID { get => journalentries_lines.BPLID; set => journalentries_lines.BPLID = value; }
        /// <summary>
        /// These members expose only getters, so callers of this layer cannot assign them.
        /// </summary>
        public string BPLName { get => journalentries_lines.BPLName; }
        public string VATRegNum { get => journalentries_lines.VATRegNum; }
        public CylaLia.BaseLayer.DI.BoYesNoEnum PaymentOrdered { get => Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(journalentries_lines.PaymentOrdered); }
    }
}
