/*
 * Keeps journal-entry line values in memory, using one class in two roles. A master instance,
 * built with true, owns a list of child instances and forwards every property read and write to
 * the child at currentLine. A child, built with false, keeps its values in its own fields. Callers
 * Add a child, move the cursor with SetCurrentLine, then set properties, which land on that child.
 * Add never moves the cursor and no index is checked, so an empty list or an out-of-range cursor
 * fails on the next property access.
 */
using PostSharp.Patterns.Diagnostics;
using System;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Actions.CreateAdjustment.HelpStructures.JournalEntries
{
    /// <summary>
    /// PostSharp's Log aspect adds logging around the members of this class.
    /// </summary>
    [Log]
    internal class JournalEntriesLines : IJournalEntriesLines
    {
        /// <summary>
        /// Index into lines used by every master property. It starts at 0 and changes only through
        /// SetCurrentLine.
        /// </summary>
        private int currentLine;
        /// <summary>
        /// Chooses the role: true forwards each property to lines[currentLine], false uses this
        /// instance's own fields.
        /// </summary>
        private bool master;
        /// <summary>
        /// Children of a master. It stays null for an instance built with false, so Add, Count and
        /// Lines throw NullReferenceException on such a child.
        /// </summary>
        private List<IJournalEntriesLines> lines;

        /// <summary>
        /// Creates the list but leaves master false. This instance therefore reads and writes its
        /// own fields, while Add and Count still work on a list its properties never reach.
        /// </summary>
        public JournalEntriesLines()
        {
            lines = new List<IJournalEntriesLines>();

        }
        /// <summary>
        /// JournalEntries builds its master through this constructor, and Add builds each child
        /// through it with false.
        /// </summary>
        public JournalEntriesLines(bool master)
        {
            if (master)
            {
                lines = new List<IJournalEntriesLines>();
            }
            this.master = master;

        }
        /// <summary>
        /// No range check here: SetCurrentLine(5) with three children succeeds, and the next
        /// property access throws ArgumentOutOfRangeException.
        /// </summary>
        public void SetCurrentLine(int line)
        {
            currentLine = line;
        }

        /// <summary>
        /// Appends an empty child without moving the cursor. After two calls Count is 2 and
        /// currentLine is still 0, so SetCurrentLine(1) is needed before writes reach the second
        /// child.
        /// </summary>
        public void Add()
        {
            lines.Add(new JournalEntriesLines(false));
        }
        private string accountCode;
        /// <summary>
        /// Every forwarding property follows this pattern: a child uses its backing field, while a
        /// master passes the call on to lines[currentLine]. On a fresh master with no Add yet,
        /// reading or setting it throws ArgumentOutOfRangeException.
        /// </summary>
        public string AccountCode { get { if (!master) return accountCode; else return lines[currentLine].AccountCode; } set { if (!master) accountCode = value; else lines[currentLine].AccountCode = value; } }
        private string contraAccount;
        public string ContraAccount { get { if (!master) return contraAccount; else return lines[currentLine].ContraAccount; } set { if (!master) contraAccount = value; else lines[currentLine].ContraAccount = value; } }
        private double credit;
        /// <summary>
        /// With currentLine at 1, setting Credit = 50 on a master stores 50 in the second child's
        /// credit field. Reading Credit after SetCurrentLine(0) returns the first child's value
        /// instead.
        /// </summary>
        public double Credit { get { if (!master) return credit; else return lines[currentLine].Credit; } set { if (!master) credit = value; else lines[currentLine].Credit = value; } }
        private double debit;
        public double Debit { get { if (!master) return debit; else return lines[currentLine].Debit; } set { if (!master) debit = value; else lines[currentLine].Debit = value; } }
        private string costingCode;
        public string CostingCode { get { if (!master) return costingCode; else return lines[currentLine].CostingCode; } set { if (!master) costingCode = value; else lines[currentLine].CostingCode = value; } }
        private string costingCode2;
        public string CostingCode2 { get { if (!master) return costingCode2; else return lines[currentLine].CostingCode2; } set { if (!master) costingCode2 = value; else lines[currentLine].CostingCode2 = value; } }
        private string costingCode3;
        public string CostingCode3 { get { if (!master) return costingCode3; else return lines[currentLine].CostingCode3; } set { if (!master) costingCode3 = value; else lines[currentLine].CostingCode3 = value; } }
        private string costingCode4;
        public string CostingCode4 { get { if (!master) return costingCode4; else return lines[currentLine].CostingCode4; } set { if (!master) costingCode4 = value; else lines[currentLine].CostingCode4 = value; } }
        private string costingCode5;
        public string CostingCode5 { get { if (!master) return costingCode5; else return lines[currentLine].CostingCode5; } set { if (!master) costingCode5 = value; else lines[currentLine].CostingCode5 = value; } }
        private string projectCode;
        public string ProjectCode { get { if (!master) return projectCode; else return lines[currentLine].ProjectCode; } set { if (!master) projectCode = value; else lines[currentLine].ProjectCode = value; } }
        /// <summary>
        /// Unlike the fields above, these backing fields are public. They hold a child's values for
        /// the properties further down, including the read-only ones.
        /// </summary>
        public string additionalReference;
        public double baseSum;
        public int blockReason;
        public int checkAbs;
        public string controlAccount;
        public double creditSys;
        public double debitSys;
        public DateTime dueDate;
        public double equalizationTaxAmount;
        public double fcCredit;
        public string fcCurrency;
        public double fcDebit;
        public string federalTaxID;
        public double grossValue;
        public int line_ID;
        public string lineMemo;
        public int locationCode;
        public SAPbobsCOM.BoYesNoEnum paymentBlock;
        public SAPbobsCOM.CashFlowAssignments primaryFormItems;
        public string reference1;
        public string reference2;
        public DateTime referenceDate1;
        public DateTime referenceDate2;
        public string shortName;
        public double systemBaseAmount;
        public double systemEqualizationTaxAmount;
        public double systemTotalTax;
        public double systemVatAmount;
        public string taxCode;
        public DateTime taxDate;
        public string taxGroup;
        public SAPbobsCOM.BoTaxPostAccEnum taxPostAccount;
        public double totalTax;
        /// <summary>
        /// Backs UserFields. No shown code assigns it, so a child returns null unless this field is
        /// written directly.
        /// </summary>
        public SAPbobsCOM.UserFields serFields;
        public double vatAmount;
        public DateTime vatDate;
        public SAPbobsCOM.BoYesNoEnum vatLine;
        public SAPbobsCOM.BoYesNoEnum wtLiable;
        public SAPbobsCOM.BoYesNoEnum wtRow;
        /// <summary>
        /// Private, so the BPLID setter is the only way to give a child this value.
        /// </summary>
        private int bplid;
        /// <summary>
        /// On a master, returns the child at the cursor as IJournalEntriesLines, giving direct
        /// access to that one line. On a child, lines is null and this throws.
        /// </summary>
        public IJournalEntriesLines Lines => lines[currentLine];

        /// <summary>
        /// Number of children added so far. The valid cursor range is 0 to Count - 1, so an empty
        /// master has no valid cursor.
        /// </summary>
        public int Count => lines.Count;

        public string AdditionalReference { get { if (!master) return additionalReference; else return lines[currentLine].AdditionalReference; } set { if (!master) additionalReference = value; else lines[currentLine].AdditionalReference = value; } }

        public double BaseSum { get { if (!master) return baseSum; else return lines[currentLine].BaseSum; } set { if (!master) baseSum = value; else lines[currentLine].BaseSum = value; } }

        public int BlockReason { get { if (!master) return blockReason; else return lines[currentLine].BlockReason; } set { if (!master) blockReason = value; else lines[currentLine].BlockReason = value; } }

        /// <summary>
        /// Has no setter, and checkAbs is never assigned in the shown code. A child therefore reads
        /// 0 unless its public field is written directly.
        /// </summary>
        public int CheckAbs { get { if (!master) return checkAbs; else return lines[currentLine].CheckAbs; } }

        public string ControlAccount { get { if (!master) return controlAccount; else return lines[currentLine].ControlAccount; } set { if (!master) controlAccount = value; else lines[currentLine].ControlAccount = value; } }

        public double CreditSys { get { if (!master) return creditSys; else return lines[currentLine].CreditSys; } set { if (!master) creditSys = value; else lines[currentLine].CreditSys = value; } }

        public double DebitSys { get { if (!master) return debitSys; else return lines[currentLine].DebitSys; } set { if (!master) debitSys = value; else lines[currentLine].DebitSys = value; } }

        public DateTime DueDate { get { if (!master) return dueDate; else return lines[currentLine].DueDate; } set { if (!master) dueDate = value; else lines[currentLine].DueDate = value; } }

        /// <summary>
        /// Read-only like CheckAbs: it forwards to the cursor child on a master and returns 0 by
        /// default on a child.
        /// </summary>
        public double EqualizationTaxAmount { get { if (!master) return equalizationTaxAmount; else return lines[currentLine].EqualizationTaxAmount; } }

        /// <summary>
        /// Foreign-currency amounts forward like the local ones. FCCurrency is stored as given,
        /// with no link to FCDebit or FCCredit.
        /// </summary>
        public double FCCredit { get { if (!master) return fcCredit; else return lines[currentLine].FCCredit; } set { if (!master) fcCredit = value; else lines[currentLine].FCCredit = value; } }

        public string FCCurrency { get { if (!master) return fcCurrency; else return lines[currentLine].FCCurrency; } set { if (!master) fcCurrency = value; else lines[currentLine].FCCurrency = value; } }

        public double FCDebit { get { if (!master) return fcDebit; else return lines[currentLine].FCDebit; } set { if (!master) fcDebit = value; else lines[currentLine].FCDebit = value; } }

        public string FederalTaxID { get { if (!master) return federalTaxID; else return lines[currentLine].FederalTaxID; } set { if (!master) federalTaxID = value; else lines[currentLine].FederalTaxID = value; } }

        public double GrossValue { get { if (!master) return grossValue; else return lines[currentLine].GrossValue; } set { if (!master) grossValue = value; else lines[currentLine].GrossValue = value; } }

        /// <summary>
        /// Line_ID is only stored. Nothing here sets it from the child's position, so it stays 0
        /// unless a caller assigns it.
        /// </summary>
        public int Line_ID { get { if (!master) return line_ID; else return lines[currentLine].Line_ID; } set { if (!master) line_ID = value; else lines[currentLine].Line_ID = value; } }

        public string LineMemo { get { if (!master) return lineMemo; else return lines[currentLine].LineMemo; } set { if (!master) lineMemo = value; else lines[currentLine].LineMemo = value; } }

        public int LocationCode { get { if (!master) return locationCode; else return lines[currentLine].LocationCode; } set { if (!master) locationCode = value; else lines[currentLine].LocationCode = value; } }

        public SAPbobsCOM.BoYesNoEnum PaymentBlock { get { if (!master) return paymentBlock; else return lines[currentLine].PaymentBlock; } set { if (!master) paymentBlock = value; else lines[currentLine].PaymentBlock = value; } }

        /// <summary>
        /// Expression-bodied form of the same forwarding, with no setter. primaryFormItems stays
        /// null unless the field is written on a child.
        /// </summary>
        public SAPbobsCOM.CashFlowAssignments PrimaryFormItems => master ? lines[currentLine].PrimaryFormItems : primaryFormItems;

        public string Reference1 { get { if (!master) return reference1; else return lines[currentLine].Reference1; } set { if (!master) reference1 = value; else lines[currentLine].Reference1 = value; } }

        public string Reference2 { get { if (!master) return reference2; else return lines[currentLine].Reference2; } set { if (!master) reference2 = value; else lines[currentLine].Reference2 = value; } }

        public DateTime ReferenceDate1 { get { if (!master) return referenceDate1; else return lines[currentLine].ReferenceDate1; } set { if (!master) referenceDate1 = value; else lines[currentLine].ReferenceDate1 = value; } }

        public DateTime ReferenceDate2 { get { if (!master) return referenceDate2; else return lines[currentLine].ReferenceDate2; } set { if (!master) referenceDate2 = value; else lines[currentLine].ReferenceDate2 = value; } }

        public string ShortName { get { if (!master) return shortName; else return lines[currentLine].ShortName; } set { if (!master) shortName = value; else lines[currentLine].ShortName = value; } }

        public double SystemBaseAmount { get { if (!master) return systemBaseAmount; else return lines[currentLine].SystemBaseAmount; } set { if (!master) systemBaseAmount = value; else lines[currentLine].SystemBaseAmount = value; } }

        /// <summary>
        /// The read-only tax totals (SystemEqualizationTaxAmount, SystemTotalTax and TotalTax
        /// below) are not computed from VatAmount or the other amounts. Each returns only its own
        /// backing field from the selected child.
        /// </summary>
        public double SystemEqualizationTaxAmount => master ? lines[currentLine].SystemEqualizationTaxAmount : systemEqualizationTaxAmount;

        public double SystemTotalTax => master ? lines[currentLine].SystemTotalTax : systemTotalTax;

        public double SystemVatAmount { get { if (!master) return systemVatAmount; else return lines[currentLine].SystemVatAmount; } set { if (!master) systemVatAmount = value; else lines[currentLine].SystemVatAmount = value; } }

        public string TaxCode { get { if (!master) return taxCode; else return lines[currentLine].TaxCode; } set { if (!master) taxCode = value; else lines[currentLine].TaxCode = value; } }

        public DateTime TaxDate { get { if (!master) return taxDate; else return lines[currentLine].TaxDate; } set { if (!master) taxDate = value; else lines[currentLine].TaxDate = value; } }

        public string TaxGroup { get { if (!master) return taxGroup; else return lines[currentLine].TaxGroup; } set { if (!master) taxGroup = value; else lines[currentLine].TaxGroup = value; } }

        public SAPbobsCOM.BoTaxPostAccEnum TaxPostAccount { get { if (!master) return taxPostAccount; else return lines[currentLine].TaxPostAccount; } set { if (!master) taxPostAccount = value; else lines[currentLine].TaxPostAccount = value; } }

        public double TotalTax => master ? lines[currentLine].TotalTax : totalTax;

        /// <summary>
        /// Forwards to the child's serFields field, which backs this property despite the name
        /// difference.
        /// </summary>
        public SAPbobsCOM.UserFields UserFields => master ? lines[currentLine].UserFields : serFields;

        public double VatAmount { get { if (!master) return vatAmount; else return lines[currentLine].VatAmount; } set { if (!master) vatAmount = value; else lines[currentLine].VatAmount = value; } }

        public DateTime VatDate { get { if (!master) return vatDate; else return lines[currentLine].VatDate; } set { if (!master) vatDate = value; else lines[currentLine].VatDate = value; } }

        public  SAPbobsCOM.BoYesNoEnum VatLine { get { if (!master) return vatLine; else return lines[currentLine].VatLine; } set { if (!master) vatLine = value; else lines[currentLine].VatLine = value; } }

        public SAPbobsCOM.BoYesNoEnum WTLiable { get { if (!master) return wtLiable; else return lines[currentLine].WTLiable; } set { if (!master) wtLiable = value; else lines[currentLine].WTLiable = value; } }

        public SAPbobsCOM.BoYesNoEnum WTRow { get { if (!master) return wtRow; else return lines[currentLine].WTRow; } set { if (!master) wtRow = value; else lines[currentLine].WTRow = value; } }

        /// <summary>
        /// Same forwarding as the other properties. On a child the value lives in the private bplid
        /// field.
        /// </summary>
        public int BPLID { get { if (!master) return bplid; else return lines[currentLine].BPLID; } set { if (!master) bplid = value; else lines[currentLine].BPLID = value; } }
    }
}
