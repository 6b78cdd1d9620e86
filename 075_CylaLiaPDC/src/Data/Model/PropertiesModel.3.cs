using CylaLia.AppEngine.Base.Infrastructure;
using CylaLia.PDC.Data.Base;
using CylaLia.PDC.UI.Resources.Translations;
using System.Linq;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using CylaLia.PDC.Data;
using System.ComponentModel;
using MahApps.Metro.Controls;
using System.Windows;
using NLog;

namespace CylaLia.PDC.Data.Model
{
    partial class PropertiesModel : INotifyPropertyChanged
    {
        private string GetExpression(string tp)
        {
            switch (tp)
            {
                case "BT": return UI.Resources.Translations.Translations.BT;
                case "EQ": return UI.Resources.Translations.Translations.EQ;
                case "NE": return UI.Resources.Translations.Translations.NE;
                case "GT": return UI.Resources.Translations.Translations.GT;
                case "GE": return UI.Resources.Translations.Translations.GE;
                case "LT": return UI.Resources.Translations.Translations.LT;
                case "LE": return UI.Resources.Translations.Translations.LE;
                // Any unrecognised or null code is shown with the EQ label.
                default: return UI.Resources.Translations.Translations.EQ;
            }
        }

        public BaseCommand Cancel { get; set; }
        public BaseCommand Print { get; set; }

        /// <summary>
        /// The command parameter must be the MetroWindow hosting the dialog; anything else fails
        /// the cast.
        /// </summary>
        private void ExecCancel(object p)
        {
            ((MetroWindow)p).Close();
        }

        /// <summary>
        /// IOLines is derived from Lines, so replacing Lines must also notify IOLines.
        /// </summary>
        public ObservableCollection<PropertyLine> Lines { get { return _Lines; } set { _Lines = value; OnPropertyChanged("Lines"); OnPropertyChanged("IOLines"); } }
        public ObservableCollection<PropertyLine> IOLines
        {
            get
            {
                // Builds a new collection on every read, so the selected view is a copy, while the
                // fallback below returns the Lines instance itself.
                var IOLines = new ObservableCollection<PropertyLine>(this.Lines.Where(p => p.Selected == true));
                if (IOLines == null || IOLines.Count == 0)
                    return this.Lines;
                else
                    return IOLines;
            }
        }
        public ObservableCollection<PropertyLine> InputLines { get { return _InputLines; } set { _InputLines = value; OnPropertyChanged("InputLines"); } }
        public ObservableCollection<PropertyLine> OutputLines { get { return _OutputLines; } set { _OutputLines = value; OnPropertyChanged("OutputLines"); } }

        public event PropertyChangedEventHandler PropertyChanged;
        public void OnPropertyChanged(string name)
        {
            // Copied to a local so a handler removed after the null check is not invoked as null.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }
        private static Logger logger = LogManager.GetCurrentClassLogger();
    }
}
