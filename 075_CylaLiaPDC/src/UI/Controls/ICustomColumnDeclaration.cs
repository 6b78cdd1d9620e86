/*
 * Describes a configurable column, with its header, binding path, type, position, visibility and
 * optional value-and-text pairs, and notifies listeners when these settings change.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace CylaLia.PDC.UI.Controls
{
    public interface ICustomColumnDeclaration : INotifyPropertyChanged
    {
        List<System.Tuple<object, string>> ValidValues { get; set; }
        int Position { get; set; }
        string HeaderText { get; set; }
        string Binding { get; set; }
        bool Visibility { get; set; }
        System.Type Type { get; set; }
        bool hardCoded { get; set; }
        string Name { get; set; }
    }
}
