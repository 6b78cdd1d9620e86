/*
 * Wraps an SAP Business One DI API ItemsDistributionRules line collection behind the CylaLia
 * ItemsDistributionRules interface, and every property read and write goes straight to the held
 * COM object. Add, Delete and SetCurrentLine call the COM method first, then pass the wrapped
 * object and the method name to the inherited Execute. SetOriginalSapObject can replace the held
 * object, and DisposeImp releases it.
 */
namespace CylaLia.SAP
{
    using System;

    [CylaLia.SAP.Wrapper.Wraps(WrapperType=typeof(SAPbobsCOM.ItemsDistributionRules))]
    internal class ItemsDistributionRulesSap : CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.ItemsDistributionRules, System.IDisposable, CylaLia.BaseLayer.IBaseSap
    {
        /// <summary>
        /// The single COM object that every member delegates to; OriginalSapObject,
        /// GetOriginalSapObject and SetOriginalSapObject all read or replace this same field.
        /// </summary>
        private SAPbobsCOM.ItemsDistributionRules itemsdistributionrules;

        private string token;

        public SAPbobsCOM.ItemsDistributionRules OriginalSapObject
        {
            get
            {
                return itemsdistributionrules;
            }
            private set
            {
                itemsdistributionrules = value;
            }
        }

        public ItemsDistributionRulesSap(SAPbobsCOM.ItemsDistributionRules __itemsdistributionrules)
        {
            this.itemsdistributionrules = __itemsdistributionrules;
        }

        public string Token
        {
            get
            {
                return token;
            }
            set
            {
                token = value;
            }
        }

        /// <summary>
        /// Read-only here; the value comes from the line the SAP object currently points at, as do
        /// the date and rule properties below.
        /// </summary>
        public int LineNumber
        {
            get
            {
                return itemsdistributionrules.LineNumber;
            }
        }

        public System.DateTime ValidFrom
        {
            get
            {
                return itemsdistributionrules.ValidFrom;
            }
            set
            {
                itemsdistributionrules.ValidFrom = value;
            }
        }

        public System.DateTime ValidTo
        {
            get
            {
                return itemsdistributionrules.ValidTo;
            }
            set
            {
                itemsdistributionrules.ValidTo = value;
            }
        }

        public string DistributionRule
        {
            get
            {
                return itemsdistributionrules.DistributionRule;
            }
            set
            {
                itemsdistributionrules.DistributionRule = value;
            }
        }

        public string DistributionRule2
        {
            get
            {
                return itemsdistributionrules.DistributionRule2;
            }
            set
            {
                itemsdistributionrules.DistributionRule2 = value;
            }
        }

        public string DistributionRule3
        {
            get
            {
                return itemsdistributionrules.DistributionRule3;
            }
            set
            {
                itemsdistributionrules.DistributionRule3 = value;
            }
        }

        public string DistributionRule4
        {
            get
            {
                return itemsdistributionrules.DistributionRule4;
            }
            set
            {
                itemsdistributionrules.DistributionRule4 = value;
            }
        }

        public string DistributionRule5
        {
            get
            {
                return itemsdistributionrules.DistributionRule5;
            }
            set
            {
                itemsdistributionrules.DistributionRule5 = value;
            }
        }

        /// <summary>
        /// Number of lines in the collection, read live from the COM object on each access.
        /// </summary>
        public int Count
        {
            get
            {
                return itemsdistributionrules.Count;
            }
        }

        public void SetCurrentLine(int LineNum)
        {
            itemsdistributionrules.SetCurrentLine(LineNum);
            this.Execute(this.OriginalSapObject, "SetCurrentLine");
        }

        /// <summary>
        /// Execute runs only after the COM call returns, and the name it receives identifies the
        /// operation that just ran.
        /// </summary>
        public void Add()
        {
            itemsdistributionrules.Add();
            this.Execute(this.OriginalSapObject, "Add");
        }

        public void Delete()
        {
            itemsdistributionrules.Delete();
            this.Execute(this.OriginalSapObject, "Delete");
        }

        /// <summary>
        /// Hands the COM object to the shared release helper, then clears the field so the wrapper
        /// keeps no reference; members that read it must not be used afterward.
        /// </summary>
        public override void DisposeImp()
        {
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
            this.OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return this.itemsdistributionrules;
        }

        /// <summary>
        /// The cast throws InvalidCastException for any other object type, while null passes the
        /// cast and leaves the wrapper empty.
        /// </summary>
        public override void SetOriginalSapObject(object newObject)
        {
            this.itemsdistributionrules = ((SAPbobsCOM.ItemsDistributionRules)(newObject));
        }
    }
}
