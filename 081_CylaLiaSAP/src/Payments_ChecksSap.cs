/*
 * Wraps a SAPbobsCOM.Payments_Checks COM collection behind the Payments_Checks interface. Most
 * properties read and write the COM object directly, and yes/no values are converted between the
 * two enum types by Wrapper.ConvertEnum. The user-fields wrapper is built on first access and
 * registered in the inherited disposables list. Add and SetCurrentLine call the COM method first
 * and then hand the object and method name to the inherited Execute. DisposeImp releases the COM
 * object and clears the reference.
 */
using System;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.Payments_Checks))]
    internal class Payments_ChecksSap : BaseCOMBridge, Payments_Checks
    {
        /// <summary>
        /// Every member reads this field directly, so after DisposeImp sets it to null, any
        /// property or method call throws a NullReferenceException.
        /// </summary>
        private SAPbobsCOM.Payments_Checks payments_checks;

        /// <summary>
        /// Backing store for Token, which lives only in this wrapper and is never passed to the COM
        /// object.
        /// </summary>
        private string oul;
        private CylaLia.BaseLayer.DI.UserFields userfields;

        public SAPbobsCOM.Payments_Checks OriginalSapObject { get => payments_checks; private set => payments_checks = value; }

        public Payments_ChecksSap(SAPbobsCOM.Payments_Checks __payments_checks)
        {
            payments_checks = __payments_checks;
        }

        #region Properties
        public string Token
        {
            get => oul;

            set => oul = value;
        }

        /// <summary>
        /// Read-only: Count, LineNum and CheckAbsEntry have no setters and come straight from the
        /// COM collection.
        /// </summary>
        public int Count => payments_checks.Count;

        public CylaLia.BaseLayer.DI.UserFields UserFields
        {
            get
            {
                // Built once and cached, so later reads return the same wrapper. The descriptor
                // stores a delegate that fetches the COM UserFields again, along with the property
                // name.
                if (userfields == null)
                {
                    userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>(payments_checks.UserFields, this);
                    disposables.Add(new DisposeDecriptor
                    {
                        BaseObject = userfields,
                        GetOriginSAPValueMethod = () => payments_checks.UserFields,
                        NameProperty = nameof(UserFields)
                    });
                }

                return userfields;
            }
        }

        public int LineNum => payments_checks.LineNum;

        public DateTime DueDate { get => payments_checks.DueDate; set => payments_checks.DueDate = value; }

        public int CheckNumber { get => payments_checks.CheckNumber; set => payments_checks.CheckNumber = value; }

        public string BankCode { get => payments_checks.BankCode; set => payments_checks.BankCode = value; }

        public string Branch { get => payments_checks.Branch; set => payments_checks.Branch = value; }

        public string AccounttNum { get => payments_checks.AccounttNum; set => payments_checks.AccounttNum = value; }

        public string Details { get => payments_checks.Details; set => payments_checks.Details = value; }

        /// <summary>
        /// Converts in both directions: reads turn the COM value into the BaseLayer enum, and
        /// writes turn it back. ManualCheck and Endorse follow the same pattern.
        /// </summary>
        public CylaLia.BaseLayer.DI.BoYesNoEnum Trnsfrable { get => Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(payments_checks.Trnsfrable); set => payments_checks.Trnsfrable = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }

        public double CheckSum { get => payments_checks.CheckSum; set => payments_checks.CheckSum = value; }

        public string CountryCode { get => payments_checks.CountryCode; set => payments_checks.CountryCode = value; }

        public int CheckAbsEntry => payments_checks.CheckAbsEntry;

        public string CheckAccount { get => payments_checks.CheckAccount; set => payments_checks.CheckAccount = value; }

        public CylaLia.BaseLayer.DI.BoYesNoEnum ManualCheck { get => Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(payments_checks.ManualCheck); set => payments_checks.ManualCheck = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }

        public string FiscalID { get => payments_checks.FiscalID; set => payments_checks.FiscalID = value; }

        public string OriginallyIssuedBy { get => payments_checks.OriginallyIssuedBy; set => payments_checks.OriginallyIssuedBy = value; }

        public CylaLia.BaseLayer.DI.BoYesNoEnum Endorse { get => Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(payments_checks.Endorse); set => payments_checks.Endorse = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }

        public int EndorsableCheckNo { get => payments_checks.EndorsableCheckNo; set => payments_checks.EndorsableCheckNo = value; }

        #endregion

        #region Methods

        public void Add()
        {
            payments_checks.Add();
            // Runs only after the COM Add call has returned, with the raw COM object and the
            // method name.
            Execute(OriginalSapObject, nameof(Add));
        }
        public void SetCurrentLine(int LineNum)
        {
            // Moves the COM collection's cursor. The line-level properties above then read and
            // write the selected line.
            payments_checks.SetCurrentLine(LineNum);
            Execute(OriginalSapObject, nameof(SetCurrentLine));
        }

        public override void DisposeImp()
        {
            // Releases the COM object first, then nulls the reference so that the wrapper no
            // longer holds it.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return payments_checks;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // Uses a dynamic conversion, so an object of the wrong type fails at runtime rather
            // than at compile time.
            payments_checks = (dynamic)newObject;
        }

        #endregion
    }
}
