/*
 * Supplies empty virtual after-add, update, delete and load hooks for subclasses to override, plus
 * private helpers that send a label print request on a background task and read the DocEntry
 * field, with -1 meaning no entry.
 */
using CylaLia.Core2.Beans.Structures;
using CylaLia.Core2.PrintLabels;
using CylaLia.Core2.PrintLabels.Data;
using System;
using System.Threading.Tasks;
namespace CylaLia.Core2.Beans
{
    public abstract partial class UDOBean : IUDOBean, IDisposable, IAdvancedUDOBean
    {
        public virtual void AfterAdd(bool sucess)
        {
        }
        public virtual void AfterUpdate(bool sucess)
        {
        }
        public virtual void AfterDelete(bool success)
        {
        }
        public virtual void AfterLoadFromDB(bool success)
        {

        }
        private void HandlePrintRequest(string objType, string typeEx, string docEntry, ActionEnum action)
        {
            // "-1" matches the value getDocEntry returns when no DocEntry field exists, so such
            // documents are never printed.
            if (docEntry == "-1")
                return;

            // print on background thread            
            Task.Run(() =>
            {
                // Any failure inside the task is caught here and registered with a translated
                // message naming objType, docEntry and action.
                try
                {
                    LabelsGlobalSettings labelsGlobalSettings = LabelsGlobalSettings.getInstance(Token);
                    // A request is resolved and sent only when the label settings report a
                    // connection.
                    if (labelsGlobalSettings.Connected)
                    {
                        PrintRequestResolver printRequestResolver = labelsGlobalSettings.getData(Token, objType, docEntry, action);
                        printRequestResolver.Send();
                    }
                }
                catch (Exception ex)
                {
                    string msg = string.Format(Translations.Translation.GetTranslatedMessage(Token, "CT_PF_LabelManger_FailureException"), objType, docEntry, action.ToString());
                    Core2.Exceptions.ExceptionHandler.RegisterError(msg, true, ex);

                }
            }
            );
        }

        private int getDocEntry()
        {
            // A null dictionary or a missing key gives -1.
            if (FieldDictionary != null && FieldDictionary.ContainsKey("DocEntry"))
                return FieldDictionary["DocEntry"].Value;

            return -1;
        }
    }
}
