/*
 * Exposes income-tax, check-deposit-type, attachment and XML members of a wrapped SAP Business One
 * deposit through the BaseLayer Deposit interface, each forwarding straight to the shared deposit
 * field. Setters and the XML methods carry PostSharp's Log attribute, so writes and serialization
 * calls get logged while reads do not.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;


namespace CylaLia.SAP
{
    internal partial class DepositSap : BaseCOMBridge, CylaLia.BaseLayer.DI.Deposit
    {

        public CylaLia.BaseLayer.DI.BoCheckDepositTypeEnum CheckDepositType
        {
            // The two enum types are distinct, so values pass through Wrapper.ConvertEnum in each
            // direction.
            get => Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoCheckDepositTypeEnum>(this.deposit.CheckDepositType);
            [Log]
            set => this.deposit.CheckDepositType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoCheckDepositTypeEnum>(value);
        }

        public string IncomeTaxAccount
        {
            get => this.deposit.IncomeTaxAccount;
            [Log]
            set => this.deposit.IncomeTaxAccount = value;
        }

        public double IncomeTaxAmount
        {
            get => this.deposit.IncomeTaxAmount;
            [Log]
            set => this.deposit.IncomeTaxAmount = value;
        }

        /// <summary>
        /// Read-only: SC and FC amounts come from the deposit object and cannot be set here.
        /// </summary>
        public double IncomeTaxAmountSC => this.deposit.IncomeTaxAmountSC;

        public double IncomeTaxAmountFC => this.deposit.IncomeTaxAmountFC;

        public int AttachmentEntry
        {
            get => this.deposit.AttachmentEntry;
            [Log]
            set => this.deposit.AttachmentEntry = value;
        }

        [Log]
        public string ToXMLString() => this.deposit.ToXMLString();

        [Log]
        public string GetXMLSchema() => this.deposit.GetXMLSchema();
    }
}
