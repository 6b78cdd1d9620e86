/*
 * Finds the smart part named like the given workflow step, ignoring case, and clears the Tag of
 * its filter text box.
 */
using OpenNETCF.IoC.UI;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace NewWebAPIClients.Presenters
{

    public partial class WorkflowPresenter : INotifyPropertyChanged
    {
        public void ResetFilter(int step)
        {
            var st = WorkflowService.Workflow.Steps[step];
            var part = WorkItem.SmartParts.Where(s => (s.Value.Name.Equals(st.Name, StringComparison.InvariantCultureIgnoreCase))).FirstOrDefault().Value as SmartPart;
            // Only direct child controls are searched. A match needs "filter" after the first
            // character, so "txtFilter" matches but "filterBox" does not. The last match wins.
            TextBox tb = part.Controls.Cast<Control>().Where(c => c.Name.IndexOf("filter", StringComparison.InvariantCultureIgnoreCase) > 0).OfType<TextBox>().LastOrDefault();
            if (tb != null)
                tb.Tag = null;

        }
    }
}
