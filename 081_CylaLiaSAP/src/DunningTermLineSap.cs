/*
 * Exposes an SAP Business One dunning term line through the library's own DunningTermLine
 * interface by holding the SAP COM object and forwarding each member to it. Enum-typed properties
 * are converted between the library's enums and the SAP enums on every get and set. XML import and
 * export go straight to the SAP object, and the file and string operations then report the wrapped
 * object and the method name to the base class's Execute. Disposal releases the COM object and
 * clears the reference.
 */
using System;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using CylaLia.BaseLayer.DI;

namespace CylaLia.SAP
{
    /// <summary>
    /// The attribute ties this wrapper to the SAP type it wraps.
    /// </summary>
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.DunningTermLine))]
    internal class DunningTermLineSap : BaseCOMBridge, DunningTermLine
    {
        private SAPbobsCOM.DunningTermLine dunningtermline;
        /// <summary>
        /// Only stored and returned by Token; nothing else in this class reads it.
        /// </summary>
        private string token;

        public SAPbobsCOM.DunningTermLine OriginalSapObject
        {
            get { return dunningtermline; }
            private set { dunningtermline = value; }
        }

        public DunningTermLineSap(SAPbobsCOM.DunningTermLine __dunningtermline)
        {
            dunningtermline = __dunningtermline;
        }
        public string Token
        {
            get { return token; }
            set { token = value; }
        }

        /// <summary>
        /// Read-only: there is no setter to forward to the SAP object.
        /// </summary>
        public int LevelNum
        {
            get { return dunningtermline.LevelNum; }
        }
 
        public DunningLetterTypeEnum LetterFormat
        { 
            // Converts on every access, so no converted value is cached between reads and writes.
            get { return Wrapper.Wrapper.ConvertEnum<DunningLetterTypeEnum>(dunningtermline.LetterFormat); }
            set { dunningtermline.LetterFormat = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.DunningLetterTypeEnum>(value); }
        }
 
        public string Effectiveafter
        { 
            get { return dunningtermline.Effectiveafter; }
            set { dunningtermline.Effectiveafter = value; }
        }
 
        public double LetterFee
        { 
            get { return dunningtermline.LetterFee; }
            set { dunningtermline.LetterFee = value; }
        }
 
        public string LetterFeeCurrency
        { 
            get { return dunningtermline.LetterFeeCurrency; }
            set { dunningtermline.LetterFeeCurrency = value; }
        }
 
        public double MininumBalance
        { 
            get { return dunningtermline.MininumBalance; }
            set { dunningtermline.MininumBalance = value; }
        }
 
        public string MininumBalanceCurrency
        { 
            get { return dunningtermline.MininumBalanceCurrency; }
            set { dunningtermline.MininumBalanceCurrency = value; }
        }
 
        public BoYesNoEnum CalculateInterest
        { 
            get { return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(dunningtermline.CalculateInterest); }
            set { dunningtermline.CalculateInterest = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        }
 
        public void ToXMLFile(string bstrFileName)
        {
            dunningtermline.ToXMLFile(bstrFileName);
            // Runs only after the SAP call returns; if ToXMLFile throws, Execute is skipped.
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            return dunningtermline.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return dunningtermline.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            dunningtermline.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            dunningtermline.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            // After this runs, every forwarding member would dereference null and throw, so the
            // wrapper must not be used after disposal.
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return dunningtermline;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast converts at run time, so an object of an incompatible type fails at
            // this assignment rather than at compile time.
            dunningtermline = (dynamic)newObject;
        }
    }
}
