/*
 * Exposes a request's run parameters to the view as an ObservableCollection; the parameterless
 * constructor leaves ParametersTR null.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using CylaLia.LabelPrinting.Core.Database.Models;

namespace CylaLia.LabelPrinting.Manager.Requests.Models
{
    public class ParametersViewModel : BaseViewModel
    {
        private readonly ObservableCollection<RunParametersTR> parametersTR;

        public ParametersViewModel() { }

        public ParametersViewModel(IEnumerable<RunParametersTR> parameters)
        {
            // The items are copied into a new collection, so items added to the source sequence
            // later do not appear here.
            parametersTR = new ObservableCollection<RunParametersTR>(parameters);
        }

        public ObservableCollection<RunParametersTR> ParametersTR
        {
            get { return parametersTR; }
        }
    }
}
