/*
 * Removes items from a Tooltip by Uid. Names are collected with AddRemoveItemName, then
 * RemoveControlsToView filters the passed tooltip's Items and returns that same tooltip.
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
    public class FactoryRemoveToolTip : ICommand
    {
        protected Tooltip _tooltip;

        protected List<string> _listRemoveItemName { get; set; }

        public FactoryRemoveToolTip()
        {
            _tooltip = new Tooltip();
            _listRemoveItemName = new List<string>();
        }

        public void AddRemoveItemName(string name)
        {
            _listRemoveItemName.Add(name);
        }

        /// <summary>
        /// Throws only if an overriding CanExecute returns false; the base always allows execution.
        /// </summary>
        public Tooltip RemoveControlsToView(Tooltip tooltip)
        {
            _tooltip = tooltip;
            if (CanExecute())
            {
                Execute();
                return _tooltip;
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
            if (_tooltip.Items != null)
                items = _tooltip.Items.ToList();

            // Matching is exact and case-sensitive, so an item with Uid "lblQty" survives a
            // removal name of "LBLQTY". Null Items become an empty array.
            items.RemoveAll(prp => _listRemoveItemName.Any(pr => pr == prp.Uid));
            _tooltip.Items = items.ToArray();
        }

        #endregion
    }
}
