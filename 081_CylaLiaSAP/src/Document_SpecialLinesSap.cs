/*
 * Adapts an SAP Business One DI API special-lines COM object to the CylaLia Document_SpecialLines
 * interface by forwarding each property and call to one held object. Values pass straight through,
 * except the line type, which is converted between the two libraries' BoDocSpecialLineType enums
 * in each direction. Add, Delete and SetCurrentLine call the COM object first and then pass it to
 * the inherited Execute with the operation's name. The held reference can be swapped through
 * SetOriginalSapObject, and DisposeImp releases and clears it, after which any forwarding member
 * throws a NullReferenceException.
 */
using System;
using CylaLia.BaseLayer.DI;

namespace CylaLia.SAP
{
    [CylaLia.SAP.Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.Document_SpecialLines))]
    class Document_SpecialLinesSap : CylaLia.SAP.BaseCom.BaseCOMBridge, Document_SpecialLines
    {
        /// <summary>
        /// The wrapped COM object that every forwarding member reads or writes, so replacing it
        /// changes what all of them report.
        /// </summary>
        private SAPbobsCOM.Document_SpecialLines document_speciallines;

        /// <summary>
        /// The setter is private, so outside code can only replace the object through
        /// SetOriginalSapObject, which writes the field directly.
        /// </summary>
        public SAPbobsCOM.Document_SpecialLines OriginalSapObject
        {
            get { return document_speciallines; }
            private set { document_speciallines = value; }
        }


        /// <summary>
        /// Stores the argument without a null check, so a null object only fails on the first
        /// member access.
        /// </summary>
        public Document_SpecialLinesSap(SAPbobsCOM.Document_SpecialLines __document_speciallines)
        {

            document_speciallines = __document_speciallines;
        }

        private string token;

        public string Token
        {
            get { return token; }
            set { token = value; }
        }

        #region Properties
        /// <summary>
        /// In the DI API, per-line values such as LineNum and LineText belong to the line that
        /// SetCurrentLine last selected on the COM object, while Count covers the whole collection.
        /// </summary>
        public int Count
        {
            get
            {
                return document_speciallines.Count;
            }
        }

        public int LineNum
        {
            get
            {
                return document_speciallines.LineNum;
            }
        }

        public int AfterLineNumber
        {
            get
            {
                return document_speciallines.AfterLineNumber;
            }
            set
            {
                document_speciallines.AfterLineNumber = value;
            }
        }

        public int OrderNumber
        {
            get
            {
                return document_speciallines.OrderNumber;
            }
        }

        /// <summary>
        /// Converts in both directions, so a value set here is read back unchanged only if both
        /// enums map to each other.
        /// </summary>
        public BoDocSpecialLineType LineType
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoDocSpecialLineType>(document_speciallines.LineType);
            }
            set
            {
                document_speciallines.LineType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoDocSpecialLineType>(value);
            }
        }

        public double Subtotal
        {
            get
            {
                return document_speciallines.Subtotal;
            }
        }

        public string LineText
        {
            get
            {
                return document_speciallines.LineText;
            }
            set
            {
                document_speciallines.LineText = value;
            }
        }

        public double SubtotalFC
        {
            get
            {
                return document_speciallines.SubtotalFC;
            }
        }

        public double SubtotalSC
        {
            get
            {
                return document_speciallines.SubtotalSC;
            }
        }

        public double TaxAmount
        {
            get
            {
                return document_speciallines.TaxAmount;
            }
        }

        public double TaxAmountFC
        {
            get
            {
                return document_speciallines.TaxAmountFC;
            }
        }

        public double TaxAmountSC
        {
            get
            {
                return document_speciallines.TaxAmountSC;
            }
        }

        public double Freight1
        {
            get
            {
                return document_speciallines.Freight1;
            }
        }

        public double Freight1FC
        {
            get
            {
                return document_speciallines.Freight1FC;
            }
        }

        public double Freight1SC
        {
            get
            {
                return document_speciallines.Freight1SC;
            }
        }

        public double Freight2
        {
            get
            {
                return document_speciallines.Freight2;
            }
        }

        public double Freight2FC
        {
            get
            {
                return document_speciallines.Freight2FC;
            }
        }

        public double Freight2SC
        {
            get
            {
                return document_speciallines.Freight2SC;
            }
        }

        public double Freight3
        {
            get
            {
                return document_speciallines.Freight3;
            }
        }

        public double Freight3FC
        {
            get
            {
                return document_speciallines.Freight3FC;
            }
        }

        public double Freight3SC
        {
            get
            {
                return document_speciallines.Freight3SC;
            }
        }

        public double GrossTotal
        {
            get
            {
                return document_speciallines.GrossTotal;
            }
        }

        public double GrossTotalFC
        {
            get
            {
                return document_speciallines.GrossTotalFC;
            }
        }

        public double GrossTotalSC
        {
            get
            {
                return document_speciallines.GrossTotalSC;
            }
        }
        #endregion

        #region Functions
        /// <summary>
        /// The COM call runs before Execute, so Execute sees the object after the line is added; if
        /// the COM call throws, Execute is not reached.
        /// </summary>
        public void Add()
        {
            document_speciallines.Add();
            Execute(OriginalSapObject, "Add");
        }

        public void Delete()
        {
            document_speciallines.Delete();
            Execute(OriginalSapObject, "Delete");
        }

        /// <summary>
        /// The parameter shadows the LineNum property; the argument goes to the COM object
        /// unchanged.
        /// </summary>
        public void SetCurrentLine(int LineNum)
        {
            document_speciallines.SetCurrentLine(LineNum);
            Execute(OriginalSapObject, "SetCurrentLine");
        }
        #endregion

        /// <summary>
        /// Nulls the reference after the release so later forwarding fails as a
        /// NullReferenceException rather than touching a released COM object.
        /// </summary>
        public override void DisposeImp()
        {
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        #region IBaseSap implementation
        public override object GetOriginalSapObject()
        {
            return document_speciallines;
        }

        /// <summary>
        /// The dynamic cast defers the type check to run time, so a wrong object type fails here
        /// rather than at compile time. The previous object is overwritten without being released.
        /// </summary>
        public override void SetOriginalSapObject(object newObject)
        {
            document_speciallines = (dynamic)newObject;
        }
        #endregion


    }
}
