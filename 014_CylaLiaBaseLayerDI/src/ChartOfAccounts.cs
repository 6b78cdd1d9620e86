#pragma warning disable 1591

using System;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// Chart of accounts is the main IBO that contains the information of all the general ledger accounts.
    /// </summary>
    [SAP]
    public interface ChartOfAccounts : IDisposable, IBaseSap
    {
        /// <summary>
        /// Browser walks the records of this object.
        /// </summary>
        DataBrowser Browser { get; }

        //Holds the external account number.
        string Code { get; set; }
        //Returns the general ledger account definition.
        string Name { get; set; }
        //Returns the current account balance.
        double Balance { get; }
        //Determines if the account belongs to the cash flow statement.
        BoYesNoEnum CashAccount { get; set; }
        //Determines if the budget information is available for the account.
        BoYesNoEnum BudgetAccount { get; set; }
        //Determines if the account is active or locked.
        BoYesNoEnum ActiveAccount { get; set; }
        //Returns whether the account is primary (automatic G/L account determination).
        BoYesNoEnum PrimaryAccount { get; }
        //Returns the account's level in the hierarchy structure.
        int AccountLevel { get; }
        //Gets or sets the code of the account that is exported to an external accounting module.
        string DataExportCode { get; set; }
        //Specifies the parent account of the account that is being processed.
        string FatherAccountKey { get; set; }
        //Gets or sets the account's external code.
        string ExternalCode { get; set; }
        //Gets or sets whether the account is included in the currency conversion and revaluation process.
        BoYesNoEnum RateConversion { get; set; }
        //Determines which accounts are included in the tax calculation.
        BoYesNoEnum TaxLiableAccount { get; set; }
        //Determines whether the account refers to a tax-exempt account.
        BoYesNoEnum TaxExemptAccount { get; set; }
        //Gets the external reconciliation number (ReadOnly).
        int ExternalReconNo { get; }
        //Gets the internal reconciliation number (ReadOnly).
        int InternalReconNo { get; }
        //An enumeration that corresponds with the BoAccountTypes enum and contains general ledger account types.
        BoAccountTypes AccountType { get; set; }
        //Gets or sets the account currency.
        string AcctCurrency { get; set; }
        //Gets the account balance calculated in the system currency.
        double Balance_syscurr { get; }
        //Gets the account balance calculated in the foreign currency (ReadOnly).
        double Balance_FrgnCurr { get; }
        //Indicates whether the account can be edited.
        BoYesNoEnum Protected { get; set; }
        //Indicates whether accounts are within the same cash flow group.
        BoYesNoEnum ReconciledAccount { get; set; }
        //Determines if an account is a liability for advances.
        BoYesNoEnum LiableForAdvances { get; set; }
        //Gets or sets the general ledger account name that is written in the foreign main language of the system.
        string ForeignName { get; set; }
        //Specifies understandable details regarding the account, and is intended for internal and administrative use only.
        string Details { get; set; }
        //Gets or sets the code of the project linked with the account
        string ProjectCode { get; set; }
        //Indicates whether the Revaluation and Conversion processes are coordinated.
        BoYesNoEnum RevaluationCoordinated { get; set; }
        //Indicates whether an account allows manual posting.
        BoYesNoEnum LockManualTransaction { get; set; }
        //Gets or sets the formatted account code.
        string FormatCode { get; set; }

        /// <summary>
        /// User fields attached to the account record.
        /// </summary>
        UserFields UserFields { get; }
        //Indicates when a change in the tax code of a journal entry line containing this account is allowed.
        BoYesNoEnum AllowChangeVatGroup { get; set; }
        //Gets or sets the default tax group assigned to the account.
        string DefaultVatGroup { get; set; }
        //Gets or sets the account category.
        int Category { get; set; }
        //Used for internal administrative purposes, this is a general ledger account transaction code.
        string TransactionCode { get; set; }
        //Indicates whether the loading factor is assigned to the account.
        BoYesNoEnum LoadingType { get; set; }
        //Gets or sets the first loading factor code assigned to the account.
        string LoadingFactorCode { get; set; }
        //Gets or sets the second loading factor code assigned to the account.
        string LoadingFactorCode2 { get; set; }
        //Gets or sets the third loading factor code assigned to the account.
        string LoadingFactorCode3 { get; set; }
        //Gets or sets the fourth loading factor code assigned to the account.
        string LoadingFactorCode4 { get; set; }
        //Gets or sets the fifth loading factor code assigned to the account.
        string LoadingFactorCode5 { get; set; }
        //Gets or sets the account's planning level.
        string PlanningLevel { get; set; }
        //Gets or sets the code of the account that is exported to an external accounting module.
        string DatevAccount { get; set; }
        //Determines if the user can classify the account according to the tax control account profile.
        BoYesNoEnum DatevAutoAccount { get; set; }
        //Determines whether the account refers to the tax control account profile in terms of a German account (DATEV) which must be assigned to different tax groups for journal entries.
        BoYesNoEnum DatevFirstDataEntry { get; set; }
        //Gets or sets if the account allows multiple linking.
        BoYesNoEnum AllowMultipleLinking { get; set; }
        //Gets or sets if the account is relevant for projects.
        BoYesNoEnum ProjectRelevant { get; set; }
        //Gets or sets if the account is relevant for distribution rules.
        BoYesNoEnum DistributionRuleRelevant { get; set; }
        //Gets or sets if the account is relevant for distribution rules for a second dimension.
        BoYesNoEnum DistributionRule2Relevant { get; set; }
        //Gets or sets if the account is relevant for distribution rules for a third dimension.
        BoYesNoEnum DistributionRule3Relevant { get; set; }
        //Gets or sets if the account is relevant for distribution rules for a 4. dimension.
        BoYesNoEnum DistributionRule4Relevant { get; set; }
        //Gets or sets if the account is relevant for distribution rules for a 5. dimension.
        BoYesNoEnum DistributionRule5Relevant { get; set; }

        /// <summary>
        /// BPLName and VATRegNum are read-only and go with BPLID.
        /// </summary>
        int BPLID { get; set; }
        string BPLName { get; }
        string VATRegNum { get; }
        /// <summary>
        /// Account purpose and referential code for the SPED accounting export.
        /// </summary>
        SPEDContabilAccountPurposeCode AccountPurposeCode { get; set; }
        string ReferentialAccountCode { get; set; }
        /// <summary>
        /// ValidFor and FrozenFor each switch on their date range and remarks.
        /// </summary>
        BoYesNoEnum ValidFor { get; set; }
        /// <summary>
        /// From and To bound the period in which the account is active.
        /// </summary>
        System.DateTime ValidFrom { get; set; }
        System.DateTime ValidTo { get; set; }
        string ValidRemarks { get; set; }
        BoYesNoEnum FrozenFor { get; set; }
        /// <summary>
        /// From and To bound the period in which the account is frozen.
        /// </summary>
        System.DateTime FrozenFrom { get; set; }
        System.DateTime FrozenTo { get; set; }
        string FrozenRemarks { get; set; }
        /// <summary>
        /// Separate from LockManualTransaction, though both concern manual posting.
        /// </summary>
        BoYesNoEnum BlockManualPosting { get; set; }
        BoYesNoEnum CashFlowRelevant { get; set; }
        BoYesNoEnum PCN874ReportRelevant { get; set; }
        /// <summary>
        /// Account that receives the closing entries for this account.
        /// </summary>
        string PrimaryClosingAccount { get; set; }
        BoYesNoEnum CostAccountingOnly { get; set; }
        /// <summary>
        /// CostElementCode applies only when CostElementRelevant is set.
        /// </summary>
        BoYesNoEnum CostElementRelevant { get; set; }
        string CostElementCode { get; set; }
        /// <summary>
        /// Add, Update and Remove return an int status instead of throwing on failure.
        /// </summary>
        int Add();
        /// <summary>
        /// Takes the account code and returns false when no account matches.
        /// </summary>
        bool GetByKey(string AccountCode);
        int Update();
        int Remove();
        /// <summary>
        /// FileName is passed by ref, so the call may replace the caller's string.
        /// </summary>
        void SaveXML(ref string FileName);
        // Returns the object contents as an XML string.
        string GetAsXML();
        /// <summary>
        /// SaveToFile takes the name by value, unlike SaveXML.
        /// </summary>
        void SaveToFile(string FileName);
    }

}
