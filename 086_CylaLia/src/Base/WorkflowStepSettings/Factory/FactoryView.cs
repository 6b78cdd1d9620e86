/*
 * Collects control builders and merges their Items into a workflow Step. AddControlsToView builds
 * each control through GetControlToXML and places the results ahead of the Step's existing items.
 * The Step is changed in place and returned.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.WebAPI.Model.UI.AppDescription;
using CylaLia.WebAPI.Model.UI.Workflows;
using Condition = CylaLia.WebAPI.Model.UI.Workflows.Condition;

#endregion

namespace CylaLia.Base.WorkflowStepSettings.Factory
{
    public class FactoryView : ICommand
    {
        #region properties

        protected Step _view;

        protected List<FactoryControl> _listControls { get; set; }

        #endregion

        #region methods

        #region ctor

        public FactoryView()
        {
            _view = new Step();
            _listControls = new List<FactoryControl>();
        }

        #endregion

        public void AddControls(FactoryControl control)
        {
            _listControls.Add(control);
        }

        public Step AddControlsToView(Step view)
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

        /// <summary>
        /// New items go in at index 0 in the order the controls were added: with existing [A] and
        /// controls X, Y the result is [X, Y, A], and null Items gives just [X, Y].
        /// </summary>
        public virtual void Execute()
        {
            List<Item> items = new List<Item>();
            if (_view.Items != null)
                items = _view.Items.ToList();
                    items.InsertRange(0, GetItemsFromControls());
                _view.Items = items.ToArray();
        }

        #endregion

        /// <summary>
        /// Calls GetControlToXML on every control each time, so calling AddControlsToView twice on
        /// the same Step inserts those Item objects a second time.
        /// </summary>
        protected List<Item> GetItemsFromControls()
        {
            var list = new List<Item>();
            foreach (var parameters in _listControls)
            {
                    list.Add(parameters.GetControlToXML());
            }

            return list;
        }

        #endregion
    }
}
