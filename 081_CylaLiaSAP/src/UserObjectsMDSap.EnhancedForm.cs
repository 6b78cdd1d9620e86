/*
 * Exposes the enhanced-form and approval settings of a wrapped SAPbobsCOM user-object metadata
 * object, passing each value straight through to the underlying COM object. The columns collection
 * is wrapped lazily and registered in the shared disposables list. Add calls the COM Add and then
 * Execute, running directly when a transaction is open for Token and otherwise as a single
 * execution without a transaction.
 */
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using CylaLia.BaseLayer.DI;
using CylaLia.BaseLayer.Connection.Transactions;
using CylaLia.BaseLayer;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    partial class UserObjectsMDSap : BaseCOMBridge, UserObjectsMD
    {
        public BoYesNoEnum RebuildEnhancedForm
        {
            get
            {
                // The enum cast maps by numeric value, so members of the wrapper's and SAP's
                // BoYesNoEnum must share the same numbers.
                return (BoYesNoEnum)this.userobjectsmd.RebuildEnhancedForm;
            }
            set
            {

                this.userobjectsmd.RebuildEnhancedForm = (SAPbobsCOM.BoYesNoEnum)value;
            }
        }

        public string FormSRF
        {
            get
            {
                return this.userobjectsmd.FormSRF;
            }
            set
            {
                this.userobjectsmd.FormSRF = value;
            }
        }

        public UserObjectMD_EnhancedFormColumns EnhancedFormColumns
        {
            get
            {
                // The wrapper is built only on first access and cached, so later reads return the
                // same instance and register it once.
                if (enhancedformcolumns == null)
                {
                    enhancedformcolumns = (UserObjectMD_EnhancedFormColumns)Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserObjectMD_EnhancedFormColumns>(userobjectsmd.EnhancedFormColumns, this);
                    // The descriptor pairs the wrapper with a lambda that rereads the raw COM
                    // property, under the name EnhancedFormColumns.
                    disposables.Add(new DisposeDecriptor()
                    {
                        BaseObject = enhancedformcolumns,
                        GetOriginSAPValueMethod = () =>
                        {
                            return userobjectsmd.EnhancedFormColumns;
                        },
                        NameProperty = "EnhancedFormColumns"
                    });
                }
                return enhancedformcolumns;
            }
        }

        public BoYesNoEnum CanApprove
        {
            get
            {
                return (BoYesNoEnum)this.userobjectsmd.CanApprove;
            }
            set
            {
                this.userobjectsmd.CanApprove = (SAPbobsCOM.BoYesNoEnum)value;
            }
        }

        public string TemplateID
        {
            get
            {
                return this.userobjectsmd.TemplateID;
            }
            set
            {
                this.userobjectsmd.TemplateID = value;
            }
        }

        public int Add()
        {
            if (TransactionManager.InTransaction(Token))
            {
                int ret = userobjectsmd.Add();
                // Execute runs after the COM Add regardless of the value it returned, which is
                // passed back unchanged.
                Execute(this.OriginalSapObject, "Add");
                return ret;
            }
            else
            {
                return (int)TransactionManager.SingleExecutionWithoutTransaction<int>(() =>
               {
                   int ret = userobjectsmd.Add();
                   Execute(this.OriginalSapObject, "Add");
                   return ret;
               }, Token);
            }
        }
    }
}
