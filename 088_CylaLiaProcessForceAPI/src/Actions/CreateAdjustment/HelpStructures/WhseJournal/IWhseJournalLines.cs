/*
 * Describes warehouse journal rows as one object that is both the cursor and the row type.
 * Properties act on the current row chosen by SetCurrentLine, Add appends a row, Count gives the
 * row total, and GetEnumerator yields each row as an IWhseJournalLines so foreach works. Unlike
 * IWhseJournal, every field here is settable, so rows can be built up field by field before use.
 */
using System;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Actions.CreateAdjustment.HelpStructures.WhseJournal
{
    using CylaLia.ProcessForce.API.Core;

    internal interface IWhseJournalLines
    {
        int TransNum { get; set; }
        /// <summary>
        /// TransType is an int here but a string on IWhseJournal, so values passed between the two
        /// need converting.
        /// </summary>
        int TransType { get; set; }
        int CreatedBy { get; set; }

        /// <summary>
        /// BASE_REF is a string, while the journal entry's U_BaseRef is an int.
        /// </summary>
        string BASE_REF { get; set; }
        int DocLineNum { get; set; }

        DateTime DocDate { get; set; }

        DateTime DocDueDate { get; set; }

        string CardCode { get; set; }

        string CardName { get; set; }

        string Ref1 { get; set; }

        string Ref2 { get; set; }

        string Comments { get; set; }

        string JrnlMemo { get; set; }


        /// <summary>
        /// DocTime is held as an int, not a DateTime like DocDate and DocDueDate.
        /// </summary>
        int DocTime { get; set; }
        string ItemCode { get; set; }

        string Dscription { get; set; }

        double InQty { get; set; }

        double OutQty { get; set; }

        double Price { get; set; }

        string Currency { get; set; }

        double Rate { get; set; }

        string VendorNum { get; set; }

        string SerialNum { get; set; }

        string Warehouse { get; set; }

        string TreeType { get; set; }

        int SlpCode { get; set; }

        DateTime TaxDate { get; set; }

        string DataSource { get; set; }

        string PrjCode { get; set; }

        int UserSign { get; set; }

        string BlockNum { get; set; }

        string ImportLog { get; set; }

        string UseDocPric { get; set; }

        int Location { get; set; }

        double CalcPrice { get; set; }

        double OpenQty { get; set; }

        int Instance { get; set; }

        int LastInst { get; set; }

        double RevalTotal { get; set; }

        string BaseCurr { get; set; }

        int ApplObj { get; set; }

        int AppObjAbs { get; set; }
        string AppObjType { get; set; }

        /// <summary>
        /// Account codes are strings, and their amounts are separate doubles: IOffIncAcc goes with
        /// IOffIncVal, DOffDecAcc with DOffDecVal, DecAcc with DecVal, WipVarAcc with WipVarVal and
        /// IncAct with IncVal.
        /// </summary>
        string StockAct { get; set; }

        string TrnsfrAct { get; set; }

        string PriceDifAc { get; set; }

        string VarianceAc { get; set; }

        string ReturnAct { get; set; }

        string ExcRateAct { get; set; }

        string ClearAct { get; set; }

        string CostAct { get; set; }

        string WipAct { get; set; }

        double Balance { get; set; }

        DateTime CreateDate { get; set; }

        int BaseLine { get; set; }

        double TransValue { get; set; }

        double PriceDiff { get; set; }

        int TransSeq { get; set; }

        string InvntAct { get; set; }

        string RemMethod { get; set; }

        double OpenValue { get; set; }

        int SubLineNum { get; set; }

        int AppObjLine { get; set; }

        double Expenses { get; set; }

        double OpenExp { get; set; }

        double Allocation { get; set; }

        double OpenAlloc { get; set; }

        double ExpAlloc { get; set; }

        double OExpAlloc { get; set; }

        double OpenPDiff { get; set; }

        double ExchDiff { get; set; }

        double OpenEDiff { get; set; }

        double NegInvAdjs { get; set; }

        double OpenNegInv { get; set; }

        string NegStckAct { get; set; }

        int BTransVal { get; set; }

        double VarVal { get; set; }

        double BExpVal { get; set; }

        double CogsVal { get; set; }

        double BNegAVal { get; set; }

        string IOffIncAcc { get; set; }

        double IOffIncVal { get; set; }

        string DOffDecAcc { get; set; }

        double DOffDecVal { get; set; }

        string DecAcc { get; set; }

        double DecVal { get; set; }

        double WipVal { get; set; }

        string WipVarAcc { get; set; }

        double WipVarVal { get; set; }

        string IncAct { get; set; }

        double IncVal { get; set; }

        string ExpCAcc { get; set; }

        string CostMethod { get; set; }

        string OcrCode { get; set; }

        int BaseQty { get; set; }

        int PrevTrans { get; set; }

        int HTransSeq { get; set; }

        string OcrCode2 { get; set; }

        string OcrCode3 { get; set; }

        string OcrCode4 { get; set; }

        string OcrCode5 { get; set; }

        int Count { get; }

        /// <summary>
        /// Set the cursor with SetCurrentLine before reading fields, and use Add to extend the
        /// rows. GetEnumerator returns List&lt;IWhseJournalLines&gt;.Enumerator, a struct that only
        /// a List can produce, so an implementation must keep its rows in a List.
        /// </summary>
        void SetCurrentLine(int line);
        void Add();
        /// <summary>
        /// Enumerates the rows, so the lines can be walked with foreach.
        /// </summary>
        List<IWhseJournalLines>.Enumerator GetEnumerator();
    }
}
