/*
 * Holds journal rows read from a recordset, using one class in two roles: a master that owns a
 * list of child objects and a cursor, and children that each keep one row in private fields. On a
 * master, each property getter and setter is forwarded to the child at the cursor, so callers pick
 * a row with SetCurrentLine and then read or write fields as if the master were that row. GetData
 * fills a master by clearing the list, adding one child per record and copying each column into
 * the child's property of the same name by reflection. Rows can also be walked with foreach
 * through GetEnumerator, or built by hand with Add followed by SetCurrentLine(Count - 1).
 */
using CylaLia.Core.DI.Database;
using System;
using System.Collections.Generic;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Actions.CreateAdjustment.HelpStructures.WhseJournal
{
    /// <summary>
    /// Applies PostSharp's logging aspect to the class; nothing in the class body logs on its own.
    /// </summary>
    [Log]
    internal class WhseJournalLines : IWhseJournalLines
    {
        /// <summary>
        /// Each property below pairs a private field with an accessor of the same shape: on a
        /// master it reads or writes the child at currentLine and leaves its own field unused,
        /// while on a child it reads or writes the field.
        /// </summary>
        private Int32 _transNum;
        /// <summary>
        /// On a master, reading or writing before SetCurrentLine has chosen a valid index throws
        /// ArgumentOutOfRangeException from the list indexer, since currentLine starts at -1; e.g.
        /// with Count 2, TransNum works only while the cursor is 0 or 1.
        /// </summary>
        public Int32 TransNum { get => master ? lines[currentLine].TransNum : _transNum; set { if (master) lines[currentLine].TransNum = value; else this._transNum = value; } }


        private Int32 _transType;
        public Int32 TransType { get => master ? lines[currentLine].TransType : _transType; set { if (master) lines[currentLine].TransType = value; else this._transType = value; } }

        private Int32 _createdBy;
        public Int32 CreatedBy { get => master ? lines[currentLine].CreatedBy : _createdBy; set { if (master) lines[currentLine].CreatedBy = value; else this._createdBy = value; } }
        private String _bASE_REF;
        /// <summary>
        /// GetData finds each property with GetProperty(column), which matches names
        /// case-sensitively, so renaming a property such as BASE_REF stops the column of that name
        /// from loading and makes GetData return false.
        /// </summary>
        public String BASE_REF { get => master ? lines[currentLine].BASE_REF : _bASE_REF; set { if (master) lines[currentLine].BASE_REF = value; else this._bASE_REF = value; } }

        private Int32 _docLineNum;
        public Int32 DocLineNum { get => master ? lines[currentLine].DocLineNum : _docLineNum; set { if (master) lines[currentLine].DocLineNum = value; else this._docLineNum = value; } }
        private DateTime _docDate;
        /// <summary>
        /// DateTime is a value type, so a child never filled for this column reads as
        /// DateTime.MinValue rather than null; the Int32 and Double properties likewise read as 0.
        /// </summary>
        public DateTime DocDate { get => master ? lines[currentLine].DocDate : _docDate; set { if (master) lines[currentLine].DocDate = value; else this._docDate = value; } }
        private DateTime _docDueDate;
        public DateTime DocDueDate { get => master ? lines[currentLine].DocDueDate : _docDueDate; set { if (master) lines[currentLine].DocDueDate = value; else this._docDueDate = value; } }
        private String _cardCode;
        /// <summary>
        /// String properties start as null on a new child, so a column absent from the query leaves
        /// its property null after GetData.
        /// </summary>
        public String CardCode { get => master ? lines[currentLine].CardCode : _cardCode; set { if (master) lines[currentLine].CardCode = value; else this._cardCode = value; } }
        private String _cardName;
        public String CardName { get => master ? lines[currentLine].CardName : _cardName; set { if (master) lines[currentLine].CardName = value; else this._cardName = value; } }
        private String _ref1;
        public String Ref1 { get => master ? lines[currentLine].Ref1 : _ref1; set { if (master) lines[currentLine].Ref1 = value; else this._ref1 = value; } }
        private String _ref2;
        public String Ref2 { get => master ? lines[currentLine].Ref2 : _ref2; set { if (master) lines[currentLine].Ref2 = value; else this._ref2 = value; } }
        private String _comments;
        public String Comments { get => master ? lines[currentLine].Comments : _comments; set { if (master) lines[currentLine].Comments = value; else this._comments = value; } }
        private String _jrnlMemo;
        public String JrnlMemo { get => master ? lines[currentLine].JrnlMemo : _jrnlMemo; set { if (master) lines[currentLine].JrnlMemo = value; else this._jrnlMemo = value; } }
        private Int32 _docTime;
        public Int32 DocTime { get => master ? lines[currentLine].DocTime : _docTime; set { if (master) lines[currentLine].DocTime = value; else this._docTime = value; } }
        private String _itemCode;
        public String ItemCode { get => master ? lines[currentLine].ItemCode : _itemCode; set { if (master) lines[currentLine].ItemCode = value; else this._itemCode = value; } }
        private String _dscription;
        public String Dscription { get => master ? lines[currentLine].Dscription : _dscription; set { if (master) lines[currentLine].Dscription = value; else this._dscription = value; } }
        private Double _inQty;
        /// <summary>
        /// GetData assigns the boxed recordset value directly, so the value must be one reflection
        /// can assign to a Double, or the whole load ends with false.
        /// </summary>
        public Double InQty { get => master ? lines[currentLine].InQty : _inQty; set { if (master) lines[currentLine].InQty = value; else this._inQty = value; } }
        private Double _outQty;
        public Double OutQty { get => master ? lines[currentLine].OutQty : _outQty; set { if (master) lines[currentLine].OutQty = value; else this._outQty = value; } }
        private Double _price;
        public Double Price { get => master ? lines[currentLine].Price : _price; set { if (master) lines[currentLine].Price = value; else this._price = value; } }
        private String _currency;
        public String Currency { get => master ? lines[currentLine].Currency : _currency; set { if (master) lines[currentLine].Currency = value; else this._currency = value; } }
        private Double _rate;
        public Double Rate { get => master ? lines[currentLine].Rate : _rate; set { if (master) lines[currentLine].Rate = value; else this._rate = value; } }
        private String _vendorNum;
        public String VendorNum { get => master ? lines[currentLine].VendorNum : _vendorNum; set { if (master) lines[currentLine].VendorNum = value; else this._vendorNum = value; } }
        private String _serialNum;
        public String SerialNum { get => master ? lines[currentLine].SerialNum : _serialNum; set { if (master) lines[currentLine].SerialNum = value; else this._serialNum = value; } }
        private String _warehouse;
        public String Warehouse { get => master ? lines[currentLine].Warehouse : _warehouse; set { if (master) lines[currentLine].Warehouse = value; else this._warehouse = value; } }
        private String _treeType;
        public String TreeType { get => master ? lines[currentLine].TreeType : _treeType; set { if (master) lines[currentLine].TreeType = value; else this._treeType = value; } }
        private Int32 _slpCode;
        public Int32 SlpCode { get => master ? lines[currentLine].SlpCode : _slpCode; set { if (master) lines[currentLine].SlpCode = value; else this._slpCode = value; } }
        private DateTime _taxDate;
        public DateTime TaxDate { get => master ? lines[currentLine].TaxDate : _taxDate; set { if (master) lines[currentLine].TaxDate = value; else this._taxDate = value; } }
        private String _dataSource;
        public String DataSource { get => master ? lines[currentLine].DataSource : _dataSource; set { if (master) lines[currentLine].DataSource = value; else this._dataSource = value; } }
        private String _prjCode;
        public String PrjCode { get => master ? lines[currentLine].PrjCode : _prjCode; set { if (master) lines[currentLine].PrjCode = value; else this._prjCode = value; } }
        private Int32 _userSign;
        public Int32 UserSign { get => master ? lines[currentLine].UserSign : _userSign; set { if (master) lines[currentLine].UserSign = value; else this._userSign = value; } }
        private String _blockNum;
        public String BlockNum { get => master ? lines[currentLine].BlockNum : _blockNum; set { if (master) lines[currentLine].BlockNum = value; else this._blockNum = value; } }
        private String _importLog;
        public String ImportLog { get => master ? lines[currentLine].ImportLog : _importLog; set { if (master) lines[currentLine].ImportLog = value; else this._importLog = value; } }
        private String _useDocPric;
        public String UseDocPric { get => master ? lines[currentLine].UseDocPric : _useDocPric; set { if (master) lines[currentLine].UseDocPric = value; else this._useDocPric = value; } }
        private Int32 _location;
        public Int32 Location { get => master ? lines[currentLine].Location : _location; set { if (master) lines[currentLine].Location = value; else this._location = value; } }
        private Double _calcPrice;
        public Double CalcPrice { get => master ? lines[currentLine].CalcPrice : _calcPrice; set { if (master) lines[currentLine].CalcPrice = value; else this._calcPrice = value; } }
        private Double _openQty;
        public Double OpenQty { get => master ? lines[currentLine].OpenQty : _openQty; set { if (master) lines[currentLine].OpenQty = value; else this._openQty = value; } }
        private Int32 _instance;
        public Int32 Instance { get => master ? lines[currentLine].Instance : _instance; set { if (master) lines[currentLine].Instance = value; else this._instance = value; } }
        private Int32 _lastInst;
        public Int32 LastInst { get => master ? lines[currentLine].LastInst : _lastInst; set { if (master) lines[currentLine].LastInst = value; else this._lastInst = value; } }
        private Double _revalTotal;
        public Double RevalTotal { get => master ? lines[currentLine].RevalTotal : _revalTotal; set { if (master) lines[currentLine].RevalTotal = value; else this._revalTotal = value; } }
        private String _baseCurr;
        public String BaseCurr { get => master ? lines[currentLine].BaseCurr : _baseCurr; set { if (master) lines[currentLine].BaseCurr = value; else this._baseCurr = value; } }
        private Int32 _applObj;
        public Int32 ApplObj { get => master ? lines[currentLine].ApplObj : _applObj; set { if (master) lines[currentLine].ApplObj = value; else this._applObj = value; } }
        private Int32 _appObjAbs;
        public Int32 AppObjAbs { get => master ? lines[currentLine].AppObjAbs : _appObjAbs; set { if (master) lines[currentLine].AppObjAbs = value; else this._appObjAbs = value; } }
        private String _appObjType;
        public String AppObjType { get => master ? lines[currentLine].AppObjType : _appObjType; set { if (master) lines[currentLine].AppObjType = value; else this._appObjType = value; } }
        private String _stockAct;
        public String StockAct { get => master ? lines[currentLine].StockAct : _stockAct; set { if (master) lines[currentLine].StockAct = value; else this._stockAct = value; } }
        private String _trnsfrAct;
        public String TrnsfrAct { get => master ? lines[currentLine].TrnsfrAct : _trnsfrAct; set { if (master) lines[currentLine].TrnsfrAct = value; else this._trnsfrAct = value; } }
        private String _priceDifAc;
        public String PriceDifAc { get => master ? lines[currentLine].PriceDifAc : _priceDifAc; set { if (master) lines[currentLine].PriceDifAc = value; else this._priceDifAc = value; } }
        private String _varianceAc;
        public String VarianceAc { get => master ? lines[currentLine].VarianceAc : _varianceAc; set { if (master) lines[currentLine].VarianceAc = value; else this._varianceAc = value; } }
        private String _returnAct;
        public String ReturnAct { get => master ? lines[currentLine].ReturnAct : _returnAct; set { if (master) lines[currentLine].ReturnAct = value; else this._returnAct = value; } }
        private String _excRateAct;
        public String ExcRateAct { get => master ? lines[currentLine].ExcRateAct : _excRateAct; set { if (master) lines[currentLine].ExcRateAct = value; else this._excRateAct = value; } }
        private String _clearAct;
        public String ClearAct { get => master ? lines[currentLine].ClearAct : _clearAct; set { if (master) lines[currentLine].ClearAct = value; else this._clearAct = value; } }
        private String _costAct;
        public String CostAct { get => master ? lines[currentLine].CostAct : _costAct; set { if (master) lines[currentLine].CostAct = value; else this._costAct = value; } }
        private String _wipAct;
        public String WipAct { get => master ? lines[currentLine].WipAct : _wipAct; set { if (master) lines[currentLine].WipAct = value; else this._wipAct = value; } }
        private Double _balance;
        public Double Balance { get => master ? lines[currentLine].Balance : _balance; set { if (master) lines[currentLine].Balance = value; else this._balance = value; } }
        private DateTime _createDate;
        public DateTime CreateDate { get => master ? lines[currentLine].CreateDate : _createDate; set { if (master) lines[currentLine].CreateDate = value; else this._createDate = value; } }
        private Int32 _baseLine;
        public Int32 BaseLine { get => master ? lines[currentLine].BaseLine : _baseLine; set { if (master) lines[currentLine].BaseLine = value; else this._baseLine = value; } }
        private Double _transValue;
        public Double TransValue { get => master ? lines[currentLine].TransValue : _transValue; set { if (master) lines[currentLine].TransValue = value; else this._transValue = value; } }
        private Double _priceDiff;
        public Double PriceDiff { get => master ? lines[currentLine].PriceDiff : _priceDiff; set { if (master) lines[currentLine].PriceDiff = value; else this._priceDiff = value; } }
        private Int32 _transSeq;
        public Int32 TransSeq { get => master ? lines[currentLine].TransSeq : _transSeq; set { if (master) lines[currentLine].TransSeq = value; else this._transSeq = value; } }
        private String _invntAct;
        public String InvntAct { get => master ? lines[currentLine].InvntAct : _invntAct; set { if (master) lines[currentLine].InvntAct = value; else this._invntAct = value; } }
        private String _remMethod;
        public String RemMethod { get => master ? lines[currentLine].RemMethod : _remMethod; set { if (master) lines[currentLine].RemMethod = value; else this._remMethod = value; } }
        private Double _openValue;
        public Double OpenValue { get => master ? lines[currentLine].OpenValue : _openValue; set { if (master) lines[currentLine].OpenValue = value; else this._openValue = value; } }
        private Int32 _subLineNum;
        public Int32 SubLineNum { get => master ? lines[currentLine].SubLineNum : _subLineNum; set { if (master) lines[currentLine].SubLineNum = value; else this._subLineNum = value; } }
        private Int32 _appObjLine;
        public Int32 AppObjLine { get => master ? lines[currentLine].AppObjLine : _appObjLine; set { if (master) lines[currentLine].AppObjLine = value; else this._appObjLine = value; } }
        private Double _expenses;
        public Double Expenses { get => master ? lines[currentLine].Expenses : _expenses; set { if (master) lines[currentLine].Expenses = value; else this._expenses = value; } }
        private Double _openExp;
        public Double OpenExp { get => master ? lines[currentLine].OpenExp : _openExp; set { if (master) lines[currentLine].OpenExp = value; else this._openExp = value; } }
        private Double _allocation;
        public Double Allocation { get => master ? lines[currentLine].Allocation : _allocation; set { if (master) lines[currentLine].Allocation = value; else this._allocation = value; } }
        private Double _openAlloc;
        public Double OpenAlloc { get => master ? lines[currentLine].OpenAlloc : _openAlloc; set { if (master) lines[currentLine].OpenAlloc = value; else this._openAlloc = value; } }
        private Double _expAlloc;
        public Double ExpAlloc { get => master ? lines[currentLine].ExpAlloc : _expAlloc; set { if (master) lines[currentLine].ExpAlloc = value; else this._expAlloc = value; } }
        private Double _oExpAlloc;
        public Double OExpAlloc { get => master ? lines[currentLine].OExpAlloc : _oExpAlloc; set { if (master) lines[currentLine].OExpAlloc = value; else this._oExpAlloc = value; } }
        private Double _openPDiff;
        public Double OpenPDiff { get => master ? lines[currentLine].OpenPDiff : _openPDiff; set { if (master) lines[currentLine].OpenPDiff = value; else this._openPDiff = value; } }
        private Double _exchDiff;
        public Double ExchDiff { get => master ? lines[currentLine].ExchDiff : _exchDiff; set { if (master) lines[currentLine].ExchDiff = value; else this._exchDiff = value; } }
        private Double _openEDiff;
        public Double OpenEDiff { get => master ? lines[currentLine].OpenEDiff : _openEDiff; set { if (master) lines[currentLine].OpenEDiff = value; else this._openEDiff = value; } }
        private Double _negInvAdjs;
        public Double NegInvAdjs { get => master ? lines[currentLine].NegInvAdjs : _negInvAdjs; set { if (master) lines[currentLine].NegInvAdjs = value; else this._negInvAdjs = value; } }
        private Double _openNegInv;
        public Double OpenNegInv { get => master ? lines[currentLine].OpenNegInv : _openNegInv; set { if (master) lines[currentLine].OpenNegInv = value; else this._openNegInv = value; } }
        private String _negStckAct;
        public String NegStckAct { get => master ? lines[currentLine].NegStckAct : _negStckAct; set { if (master) lines[currentLine].NegStckAct = value; else this._negStckAct = value; } }
        private Int32 _bTransVal;
        public Int32 BTransVal { get => master ? lines[currentLine].BTransVal : _bTransVal; set { if (master) lines[currentLine].BTransVal = value; else this._bTransVal = value; } }
        private Double _varVal;
        public Double VarVal { get => master ? lines[currentLine].VarVal : _varVal; set { if (master) lines[currentLine].VarVal = value; else this._varVal = value; } }
        private Double _bExpVal;
        public Double BExpVal { get => master ? lines[currentLine].BExpVal : _bExpVal; set { if (master) lines[currentLine].BExpVal = value; else this._bExpVal = value; } }
        private Double _cogsVal;
        public Double CogsVal { get => master ? lines[currentLine].CogsVal : _cogsVal; set { if (master) lines[currentLine].CogsVal = value; else this._cogsVal = value; } }
        private Double _bNegAVal;
        public Double BNegAVal { get => master ? lines[currentLine].BNegAVal : _bNegAVal; set { if (master) lines[currentLine].BNegAVal = value; else this._bNegAVal = value; } }
        private String _iOffIncAcc;
        public String IOffIncAcc { get => master ? lines[currentLine].IOffIncAcc : _iOffIncAcc; set { if (master) lines[currentLine].IOffIncAcc = value; else this._iOffIncAcc = value; } }
        private Double _iOffIncVal;
        public Double IOffIncVal { get => master ? lines[currentLine].IOffIncVal : _iOffIncVal; set { if (master) lines[currentLine].IOffIncVal = value; else this._iOffIncVal = value; } }
        private String _dOffDecAcc;
        public String DOffDecAcc { get => master ? lines[currentLine].DOffDecAcc : _dOffDecAcc; set { if (master) lines[currentLine].DOffDecAcc = value; else this._dOffDecAcc = value; } }
        private Double _dOffDecVal;
        public Double DOffDecVal { get => master ? lines[currentLine].DOffDecVal : _dOffDecVal; set { if (master) lines[currentLine].DOffDecVal = value; else this._dOffDecVal = value; } }
        private String _decAcc;
        public String DecAcc { get => master ? lines[currentLine].DecAcc : _decAcc; set { if (master) lines[currentLine].DecAcc = value; else this._decAcc = value; } }
        private Double _decVal;
        public Double DecVal { get => master ? lines[currentLine].DecVal : _decVal; set { if (master) lines[currentLine].DecVal = value; else this._decVal = value; } }
        private Double _wipVal;
        public Double WipVal { get => master ? lines[currentLine].WipVal : _wipVal; set { if (master) lines[currentLine].WipVal = value; else this._wipVal = value; } }
        private String _wipVarAcc;
        public String WipVarAcc { get => master ? lines[currentLine].WipVarAcc : _wipVarAcc; set { if (master) lines[currentLine].WipVarAcc = value; else this._wipVarAcc = value; } }
        private Double _wipVarVal;
        public Double WipVarVal { get => master ? lines[currentLine].WipVarVal : _wipVarVal; set { if (master) lines[currentLine].WipVarVal = value; else this._wipVarVal = value; } }
        private String _incAct;
        public String IncAct { get => master ? lines[currentLine].IncAct : _incAct; set { if (master) lines[currentLine].IncAct = value; else this._incAct = value; } }
        private Double _incVal;
        public Double IncVal { get => master ? lines[currentLine].IncVal : _incVal; set { if (master) lines[currentLine].IncVal = value; else this._incVal = value; } }
        private String _expCAcc;
        public String ExpCAcc { get => master ? lines[currentLine].ExpCAcc : _expCAcc; set { if (master) lines[currentLine].ExpCAcc = value; else this._expCAcc = value; } }
        private String _costMethod;
        public String CostMethod { get => master ? lines[currentLine].CostMethod : _costMethod; set { if (master) lines[currentLine].CostMethod = value; else this._costMethod = value; } }
        private String _ocrCode;
        public String OcrCode { get => master ? lines[currentLine].OcrCode : _ocrCode; set { if (master) lines[currentLine].OcrCode = value; else this._ocrCode = value; } }
        private Int32 _baseQty;
        /// <summary>
        /// BaseQty is Int32, unlike the Double quantity fields, so a recordset value of type Double
        /// cannot be assigned here and GetData would return false.
        /// </summary>
        public Int32 BaseQty { get => master ? lines[currentLine].BaseQty : _baseQty; set { if (master) lines[currentLine].BaseQty = value; else this._baseQty = value; } }
        private Int32 _prevTrans;
        public Int32 PrevTrans { get => master ? lines[currentLine].PrevTrans : _prevTrans; set { if (master) lines[currentLine].PrevTrans = value; else this._prevTrans = value; } }
        private Int32 _hTransSeq;
        public Int32 HTransSeq { get => master ? lines[currentLine].HTransSeq : _hTransSeq; set { if (master) lines[currentLine].HTransSeq = value; else this._hTransSeq = value; } }
        private String _ocrCode2;
        public String OcrCode2 { get => master ? lines[currentLine].OcrCode2 : _ocrCode2; set { if (master) lines[currentLine].OcrCode2 = value; else this._ocrCode2 = value; } }
        private String _ocrCode3;
        public String OcrCode3 { get => master ? lines[currentLine].OcrCode3 : _ocrCode3; set { if (master) lines[currentLine].OcrCode3 = value; else this._ocrCode3 = value; } }
        private String _ocrCode4;
        public String OcrCode4 { get => master ? lines[currentLine].OcrCode4 : _ocrCode4; set { if (master) lines[currentLine].OcrCode4 = value; else this._ocrCode4 = value; } }
        private String _ocrCode5;
        public String OcrCode5 { get => master ? lines[currentLine].OcrCode5 : _ocrCode5; set { if (master) lines[currentLine].OcrCode5 = value; else this._ocrCode5 = value; } }



        /// <summary>
        /// Cursor into lines; -1 means no row is selected. SetCurrentLine sets it without any range
        /// check, and a successful GetData leaves it on the last row loaded.
        /// </summary>
        private int currentLine = -1;

        /// <summary>
        /// Chooses the role: true makes each property forward to lines[currentLine], false makes
        /// the instance a plain row. Only the bool constructor sets it, so the parameterless
        /// constructor yields false.
        /// </summary>
        private bool master;

        /// <summary>
        /// Gives the child object at the cursor rather than copies of its values; GetData writes
        /// into this object by reflection. Throws when currentLine is outside 0 to Count - 1.
        /// </summary>
        public IWhseJournalLines Lines => lines[currentLine];
        /// <summary>
        /// Number of child rows; on a child, whose list is never created, this throws
        /// NullReferenceException.
        /// </summary>
        public int Count => lines.Count;
        /// <summary>
        /// Owned list of children; it exists on a master and on an instance made with the
        /// parameterless constructor, but stays null on a child created by Add.
        /// </summary>
        private List<IWhseJournalLines> lines;

        /// <summary>
        /// Leaves master false while still creating the list, so Add, Clear, GetData and foreach
        /// fill and walk the list, but the properties read and write this object's own fields
        /// instead of the current child's.
        /// </summary>
        public WhseJournalLines()
        {
            this.lines = new List<IWhseJournalLines>();
        }
        /// <summary>
        /// Add builds children through this constructor with false, so each child holds its values
        /// in its own fields and never forwards to a list of its own.
        /// </summary>
        public WhseJournalLines(bool master)
        {
            // Only a master gets a list; on a child, Add, Clear, Count, Lines and GetEnumerator
            // throw NullReferenceException, and GetData returns false when records exist because
            // its Clear call throws inside the try.
            if (master)
                this.lines = new List<IWhseJournalLines>();
            this.master = master;
        }


        /// <summary>
        /// Does not check the index; a bad value surfaces only at the next property access or Lines
        /// read. After Add, the new child sits at Count - 1, which is the index to pass here before
        /// writing its fields.
        /// </summary>
        public void SetCurrentLine(int line)
        {
            currentLine = line;
        }

        /// <summary>
        /// Appends an empty child without moving the cursor, so a property write right after Add
        /// still lands on the previously selected row until SetCurrentLine is called.
        /// </summary>
        public void Add()
        {
            lines.Add(new WhseJournalLines(false));
        }

        /// <summary>
        /// Empties the list but keeps currentLine, which then points past the end until
        /// SetCurrentLine or GetData resets it.
        /// </summary>
        public void Clear()
        {
            lines.Clear();
        }
        /// <summary>
        /// Returns true only when at least one record was read and every column of every record was
        /// copied; any exception inside is swallowed and reported as false.
        /// </summary>
        public bool GetData(CTRecordset oRecordSet)
        {
            try
            {
                // An empty recordset returns false before Clear runs, so rows from an earlier load
                // stay in the list and the cursor is unchanged.
                if (oRecordSet.RecordCount <= 0)
                    return false;
                // Clearing here makes a successful call replace earlier contents instead of
                // appending to them.
                this.Clear();
                // currentRow tracks the index of the next child; e.g. for three records it hands
                // out 0, 1 and 2, leaving Count at 3 and the cursor on index 2.
                var currentRow = 0;
                // Rewinds so reading starts at the first record even if the recordset was already
                // moved.
                oRecordSet.MoveFirst();

                while (!oRecordSet.EoF)
                {
                    this.Add();
                    // The post-increment passes the old value, so the cursor lands on the child
                    // Add just appended, starting at index 0.
                    this.SetCurrentLine(currentRow++);
                    // Copies each field of the record in recordset order; every column needs a
                    // matching property, extra properties are simply left at their defaults.
                    for (int i = 0; i <= oRecordSet.Fields.Count - 1; i++)
                    {
                        string column = oRecordSet.Fields.Item(i).Name;

                        // Looks up the property on the child's runtime type by the column name; an
                        // unknown column gives a null prop, and the SetValue call below then
                        // throws NullReferenceException, which the catch turns into false.
                        var prop = this.Lines.GetType().GetProperty(column);

                        var value = oRecordSet.Fields.Item(i).Value;
                        // Writes into the child itself, whose setter stores the value in its own
                        // field because the child is not a master. A value whose type the property
                        // cannot take makes SetValue throw ArgumentException and ends the load.
                        prop.SetValue(this.Lines, value, null);
                    }
                    // Advancing is what lets EoF eventually become true; without it the loop would
                    // keep adding children for the same record.
                    oRecordSet.MoveNext();
                }
                return true;
            }
            catch (Exception)
            {
                // On failure the list keeps the children added so far, including a partly filled
                // last one, and the cursor stays on it, so a false result does not mean the list
                // is empty.
                return false;
            }
        }

        /// <summary>
        /// Enumerates the live list, so adding or removing lines while walking it throws.
        /// </summary>
        public List<IWhseJournalLines>.Enumerator GetEnumerator()
        {
            // Yields the child objects in list order, independent of currentLine; foreach finds
            // this public method by name. Each item is a child, so its properties read its own
            // fields. On a child, lines is null and this call throws.
            return lines.GetEnumerator();
        }
    }
}
