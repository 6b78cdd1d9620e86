/*
 * Base for builders that turn a business item, a connection and a transaction type into factory
 * views of controls. Subclasses override the two virtual preparers; the helpers stack controls
 * down _fv by advancing _lastTop, and start a fresh view once _maxTop is reached.
 */
using System.Collections.Generic;
using CylaLia.Base.WorkflowStepSettings.Factory;
using CylaLia.Connection;
using CylaLia.WebAPI;
using CylaLia.WMS.API;
using CylaLia.WebAPI.Model.BusinessItem;
using CylaLia.Tools.Documents;

namespace CylaLia.Base.WorkflowStepSettings.Tools.Transaction
{
    public class BuilderWorkflow
    {
        protected FactoryView _fv { get; set; }
        protected List<FactoryView> _listViews { get; set; }

        protected WebAPI.Model.BusinessItem.BusinessItem _value { get; set; }
        protected int _startTop { get; set; }
        protected int _lastTop { get; set; }
        protected int _maxTop { get; set; }
        protected WMSConnection _connection { get; set; }
        protected TransactionWMS _transaction { get; set; }

        public BuilderWorkflow(WebAPI.Model.BusinessItem.BusinessItem value, WMSConnection conn, TransactionWMS transaction)
        {
            _value = value;
            _connection = conn;
            _transaction = transaction;
        }
        /// <summary>
        /// The base versions return an empty view or list, so a builder that overrides neither adds
        /// no controls.
        /// </summary>
        public virtual FactoryView PreparingFactoryView()
        {
            return new FactoryView();
        }
        public virtual List<FactoryView> PreparingFactoryViews()
        {
            return new List<FactoryView>();
        }
        /// <summary>
        /// _fv must already be assigned. Example: _lastTop 10, extraFieldY 2 and icon height 5 give
        /// Top 13 and a new _lastTop of 19, one unit below the icon.
        /// </summary>
        protected void AddSepareteIcon(int extraFieldY = 0)
        {
            var sepIcon = TemplateControl.GoodsReceipt.Manager.GetIcon();
            sepIcon.Top = _lastTop + 1 + extraFieldY;
            _fv.AddControls(sepIcon);
            _lastTop = sepIcon.Top + sepIcon.Height + 1;
        }
        protected object GetDefaultValue(FactoryControl control)
        {
            if (control is FactoryQuantitySmallTbxControl)
                return 0.0;
            if (control is FactoryCTDataPicker)
                return System.DateTime.FromOADate(0.0);
            return "";
        }
        /// <summary>
        /// When the cursor reaches _maxTop, the full view goes into _listViews, which must not be
        /// null, and placement restarts at _startTop in a new view. Returns whether that happened.
        /// </summary>
        protected bool CheckIfAddNewView()
        {
            if (_lastTop >= _maxTop)
            {
                _listViews.Add(_fv);
                _fv = new FactoryView();
                _lastTop = _startTop;
                return true;
            }
            return false;
        }
    }
}
