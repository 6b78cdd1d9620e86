/*
 * Declares the enumerations that the SAPbobsCOM COM type library uses, so that properties and
 * methods of its objects can take and return named values instead of raw integers. Each enum
 * carries a Guid and a TypeIdentifier, and every TypeIdentifier here uses the same scope GUID with
 * the enum's full COM name. The CLR uses that scope and name to treat these local copies as
 * equivalent to the same types embedded elsewhere. Values cross the COM boundary as plain int, so
 * every number must stay exactly as written. Renumbering or reordering a member silently changes
 * what the library receives.
 */
using System;
using System.Runtime.InteropServices;

namespace SAPbobsCOM
{
    /// <summary>
    /// pdt_None is the last value (3), not zero, so a default or uninitialised BoPayTermDueTypes
    /// reads as pdt_MonthEnd. Code that means "no due type" has to set or test pdt_None explicitly.
    /// </summary>
    [Guid("9FA351C1-C89D-442F-A55E-6E530C74E7E6")]
    [TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.BoPayTermDueTypes")]
    public enum BoPayTermDueTypes
    {
        pdt_MonthEnd = 0,
        pdt_HalfMonth = 1,
        pdt_MonthStart = 2,
        pdt_None = 3
    }

    [Guid("06A4CC48-B64E-4f97-8CDB-0128CBCE3325")]
    [TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.BoPaymentMeansEnum")]
    public enum BoPaymentMeansEnum
    {
        bopmCheck = 0,
        bopmBankTransfer = 1,
        bopmBillOfExchange = 2
    }

    /// <summary>
    /// Each member's value is one below the number in its name. For example,
    /// (int)BoPaymentPriorities.bopp_Priority_5 is 4, and a priority number p maps to
    /// (BoPaymentPriorities)(p - 1), so 1..6 covers 0..5.
    /// </summary>
    [Guid("0A5C1803-3E37-446A-A5EC-29E161156646")]
    [TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.BoPaymentPriorities")]
    public enum BoPaymentPriorities
    {
        bopp_Priority_1 = 0,
        bopp_Priority_2 = 1,
        bopp_Priority_3 = 2,
        bopp_Priority_4 = 3,
        bopp_Priority_5 = 4,
        bopp_Priority_6 = 5
    }

    [Guid("033ED72C-AA5B-4BF3-B36E-0ADD95C4BFEB")]
    [TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.BoPaymentTypeEnum")]
    public enum BoPaymentTypeEnum
    {
        boptIncoming = 0,
        boptOutgoing = 1
    }

    /// <summary>
    /// Uses the same 0/1 layout as BoPaymentTypeEnum. An explicit cast between the two keeps the
    /// number, so (BoPaymentsObjectType)BoPaymentTypeEnum.boptOutgoing gives bopot_OutgoingPayments
    /// (1). The types stay distinct, so the cast cannot be left out.
    /// </summary>
    [Guid("BF00A858-EA62-434e-B593-F86CF4F6A5E1")]
    [TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.BoPaymentsObjectType")]
    public enum BoPaymentsObjectType
    {
        bopot_IncomingPayments = 0,
        bopot_OutgoingPayments = 1
    }

    /// <summary>
    /// The values start at 1 and jump from 4 to 6, so default(BoPermission) is 0, which no member
    /// names. Enum.IsDefined(typeof(BoPermission), 5) returns false. Casting 0 or 5 into this type
    /// still succeeds and yields an unnamed value.
    /// </summary>
    [Guid("3E93487D-4440-4105-8D5B-15B74A900CC5")]
    [TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.BoPermission")]
    public enum BoPermission
    {
        boper_Full = 1,
        boper_ReadOnly = 2,
        boper_None = 3,
        boper_Various = 4,
        boper_Undefined = 6
    }

    [Guid("E96B4FAE-C649-43f1-82DB-9AF56BE9683C")]
    [TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.BoPickStatus")]
    public enum BoPickStatus
    {
        ps_Released = 0,
        ps_Picked = 1,
        ps_PartiallyPicked = 2,
        ps_PartiallyDelivered = 3,
        ps_Closed = 4
    }

    [Guid("10607709-BBFA-43EE-80AA-FD65DB0ACC1D")]
    [TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.BoPictureSizeEnum")]
    public enum BoPictureSizeEnum
    {
        rlpsOriginalSize = 0,
        rlpsFitFieldSizeNonProportionally = 1,
        rlpsFitFieldSizeProportionally = 2,
        rlpsFitFieldHeight = 3,
        rlpsFitFieldWidth = 4
    }

    /// <summary>
    /// bop_None is 1 and bop_MRP is 0, so a field that is never assigned holds bop_MRP, not
    /// bop_None.
    /// </summary>
    [Guid("E38A0D82-C28C-4DF7-A76A-E802B7339F51")]
    [TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.BoPlanningSystem")]
    public enum BoPlanningSystem
    {
        bop_MRP = 0,
        bop_None = 1
    }

    [Guid("AF8E5AC8-6FA7-45C9-A85C-537CFA9C29B5")]
    [TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.BoPriceListGroupNum")]
    public enum BoPriceListGroupNum
    {
        /// <summary>
        /// These group values are zero-based: group n is (BoPriceListGroupNum)(n - 1), so
        /// boplgn_Group3 is 2. Compare the one-based BoSeriesGroupEnum further down before sharing
        /// group numbers between the two.
        /// </summary>
        boplgn_Group1 = 0,
        boplgn_Group2 = 1,
        boplgn_Group3 = 2,
        boplgn_Group4 = 3
    }

    [Guid("0E255E72-1C24-4BCC-AFB2-53CDEA89AD9F")]
    [TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.BoPrintReceiptEnum")]
    public enum BoPrintReceiptEnum
    {
        boprcAlways = 0,
        boprcOnlyWhenAdding = 1,
        boprcNo = 2
    }

    [Guid("8003AC04-ED9D-4FAD-99C4-586F603DC49C")]
    [TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.BoProcurementMethod")]
    public enum BoProcurementMethod
    {
        bom_Buy = 0,
        bom_Make = 1
    }

    [Guid("46EADA7D-A57F-438E-B6E7-0F16368E4F20")]
    [TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.BoProductionOrderOriginEnum")]
    public enum BoProductionOrderOriginEnum
    {
        bopooManual = 0,
        bopooMRP = 1,
        bopooSalesOrder = 2
    }

    [Guid("30FF8C5A-841C-42D3-87ED-54FE23271330")]
    [TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.BoProductionOrderStatusEnum")]
    public enum BoProductionOrderStatusEnum
    {
        boposPlanned = 0,
        boposReleased = 1,
        boposClosed = 2,
        boposCancelled = 3
    }

    [Guid("A68E7E0B-5A85-467F-BC49-E33D93998A8E")]
    [TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.BoProductionOrderTypeEnum")]
    public enum BoProductionOrderTypeEnum
    {
        bopotStandard = 0,
        bopotSpecial = 1,
        bopotDisassembly = 2
    }

    /// <summary>
    /// Only three conditions exist, 0 to 2. A cast of any other int gives a value with no name, and
    /// its ToString() returns the bare number.
    /// </summary>
    [Guid("81D5E1B5-EA78-471F-8831-9814E30A5AD8")]
    [TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.BoQueryConditions")]
    public enum BoQueryConditions
    {
        bqc_Equal = 0,
        bqc_NotEqual = 1,
        bqc_Like = 2
    }

    [Guid("E23B8682-7BFA-4DE5-AF30-44707A4A0275")]
    [TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.BoQueryTypeEnum")]
    public enum BoQueryTypeEnum
    {
        qtRegular = 0,
        qtWizard = 1
    }

    [Guid("1B9A5C03-477E-4707-BC56-0BE253C661F7")]
    [TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.BoRcptCredTypes")]
    public enum BoRcptCredTypes
    {
        cr_Regular = 0,
        cr_Telephone = 1,
        cr_InternetTransaction = 2
    }

    /// <summary>
    /// rSupplier is 2, after rAccount at 1, so the numeric order does not pair customer and
    /// supplier next to each other.
    /// </summary>
    [Guid("03104AC0-0DEC-4C3D-B1A0-833313B13E82")]
    [TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.BoRcptTypes")]
    public enum BoRcptTypes
    {
        rCustomer = 0,
        rAccount = 1,
        rSupplier = 2
    }

    [Guid("B9F59A99-4D39-45E6-BE08-3775D72252E5")]
    [TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.BoRecCommParamTypes")]
    public enum BoRecCommParamTypes
    {
        rcpt_In = 0,
        rcpt_Out = 1
    }

    [Guid("9FD6B8BD-164D-4122-8071-2FAFE6079AEB")]
    [TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.BoRemindUnits")]
    public enum BoRemindUnits
    {
        reu_Days = 0,
        reu_Weeks = 1,
        reu_Month = 2
    }

    /// <summary>
    /// All ten values run without gaps from 0 to 9, in the order declared.
    /// </summary>
    [Guid("0300B242-AF85-49C8-B40A-D875ACA3A657")]
    [TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.BoReportLayoutItemTypeEnum")]
    public enum BoReportLayoutItemTypeEnum
    {
        rlitPageHeader = 0,
        rlitStartOfReport = 1,
        rlitRepetitiveAreaHeader = 2,
        rlitRepetitiveArea = 3,
        rlitRepetitiveAreaFooter = 4,
        rlitEndOfReport = 5,
        rlitPageFooter = 6,
        rlitTextField = 7,
        rlitPictureField = 8,
        rlitUserField = 9
    }

    [Guid("49669F5E-5C23-423D-B99A-9F5374355D54")]
    [TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.BoResolutionUnits")]
    public enum BoResolutionUnits
    {
        rsu_Days = 0,
        rsu_Hours = 1
    }

    [Guid("863CF03A-3B5D-45E5-9E00-E67EC0A78092")]
    [TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.BoResponseUnit")]
    public enum BoResponseUnit
    {
        boru_Hour = 0,
        boru_Day = 1
    }

    [Guid("DE924614-B198-4E89-86BA-11BB62003981")]
    [TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.BoRoleInTeam")]
    public enum BoRoleInTeam
    {
        borit_Member = 0,
        borit_Leader = 1
    }

    [Guid("5C218F4E-AC64-4083-8AAC-03460FC64C08")]
    [TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.BoRoundingMethod")]
    public enum BoRoundingMethod
    {
        borm_NoRounding = 0,
        borm_RoundToFullDecAmount = 1,
        borm_RoundToFullAmount = 2,
        borm_RoundToFullTensAmount = 3,
        borm_FixedEnding = 4,
        borm_FixedInterval = 5
    }

    /// <summary>
    /// BoTaxRoundingRuleTypes reuses 0, 1 and 2 for down, up and off and adds trr_CompanyDefault as
    /// 3. A cast from this enum to that one keeps its meaning. A cast of trr_CompanyDefault back
    /// into BoRoundingRule gives the unnamed value 3.
    /// </summary>
    [Guid("0A8181EC-ABD6-4D7C-A7DA-E86F96C84619")]
    [TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.BoRoundingRule")]
    public enum BoRoundingRule
    {
        borrRoundDown = 0,
        borrRoundUp = 1,
        borrRoundOff = 2
    }

    /// <summary>
    /// scu_Semimonthly (5) and scu_Biweekly (6) come after scu_Year (4). Their numeric order is
    /// therefore not the order of period length, and comparing values with &lt; or &gt; does not
    /// rank durations.
    /// </summary>
    [Guid("1E7A7189-791B-4D02-BEF1-2D7333049E79")]
    [TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.BoSalaryCostUnits")]
    public enum BoSalaryCostUnits
    {
        scu_Hour = 0,
        scu_Day = 1,
        scu_Week = 2,
        scu_Month = 3,
        scu_Year = 4,
        scu_Semimonthly = 5,
        scu_Biweekly = 6
    }

    [Guid("F9CBBB5C-6821-4D31-B017-6C8EFF438288")]
    [TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.BoSerialNumberStatus")]
    public enum BoSerialNumberStatus
    {
        sns_Active = 0,
        sns_Returned = 1,
        sns_Terminated = 2,
        sns_Loaned = 3,
        sns_InLab = 4
    }

    [Guid("DEEDFEDD-99BF-4866-9C88-837D79B37688")]
    [TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.BoSeriesGroupEnum")]
    public enum BoSeriesGroupEnum
    {
        /// <summary>
        /// Unlike BoPriceListGroupNum, this enum is one-based: sg_Group3 is 3 and group n is simply
        /// (BoSeriesGroupEnum)n. There is no zero member, so default(BoSeriesGroupEnum) is 0 and
        /// has no name.
        /// </summary>
        sg_Group1 = 1,
        sg_Group2 = 2,
        sg_Group3 = 3,
        sg_Group4 = 4,
        sg_Group5 = 5,
        sg_Group6 = 6,
        sg_Group7 = 7,
        sg_Group8 = 8,
        sg_Group9 = 9,
        sg_Group10 = 10
    }

    [Guid("A37DB8D0-863B-4218-A1A4-A84522FCC696")]
    [TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.BoSeriesTypeEnum")]
    public enum BoSeriesTypeEnum
    {
        stDocument = 0,
        stBusinessPartner = 1,
        stItem = 2,
        stResource = 3
    }

    [Guid("A10F2881-392B-480E-9476-C5F5BE0BB99A")]
    [TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.BoServicePaymentMethods")]
    public enum BoServicePaymentMethods
    {
        spmAcreditedToBankAccount = 0,
        spmBankTransfer = 1,
        spmOther = 2
    }

    [Guid("26243BC2-A178-442D-873B-6C8231882C05")]
    [TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.BoServiceSupplyMethods")]
    public enum BoServiceSupplyMethods
    {
        ssmImmediate = 0,
        ssmToMoreResumptions = 1
    }

    [Guid("B7E05601-3CD5-42BF-A8F0-FF4EC103DCC2")]
    [TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.BoServiceTypes")]
    public enum BoServiceTypes
    {
        bst_Regular = 0,
        bst_Warranty = 1
    }

    /// <summary>
    /// The sos_ prefix also appears in BoSoOsStatus below. Members are scoped by their enum's name,
    /// so sos_Months (0) and sos_Open (0) never clash. They are still different types, and only an
    /// explicit cast moves a value from one to the other.
    /// </summary>
    [Guid("8E027F03-0E6C-4A43-9A4E-2B5F10994C35")]
    [TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.BoSoClosedInTypes")]
    public enum BoSoClosedInTypes
    {
        sos_Months = 0,
        sos_Weeks = 1,
        sos_Days = 2
    }

    /// <summary>
    /// sos_Open at 0 is the default, so a new unassigned status reads as open.
    /// </summary>
    [Guid("C09A9136-4329-4714-928E-534AD1BC198B")]
    [TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.BoSoOsStatus")]
    public enum BoSoOsStatus
    {
        sos_Open = 0,
        sos_Missed = 1,
        sos_Sold = 2
    }

    [Guid("7C9D00AB-12EF-41A9-96C6-C317C936C6ED")]
    [TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.BoSoStatus")]
    public enum BoSoStatus
    {
        so_Open = 0,
        so_Closed = 1
    }

    [Guid("20925317-7C76-4C13-A60C-C8FB06CB9AC1")]
    [TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.BoSortTypeEnum")]
    public enum BoSortTypeEnum
    {
        rlstAlpha = 0,
        rlstNumeric = 1,
        rlstMoney = 2,
        rlstDate = 3
    }

    [Guid("0D77D085-4D5A-4DEA-AA46-9304CA03CCE0")]
    [TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.BoStatus")]
    public enum BoStatus
    {
        bost_Open = 0,
        bost_Close = 1,
        bost_Paid = 2,
        bost_Delivered = 3
    }

    [Guid("AC713473-C671-4A11-BF38-45480DA041C2")]
    [TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.BoStckTrnDir")]
    public enum BoStckTrnDir
    {
        bos_TransferToTechnician = 0,
        bos_TransferFromTechnician = 1
    }

    [Guid("1B3605DA-7008-4FA9-86A3-CE2F71659425")]
    [TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.BoSubPeriodTypeEnum")]
    public enum BoSubPeriodTypeEnum
    {
        spt_Year = 0,
        spt_Quarters = 1,
        spt_Months = 2,
        spt_Days = 3
    }

    /// <summary>
    /// ln_Null is 0, so an unassigned language field reads as ln_Null. The values skip 4 and 34
    /// (ln_Ukrainian is 33 and ln_TrdtnlChinese_Hk is 35), so Enum.IsDefined returns false for 4
    /// and 34. A loop over a numeric range cannot stand in for Enum.GetValues here.
    /// </summary>
    [Guid("EDD2E72E-0D52-4280-8964-01C383D2D377")]
    [TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.BoSuppLangs")]
    public enum BoSuppLangs
    {
        ln_Null = 0,
        ln_Hebrew = 1,
        ln_Spanish_Ar = 2,
        ln_English = 3,
        ln_Polish = 5,
        ln_English_Sg = 6,
        ln_Spanish_Pa = 7,
        ln_English_Gb = 8,
        ln_German = 9,
        ln_Serbian = 10,
        ln_Danish = 11,
        ln_Norwegian = 12,
        ln_Italian = 13,
        ln_Hungarian = 14,
        ln_Chinese = 15,
        ln_Dutch = 16,
        ln_Finnish = 17,
        ln_Greek = 18,
        ln_Portuguese = 19,
        ln_Swedish = 20,
        ln_English_Cy = 21,
        ln_French = 22,
        ln_Spanish = 23,
        ln_Russian = 24,
        ln_Spanish_La = 25,
        ln_Czech_Cz = 26,
        ln_Slovak_Sk = 27,
        ln_Korean_Kr = 28,
        ln_Portuguese_Br = 29,
        ln_Japanese_Jp = 30,
        ln_Turkish_Tr = 31,
        ln_Arabic = 32,
        ln_Ukrainian = 33,
        ln_TrdtnlChinese_Hk = 35
    }

    [Guid("6A191986-44F8-43C3-A517-6DBC9FC4E254")]
    [TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.BoSvcCallPriorities")]
    public enum BoSvcCallPriorities
    {
        /// <summary>
        /// Values rise from low to high, so the numeric comparison scp_High &gt; scp_Medium &gt;
        /// scp_Low matches the names.
        /// </summary>
        scp_Low = 0,
        scp_Medium = 1,
        scp_High = 2
    }

    [Guid("3818F308-C01F-4A93-B6BD-A3015846E7CF")]
    [TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.BoSvcContractStatus")]
    public enum BoSvcContractStatus
    {
        /// <summary>
        /// scs_Approved is 0, so a default BoSvcContractStatus reads as approved, not as scs_Draft
        /// (2).
        /// </summary>
        scs_Approved = 0,
        scs_Frozen = 1,
        scs_Draft = 2,
        scs_Terminated = 3
    }

    /// <summary>
    /// The values are neither contiguous nor in declaration order: edt_CreditMemo (14) is declared
    /// after edt_StockTransfer (67). Enum.GetValues returns them sorted by value, so that list
    /// starts 13, 14, 15. No member is 0, so default(BoSvcEpxDocTypes) has no name.
    /// </summary>
    [Guid("065477E1-50F6-407F-9A48-E133C8F0C4CC")]
    [TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.BoSvcEpxDocTypes")]
    public enum BoSvcEpxDocTypes
    {
        edt_Invoice = 13,
        edt_Delivery = 15,
        edt_Return = 16,
        edt_StockTransfer = 67,
        edt_CreditMemo = 14,
        edt_Order = 17,
        edt_Quotation = 23,
        edt_AP_Invoice = 18,
        edt_AP_CreditMemo = 19,
        edt_GoodsReceipt = 20,
        edt_GoodsReturn = 21,
        edt_PurchaseOrder = 22,
        /// <summary>
        /// 540000006 and 234000031 are still below int.MaxValue (2147483647), so these members fit
        /// the default int underlying type without overflow.
        /// </summary>
        edt_PurchaseQuotation = 540000006,
        /// <summary>
        /// edt_AR_CorrectionInvoice (165) is declared before edt_AP_CorrectionInvoice (163), which
        /// is another case where declaration order and numeric order differ.
        /// </summary>
        edt_AR_CorrectionInvoice = 165,
        edt_AP_CorrectionInvoice = 163,
        edt_Return_Request = 234000031,
        edt_Goods_Return_Request = 234000032
    }

    [Guid("4940D455-EBBC-45E6-97CB-C53DC58F50B2")]
    [TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.BoSvcExpPartTypes")]
    public enum BoSvcExpPartTypes
    {
        sep_Inventory = 0,
        sep_NonInventory = 1
    }

    [Guid("29F7C0DC-4864-4130-A1A5-FAFA7095123A")]
    [TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.BoTCDConditionEnum")]
    public enum BoTCDConditionEnum
    {
        /// <summary>
        /// tcdcNone is 0, so an unset condition means none. The remaining members run without gaps
        /// from 1 to 20.
        /// </summary>
        tcdcNone = 0,
        tcdcFederalTaxID = 1,
        tcdcShipToAddress = 2,
        tcdcShipToStreePOBox = 3,
        tcdcShipToCity = 4,
        tcdcShipToZipCode = 5,
        tcdcShipToCounty = 6,
        tcdcShipToState = 7,
        tcdcShipToCountry = 8,
        tcdcItem = 9,
        tcdcItemGroup = 10,
        tcdcBusinessPartner = 11,
        tcdcCustomerGroup = 12,
        tcdcVendorGroup = 13,
        tcdcWarehouse = 14,
        tcdcGLAccount = 15,
        tcdcCustomerEquTax = 16,
        tcdcTaxStatus = 17,
        tcdcFreight = 18,
        tcdcUDF = 19,
        tcdcBranchNumber = 20
    }

    [Guid("11AA38EE-F253-4715-8CD7-04ACC9F10626")]
    [TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.BoTCDDocumentTypeEnum")]
    public enum BoTCDDocumentTypeEnum
    {
        /// <summary>
        /// tcddtItemAndService (2) is its own value, not the bitwise OR of tcddtItem (0) and
        /// tcddtService (1). The enum has no Flags attribute, so do not combine these with |.
        /// </summary>
        tcddtItem = 0,
        tcddtService = 1,
        tcddtItemAndService = 2
    }

    [Guid("AF26B233-DFE2-47D8-9FD3-A487BC4C03F5")]
    [TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.BoTaxInvoiceTypes")]
    public enum BoTaxInvoiceTypes
    {
        /// <summary>
        /// The seven values run 0 to 6 with no gaps. botit_Invoice is 0, so it is what a default
        /// value reads as.
        /// </summary>
        botit_Invoice = 0,
        botit_Payment = 1,
        botit_JournalEntry = 2,
        botit_CorrectionInvoice = 3,
        botit_DownPayment = 4,
        botit_AlterationInvoice = 5,
        botit_AlterationCorrectionInvoice = 6
    }

    [Guid("C4980024-1FC8-4FBD-B939-42E2AEBBDDB7")]
    [TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.BoTaxPostAccEnum")]
    public enum BoTaxPostAccEnum
    {
        tpa_Default = 0,
        tpa_SalesTaxAccount = 1,
        tpa_PurchaseTaxAccount = 2
    }

    [Guid("7BD18049-ED5E-4F9F-AA86-EE950DD6C009")]
    [TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.BoTaxRoundingRuleTypes")]
    public enum BoTaxRoundingRuleTypes
    {
        /// <summary>
        /// trr_CompanyDefault is last (3) rather than 0, so an unassigned field rounds down
        /// (trr_RoundDown), not by the company default.
        /// </summary>
        trr_RoundDown = 0,
        trr_RoundUp = 1,
        trr_RoundOff = 2,
        trr_CompanyDefault = 3
    }

    [Guid("806D9F6D-0050-4919-9631-79C2A13F0D3A")]
    [TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.BoTaxTypes")]
    public enum BoTaxTypes
    {
        /// <summary>
        /// tt_Yes is 0, so a default BoTaxTypes reads as taxable. The tt_ prefix also appears in
        /// BoTimeTemplate; the two are separate types and an explicit cast between them only
        /// carries the number.
        /// </summary>
        tt_Yes = 0,
        tt_No = 1,
        tt_UseTax = 2,
        tt_OffsetTax = 3
    }

    [Guid("8D3F32A7-FADE-4807-8468-44E75E7B51B0")]
    [TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.BoTimeTemplate")]
    public enum BoTimeTemplate
    {
        /// <summary>
        /// tt_24H is 0, so an unset time template reads as the 24-hour form.
        /// </summary>
        tt_24H = 0,
        tt_12H = 1
    }
}
