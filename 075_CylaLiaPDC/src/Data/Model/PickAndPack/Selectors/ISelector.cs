/*
 * Contract for a change-notifying object tied to one PickLine, holding a settable picked quantity
 * and methods that calculate, auto-assign and refresh it.
 */
using System;
using System.ComponentModel;

namespace CylaLia.PDC.Data.Model.PickAndPack.Selectors
{
    public interface ISelector : INotifyPropertyChanged
    {
        void CalculateSelectedQuantity();
        double PickedQuantity {
            get; set;
        }
        PickLine Line
        {
            get; set;
        }
        void ExecAutoAssign(Object Quantity);
        void Refresh();
    }
}
