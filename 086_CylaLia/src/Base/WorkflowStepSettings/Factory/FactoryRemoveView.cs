/*
 * Removes items from a workflow Step by Uid. Names gathered with AddRemoveItemName are matched
 * against the Step's Items, and the filtered array replaces Items on that same Step object.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.WebAPI.Model.UI.AppDescription;
using CylaLia.WebAPI.Model.UI.Workflows;

#endregion

namespace CylaLia.Base.WorkflowStepSettings.Factory
{
    public class FactoryRemoveView : ICommand
    {
        protected Step _view;

        protected List<string> _listRemoveItemName { get; set; }

        public FactoryRemoveView()
        {
            _view = new Step();
            _listRemoveItemName = new List<string>();
        }

        public void AddRemoveItemName(string name)
        {
            _listRemoveItemName.Add(name);
        }

        /// <summary>
        /// The Step passed in is changed and returned; the one made in the constructor is discarded
        /// at the first call.
        /// </summary>
        public Step RemoveControlsToView(Step view)
        {
            _view = view;
            if (CanExecute())
            {
                Execute();
                return _view;
            }

            throw new Exception("Nie można wykonać");
        }

        #region Icommand implementation

        public virtual bool CanExecute()
        {
            return true;
        }

        public virtual void Execute()
        {
            List<Item> items = new List<Item>();
            if (_view.Items != null)
                items = _view.Items.ToList();

            // Duplicate names do no harm, and names with no matching item are ignored; null Items
            // end up as an empty array.
            items.RemoveAll(prp => _listRemoveItemName.Any(pr => pr == prp.Uid));
            _view.Items = items.ToArray();
        }

        #endregion
    }
}
