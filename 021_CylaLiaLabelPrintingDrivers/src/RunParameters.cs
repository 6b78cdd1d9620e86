/*
 * Holds a fixed set of typed values in one mutable object that other code fills in and reads back:
 * 10 int, 30 string, 15 decimal and 10 DateTime numbered slots, plus a few named fields. Every
 * member is a private field exposed through a property whose getter returns it and whose setter
 * overwrites it, with no checks, conversions or side effects. There is no constructor, so each
 * value starts at its type's default until a caller assigns it, and properties can be set in any
 * order.
 */
using System;

namespace CylaLia.LabelPrinting.Drivers
{
    /// <summary>
    /// Has no methods beyond the accessors and no locking, so any rule about which slots must be
    /// set, or what they hold, lives in the code that uses this object.
    /// </summary>
    public class RunParameters
    {
        /// <summary>
        /// Starts at 0 and changes only when a caller assigns Counter; nothing here increments it.
        /// </summary>
        private int _Counter;
        /// <summary>
        /// The ten int slots default to 0, so a slot never assigned cannot be told apart from one
        /// set to 0.
        /// </summary>
        private int _IntPar1;
        private int _IntPar2;
        private int _IntPar3;
        private int _IntPar4;
        private int _IntPar5;
        private int _IntPar6;
        private int _IntPar7;
        private int _IntPar8;
        private int _IntPar9;
        private int _IntPar10;

        /// <summary>
        /// The thirty string slots default to null, not to an empty string, so readers that call
        /// string methods on an unassigned slot will get a NullReferenceException.
        /// </summary>
        private string _StringPar1;
        private string _StringPar2;
        private string _StringPar3;
        private string _StringPar4;
        private string _StringPar5;
        private string _StringPar6;
        private string _StringPar7;
        private string _StringPar8;
        private string _StringPar9;
        private string _StringPar10;
        private string _StringPar11;
        private string _StringPar12;
        private string _StringPar13;
        private string _StringPar14;
        private string _StringPar15;
        private string _StringPar16;
        private string _StringPar17;
        private string _StringPar18;
        private string _StringPar19;
        private string _StringPar20;
        private string _StringPar21;
        private string _StringPar22;
        private string _StringPar23;
        private string _StringPar24;
        private string _StringPar25;
        private string _StringPar26;
        private string _StringPar27;
        private string _StringPar28;
        private string _StringPar29;
        private string _StringPar30;

        /// <summary>
        /// Decimal slots default to 0m and keep whatever scale the caller passes, so 1.50m stays
        /// 1.50m and is not normalised to 1.5m.
        /// </summary>
        private decimal _NumericPar1;
        private decimal _NumericPar2;
        private decimal _NumericPar3;
        private decimal _NumericPar4;
        private decimal _NumericPar5;
        private decimal _NumericPar6;
        private decimal _NumericPar7;
        private decimal _NumericPar8;
        private decimal _NumericPar9;
        private decimal _NumericPar10;
        private decimal _NumericPar11;
        private decimal _NumericPar12;
        private decimal _NumericPar13;
        private decimal _NumericPar14;
        private decimal _NumericPar15;

        /// <summary>
        /// DateTime is a value type, so these slots are never null; an unassigned slot reads as
        /// DateTime.MinValue, which is the only way to spot that it was never set.
        /// </summary>
        private DateTime _DatePar1;
        private DateTime _DatePar2;
        private DateTime _DatePar3;
        private DateTime _DatePar4;
        private DateTime _DatePar5;
        private DateTime _DatePar6;
        private DateTime _DatePar7;
        private DateTime _DatePar8;
        private DateTime _DatePar9;
        private DateTime _DatePar10;

        /// <summary>
        /// Backs NoOfCopies; no range check exists, so 0 or a negative count is stored exactly as
        /// given.
        /// </summary>
        private int _NoC;
        /// <summary>
        /// Stored as given, with no lower or upper bound and no link to the copy count.
        /// </summary>
        private int _StartFrom;
        /// <summary>
        /// The only 64-bit field; an int assigned to RequestId widens without loss, but reading it
        /// back into an int needs a cast that, outside a checked context, silently drops the high
        /// bits.
        /// </summary>
        private long _RequestId;

