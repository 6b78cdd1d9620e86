/*
 * Adapts an SAP Business One COM DeductionTaxHierarchies_Lines object to the CylaLia
 * DeductionTaxHierarchies_Lines interface by forwarding each property and method to the wrapped
 * COM object. Add and SetCurrentLine call the COM method first and then pass the object and call
 * name to the base bridge's Execute. UserFields is wrapped lazily and registered in disposables
 * with a getter back to the COM value. After DisposeImp nulls the reference, members that touch it
 * throw NullReferenceException.
 */
using System;


using CylaLia.BaseLayer.DI;

using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    using SAP = SAPbobsCOM;

    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.DeductionTaxHierarchies_Lines))]
    class DeductionTaxHierarchies_LinesSap : BaseCOMBridge, CylaLia.BaseLayer.DI.DeductionTaxHierarchies_Lines
    {
        /// <summary>
        /// Set by the constructor and SetOriginalSapObject, and cleared by DisposeImp; every
        /// forwarding member reads this field directly.
        /// </summary>
        private SAPbobsCOM.DeductionTaxHierarchies_Lines deductiontaxhierarchies_lines;
        /// <summary>
        /// Backing store for Token; this class only reads and writes it through that property.
        /// </summary>
        private string kzu;
        private UserFields userfields;

        public SAPbobsCOM.DeductionTaxHierarchies_Lines OriginalSapObject
        {
            get { return deductiontaxhierarchies_lines; }
            private set { deductiontaxhierarchies_lines = value; }
        }

        public DeductionTaxHierarchies_LinesSap(SAPbobsCOM.DeductionTaxHierarchies_Lines __deductiontaxhierarchies_lines)
        {
            deductiontaxhierarchies_lines = __deductiontaxhierarchies_lines;
        }

        public string Token
        {
            get { return kzu; }
            set { kzu = value; }
        }

        public int Count
        {
            get { return deductiontaxhierarchies_lines.Count; }
        }

        public UserFields UserFields
        {
            get
            {
                // The null check caches the wrapper, so repeated reads return the same instance
                // and register it in disposables only once.
                if (userfields == null)
                {
                    userfields = Wrapper.Wrapper.GetWrapper(deductiontaxhierarchies_lines.UserFields, this);
                    disposables.Add(new DisposeDecriptor()
                    {
                        BaseObject = userfields,
                        NameProperty = nameof(UserFields),
                        GetOriginSAPValueMethod = () => deductiontaxhierarchies_lines.UserFields
                    });
                }
                return userfields;
            }
        }

        public int RowNumber
        {
            // Has no setter, so callers cannot assign the row number here.
            get { return deductiontaxhierarchies_lines.RowNumber; }
        }

        public int DeductionPercent
        {
            get { return deductiontaxhierarchies_lines.DeductionPercent; }
            set { deductiontaxhierarchies_lines.DeductionPercent = value; }
        }

        public double MaximumTotal
        {
            get { return deductiontaxhierarchies_lines.MaximumTotal; }
            set { deductiontaxhierarchies_lines.MaximumTotal = value; }
        }

        public void Add()
        {
            // The COM call runs before Execute, so Execute receives the object after the line has
            // been appended.
            deductiontaxhierarchies_lines.Add();
            Execute(OriginalSapObject, nameof(Add));
        }

        public void SetCurrentLine(int LineNum)
        {
            deductiontaxhierarchies_lines.SetCurrentLine(LineNum);
            Execute(OriginalSapObject, nameof(SetCurrentLine));
        }

        public override void DisposeImp()
        {
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return OriginalSapObject;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The cast throws InvalidCastException for any other type, while null passes through
            // and clears the reference.
            OriginalSapObject = (SAPbobsCOM.DeductionTaxHierarchies_Lines)newObject;
        }
    }
}
