/*
 * Base for builders that turn a BusinessItem into a FactoryView for a transaction's workflow step.
 * Subclasses override PreparingFactoryView, create _fv and move _lastTop down as they add
 * controls; the base version returns an empty view.
 */
using CylaLia.Connection;
using CylaLia.Tools.Documents;
using CylaLia.Tools.WorkflowStepSettings.Factory;
using CylaLia.WebAPI.Model.BusinessItem;

namespace CylaLia.Tools.WorkflowStepSettings.Tools.Transaction
{
    public class BuilderWorkflow
    {
        protected FactoryView _fv { get; set; }
        protected BusinessItem _value { get; set; }
        protected int _lastTop { get; set; }
        protected WMSConnection _connection { get; set; }
        protected TransactionWMS _transaction { get; set; }

        public BuilderWorkflow(BusinessItem value, WMSConnection conn, TransactionWMS transaction)
        {
            _value = value;
            _connection = conn;
            _transaction = transaction;
        }

        public virtual FactoryView PreparingFactoryView()
        {
            return new FactoryView();
        }

        /// <summary>
        /// Needs _fv to be set first. With _lastTop at 200 and the icon's Height of 4, the icon is
        /// placed at 201 and _lastTop becomes 206.
        /// </summary>
        protected void AddSepareteIcon()
        {
            FactoryControl s = TemplateControl.GoodsReceipt.Manager.GetIcon();
            s.Top = _lastTop + 1;
            _fv.AddControls(s);
            _lastTop = s.Top + s.Height + 1;
        }
    }
}
