/*
 * Gives PropertiesModel its cancel and print command handlers, a lookup from comparison codes to
 * translated text, and the line collections that bindings read, along with the change
 * notifications for them. The print path goes from the Print command through ExecPrint, which
 * picks a report name from Type and runs a Printer on a background task. Lines and IOLines share
 * the _Lines backing field, so replacing Lines also notifies IOLines.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Collections.ObjectModel;
using System.ComponentModel;
using MahApps.Metro.Controls;
using CylaLia.PDC.Data.Base;
using CylaLia.PDC.Data.Model.Printing;

namespace CylaLia.PDC.Data.Model
{
    partial class PropertiesModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Static, so every PropertiesModel instance writes to one logger; the print tasks below
        /// use it to record failures.
        /// </summary>
        static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();
        #region Script stuff
        /// <summary>
        /// Turns a comparison code into its translated text. An unknown code, or null, matches
        /// default and yields the EQ text, so callers always get a string back.
        /// </summary>
        string GetExpression(string tp)
        {
            switch (tp)
            {
                case "BT": return PDC.UI.Resources.Translations.Translations.BT;
                case "EQ": return PDC.UI.Resources.Translations.Translations.EQ;
                case "NE": return PDC.UI.Resources.Translations.Translations.NE;
                case "GT": return PDC.UI.Resources.Translations.Translations.GT;
                case "GE": return PDC.UI.Resources.Translations.Translations.GE;
                case "LT": return PDC.UI.Resources.Translations.Translations.LT;
                case "LE": return PDC.UI.Resources.Translations.Translations.LE;
                default: return PDC.UI.Resources.Translations.Translations.EQ;
            }
        }
        #endregion
        #region commands actions
        public BaseCommand Cancel { get; set; }
        public BaseCommand Print { get; set; }
        /// <summary>
        /// Expects the command parameter to be the MetroWindow to close. Any other type throws
        /// InvalidCastException, and null throws NullReferenceException on Close.
        /// </summary>
        private void ExecCancel(object p)
        {
            MetroWindow win = (MetroWindow)p;
            win.Close();
        }
        private void ExecPrint(object o)
        {
            // Each case differs only in the report name given to Printer; all pass
            // Parent.MorDocEntry and an empty string. Printing happens only while
            // BaseModel.isConnectedToNorraZo is true, and nothing signals when it is false. The
            // task is not awaited, so errors are logged inside the lambda and never reach the
            // caller. Parent.MorDocEntry is read when the task runs, not when the command fires.
            switch (Type)
            {
                // For an AggregateException, the inner exception is logged when there is one,
                // otherwise the aggregate itself; any other exception is logged at Error level.
                case ReportType.Operation: if (BaseModel.isConnectedToNorraZo) Task.Run(() => { try { Printing.Printer pr = new Printing.Printer("OperationProperties"); pr.PrintAfterAddDoc(Parent.MorDocEntry, ""); } catch (AggregateException e) { if (e.InnerException != null) { logger.LogException(NLog.LogLevel.Error, e.InnerException.Message, e.InnerException); } else logger.LogException(NLog.LogLevel.Error, e.Message, e); } catch (Exception e) { logger.Log(NLog.LogLevel.Error, e.Message, e); } }); break;
                case ReportType.ItemDetails: if (BaseModel.isConnectedToNorraZo) Task.Run(() => { try { Printing.Printer pr = new Printing.Printer("ItemDetailsProperties"); pr.PrintAfterAddDoc(Parent.MorDocEntry, ""); } catch (AggregateException e) { if (e.InnerException != null) logger.LogException(NLog.LogLevel.Error, e.InnerException.Message, e.InnerException); else logger.LogException(NLog.LogLevel.Error, e.Message, e); } catch (Exception e) { logger.Log(NLog.LogLevel.Error, e.Message, e); } }); break;
                case ReportType.Properties: if (BaseModel.isConnectedToNorraZo) Task.Run(() => { try { Printing.Printer pr = new Printing.Printer("ResourceProperties"); pr.PrintAfterAddDoc(Parent.MorDocEntry, ""); } catch (AggregateException e) { if (e.InnerException != null) logger.LogException(NLog.LogLevel.Error, e.InnerException.Message, e.InnerException); else logger.LogException(NLog.LogLevel.Error, e.Message, e); } catch (Exception e) { logger.Log(NLog.LogLevel.Error, e.Message, e); } }); break;
                case ReportType.Tooling: if (BaseModel.isConnectedToNorraZo) Task.Run(() => { try { Printing.Printer pr = new Printing.Printer("ToolsProperties"); pr.PrintAfterAddDoc(Parent.MorDocEntry, ""); } catch (AggregateException e) { if (e.InnerException != null) logger.LogException(NLog.LogLevel.Error, e.InnerException.Message, e.InnerException); else logger.LogException(NLog.LogLevel.Error, e.Message, e); } catch (Exception e) { logger.Log(NLog.LogLevel.Error, e.Message, e); } }); break;
                case ReportType.InputOutput: if (BaseModel.isConnectedToNorraZo) Task.Run(() => { try { Printing.Printer pr = new Printing.Printer("InputOutputProperties"); pr.PrintAfterAddDoc(Parent.MorDocEntry, ""); } catch (AggregateException e) { if (e.InnerException != null) logger.LogException(NLog.LogLevel.Error, e.InnerException.Message, e.InnerException); else logger.LogException(NLog.LogLevel.Error, e.Message, e); } catch (Exception e) { logger.Log(NLog.LogLevel.Error, e.Message, e); } }); break;
                // Any ReportType not listed does nothing.
                default: break;

            }
        }
        #endregion
        public ObservableCollection<PropertyLine> Lines
        {
            get { return _Lines; }
            // Also raises IOLines because that property is computed from Lines.
            set { _Lines = value; OnPropertyChanged("Lines"); OnPropertyChanged("IOLines"); }
        }
        public ObservableCollection<PropertyLine> IOLines
        {
            get
            {
                // A new collection is built on every read. With 5 lines and 2 selected, it returns
                // a separate 2-item copy. With none selected, it returns the Lines instance
                // itself, so changes made to the result then reach Lines. A null Lines makes Where
                // throw.
                ObservableCollection<PropertyLine> c = new ObservableCollection<PropertyLine>(Lines.Where(p => p.Selected));
                if (c == null || c.Count == 0)
                    return Lines;
                else
                    return c;
            }
        }
        public ObservableCollection<PropertyLine> InputLines
        {
            get { return _InputLines; }
            set { _InputLines = value; OnPropertyChanged("InputLines"); }
        }
        public ObservableCollection<PropertyLine> OutputLines
        {
            get { return _OutputLines; }
            set { _OutputLines = value; OnPropertyChanged("OutputLines"); }
        }
        #region Data Binding stuff
        public event PropertyChangedEventHandler PropertyChanged;
        public void OnPropertyChanged(string name)
        {
            // The local copy keeps a handler that unsubscribes between the null check and the call
            // from causing a NullReferenceException.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }
        #endregion
    }
}