        /// <summary>
        /// These string fields also start as null, so Status and Message stay null until some
        /// caller writes them.
        /// </summary>
        private string _TemplateCode;
        private string _PrinterCode;
        private string _Status;
        private string _Message;
        /// <summary>
        /// Backs RPKey and, like the other int fields, defaults to 0.
        /// </summary>
        private int _RPKey;
       
        /// <summary>
        /// Each property reads and writes only its own backing field, so setting one never affects
        /// another.
        /// </summary>
        public int Counter { get { return _Counter; } set { _Counter = value; } }
        public int IntPar1 { get { return _IntPar1; } set { _IntPar1 = value; } }
        public int IntPar2 { get { return _IntPar2; } set { _IntPar2 = value; } }
        public int IntPar3 { get { return _IntPar3; } set { _IntPar3 = value; } }
        public int IntPar4 { get { return _IntPar4; } set { _IntPar4 = value; } }
        public int IntPar5 { get { return _IntPar5; } set { _IntPar5 = value; } }
        public int IntPar6 { get { return _IntPar6; } set { _IntPar6 = value; } }
        public int IntPar7 { get { return _IntPar7; } set { _IntPar7 = value; } }
        public int IntPar8 { get { return _IntPar8; } set { _IntPar8 = value; } }
        public int IntPar9 { get { return _IntPar9; } set { _IntPar9 = value; } }
        public int IntPar10 { get { return _IntPar10; } set { _IntPar10 = value; } }

        /// <summary>
        /// Null and empty strings are accepted and stored unchanged; no trimming or length limit is
        /// applied.
        /// </summary>
        public string StringPar1 { get { return _StringPar1; } set { _StringPar1=value; } }
        public string StringPar2 { get { return _StringPar2; } set { _StringPar2 = value; } }
        public string StringPar3 { get { return _StringPar3; } set { _StringPar3 = value; } }
        public string StringPar4 { get { return _StringPar4; } set { _StringPar4 = value; } }
        public string StringPar5 { get { return _StringPar5; } set { _StringPar5 = value; } }
        public string StringPar6 { get { return _StringPar6; } set { _StringPar6 = value; } }
        public string StringPar7 { get { return _StringPar7; } set { _StringPar7 = value; } }
        public string StringPar8 { get { return _StringPar8; } set { _StringPar8 = value; } }
        public string StringPar9 { get { return _StringPar9; } set { _StringPar9 = value; } }
        public string StringPar10 { get { return _StringPar10; } set { _StringPar10 = value; } }
        public string StringPar11 { get { return _StringPar11; } set { _StringPar11 = value; } }
        public string StringPar12 { get { return _StringPar12; } set { _StringPar12 = value; } }
        public string StringPar13 { get { return _StringPar13; } set { _StringPar13 = value; } }
        public string StringPar14 { get { return _StringPar14; } set { _StringPar14 = value; } }
        public string StringPar15 { get { return _StringPar15; } set { _StringPar15 = value; } }
        public string StringPar16 { get { return _StringPar16; } set { _StringPar16 = value; } }
        public string StringPar17 { get { return _StringPar17; } set { _StringPar17 = value; } }
        public string StringPar18 { get { return _StringPar18; } set { _StringPar18 = value; } }
        public string StringPar19 { get { return _StringPar19; } set { _StringPar19 = value; } }
        public string StringPar20 { get { return _StringPar20; } set { _StringPar20 = value; } }
        public string StringPar21 { get { return _StringPar21; } set { _StringPar21 = value; } }
        public string StringPar22 { get { return _StringPar22; } set { _StringPar22 = value; } }
        public string StringPar23 { get { return _StringPar23; } set { _StringPar23 = value; } }
        public string StringPar24 { get { return _StringPar24; } set { _StringPar24 = value; } }
        public string StringPar25 { get { return _StringPar25; } set { _StringPar25 = value; } }
        public string StringPar26 { get { return _StringPar26; } set { _StringPar26 = value; } }
        public string StringPar27 { get { return _StringPar27; } set { _StringPar27 = value; } }
        public string StringPar28 { get { return _StringPar28; } set { _StringPar28 = value; } }
        public string StringPar29 { get { return _StringPar29; } set { _StringPar29 = value; } }
        public string StringPar30 { get { return _StringPar30; } set { _StringPar30 = value; } }

