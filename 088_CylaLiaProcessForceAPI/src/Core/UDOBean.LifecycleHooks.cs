/*
 * Carries a UDO bean's lifecycle hooks: empty after-delete and after-load hooks for subclasses to
 * override, a background label print request, the document key lookup, version stamping, and the
 * checks run before adding. Before an add, the bean stamps its version fields and then walks each
 * child collection. Each child row runs its own check, and filled rows in the same collection must
 * not share a U_LineNum.
 */
namespace CylaLia.ProcessForce.API.Core {
    using System;
    using System.Collections.Generic;
    using CylaLia.ProcessForce.API.PrintLabels;
    using CylaLia.ProcessForce.API.Documents.Operation;
    using CylaLia.Core.Exceptions;
    using CylaLia.Core.Translations;
    using System.Threading.Tasks;
    using CylaLia.ProcessForce.API.Core.Structures;

    internal abstract partial class UDOBean : IUDOBean, IDisposable, IAdvancedUDOBean, UIUDOBean {

        public virtual void AfterDelete(bool success) {
        }
        public virtual void AfterLoadFromDB(bool success) {
        }


        #region PrintLabels
        private void HandlePrintRequest(string objType, string typeEx, string docEntry, API.PrintLabels.Data.ActionEnum action) {
            // A "-1" entry means the document has no key, so nothing is printed.
            if (docEntry == "-1") {
                return;
            }
            try {
                // The work runs on an unawaited thread-pool task, so the caller returns at once
                // and exceptions raised inside the lambda never reach this catch.
                Task.Run(
                    () => {
                        API.PrintLabels.LabelsGlobalSettings labelsGlobalSettings = LabelsGlobalSettings.getInstance(Token);
                        // A request is built and sent only while the label settings report a
                        // connection.
                        if (labelsGlobalSettings.Connected) {
                            API.PrintLabels.PrintRequestResolver data = labelsGlobalSettings.getData(Token, objType, docEntry, action);
                            data.Send(labelEmplID, labelPrinter, labelRequester, Token);
                        }
                    }
                );
            } catch (Exception e) {
                ExceptionHandler.RegisterError(string.Format(Translation.GetTranslatedMessage("CT_PF_LabelManger_FailureException"), objType, docEntry, action.ToString()), true, e);
            }
        }
        #endregion

        protected virtual int getDocEntry() {
            // The field dictionary takes precedence; operations and routings are only asked when
            // it is null. A bean over a table without DocEntry (a NoObject user table) has no key.
            return this.FieldDictionary != null
                ? (this.FieldDictionary.ContainsKey("DocEntry") ? this.FieldDictionary["DocEntry"].Value : -1)
                : this is IOperation
                    ? (this as IOperation).DocEntry
                    : this is Documents.Routing.Routing
                        ? (this as API.Documents.Routing.Routing).DocEntry
                        : -1;
        }

        protected void SetDbVer() {
            U_PFDBVersion = VersionInfo.DatabaseVersion;
            U_PFVersion = VersionInfo.AssemblyVersion;
        }

        /// <summary>
        /// Gives other code in the assembly a way to call the protected BeforeAdd.
        /// </summary>
        internal bool BeforeAddInternal() {
            return BeforeAdd();
        }

        protected virtual bool BeforeAdd() {
            // History mode stops the add with an exception rather than a false result.
            if (SupportedMethod == SupporteMethod.History) {
                throw new Exception("Can't update in history mode");
            }

            // The version fields are stamped before the child checks, so they change even when an
            // add is rejected.
            SetDbVer();

            List<int> checkLines = new List<int>();

            foreach (KeyValuePair<string, ChildBeans> entry in Childs) {

                // The set is cleared for each collection, so two collections may reuse the same
                // line numbers.
                checkLines.Clear();

                for (int i = 0; i < entry.Value.Count; i++) {
                    // The first child that returns false ends the whole check with false.
                    if (!(entry.Value.Childs[i] as ChildBeans).BeforeAdd())
                        return false;
                    // Only filled rows count. For filled rows with U_LineNum 1, 2, 1, the third
                    // row throws.
                    if ((entry.Value.Childs[i] as ChildBeans).IsRowFilled())
                    {
                        if (checkLines.Contains(entry.Value.Childs[i].U_LineNum))
                        {
                            throw new System.Exception(string.Format("U_LineNum duplicated (DocEntry {1}) - {0}", entry.Value.Childs[i].U_LineNum, (entry.Value.Parent as UDOBean).getDocEntry()));
                        }
                        checkLines.Add((entry.Value.Childs[i] as ChildBeans).U_LineNum);

                    }
                }

            }
            return true;
        }
    }
}