        /// <summary>
        /// Assignment stores the decimal as is, with no rounding or range check.
        /// </summary>
        public decimal NumericPar1 { get { return _NumericPar1; } set { _NumericPar1=value; } }
        public decimal NumericPar2 { get { return _NumericPar2; } set { _NumericPar2 = value; } }
        public decimal NumericPar3 { get { return _NumericPar3; } set { _NumericPar3 = value; } }
        public decimal NumericPar4 { get { return _NumericPar4; } set { _NumericPar4 = value; } }
        public decimal NumericPar5 { get { return _NumericPar5; } set { _NumericPar5 = value; } }
        public decimal NumericPar6 { get { return _NumericPar6; } set { _NumericPar6 = value; } }
        public decimal NumericPar7 { get { return _NumericPar7; } set { _NumericPar7 = value; } }
        public decimal NumericPar8 { get { return _NumericPar8; } set { _NumericPar8 = value; } }
        public decimal NumericPar9 { get { return _NumericPar9; } set { _NumericPar9 = value; } }
        public decimal NumericPar10 { get { return _NumericPar10; } set { _NumericPar10 = value; } }
        public decimal NumericPar11 { get { return _NumericPar11; } set { _NumericPar11 = value; } }
        public decimal NumericPar12 { get { return _NumericPar12; } set { _NumericPar12 = value; } }
        public decimal NumericPar13 { get { return _NumericPar13; } set { _NumericPar13 = value; } }
        public decimal NumericPar14 { get { return _NumericPar14; } set { _NumericPar14 = value; } }
        public decimal NumericPar15 { get { return _NumericPar15; } set { _NumericPar15 = value; } }

        /// <summary>
        /// The whole DateTime, including its Kind, is stored as passed, so local and UTC values can
        /// end up side by side across slots.
        /// </summary>
        public DateTime DatePar1 { get { return _DatePar1; } set { _DatePar1=value; } }
        public DateTime DatePar2 { get { return _DatePar2; } set { _DatePar2 = value; } }
        public DateTime DatePar3 { get { return _DatePar3; } set { _DatePar3 = value; } }
        public DateTime DatePar4 { get { return _DatePar4; } set { _DatePar4 = value; } }
        public DateTime DatePar5 { get { return _DatePar5; } set { _DatePar5 = value; } }
        public DateTime DatePar6 { get { return _DatePar6; } set { _DatePar6 = value; } }
        public DateTime DatePar7 { get { return _DatePar7; } set { _DatePar7 = value; } }
        public DateTime DatePar8 { get { return _DatePar8; } set { _DatePar8 = value; } }
        public DateTime DatePar9 { get { return _DatePar9; } set { _DatePar9 = value; } }
        public DateTime DatePar10 { get { return _DatePar10; } set { _DatePar10 = value; } }

        /// <summary>
        /// The property name differs from its field name, so a search for one will not find the
        /// other; it reads and writes _NoC directly.
        /// </summary>
        public int NoOfCopies { get { return _NoC; } set { _NoC = value; } }
        /// <summary>
        /// Accepts any int, including values larger than NoOfCopies or below zero.
        /// </summary>
        public int StartFrom { get { return _StartFrom; } set { _StartFrom = value; } }
        /// <summary>
        /// Exposes _RPKey with the same plain get and set as the numbered int slots.
        /// </summary>
        public int RPKey { get { return _RPKey; } set { _RPKey = value; } }
        /// <summary>
        /// Returns the full 64-bit value; for example 5000000000 fits here but not in any of the
        /// int members.
        /// </summary>
        public long RequestId { get { return _RequestId; } set { _RequestId = value; } }

        /// <summary>
        /// Both codes are stored exactly as assigned; casing and surrounding spaces are kept, so
        /// any comparison elsewhere sees the raw text.
        /// </summary>
        public string TemplateCode { get { return _TemplateCode; } set { _TemplateCode = value; } }
        public string PrinterCode { get { return _PrinterCode; } set { _PrinterCode = value; } }
        /// <summary>
        /// Writable like every other member, so any holder of the instance can overwrite a Status
        /// set earlier, and the last assignment wins.
        /// </summary>
        public string Status { get { return _Status; } set { _Status = value; } }
        /// <summary>
        /// Independent of Status; setting one does not clear or change the other.
        /// </summary>
        public string Message{ get { return _Message; } set { _Message = value; } }
    }
}
