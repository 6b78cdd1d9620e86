/*
 * Sets up a UDO bean and its child collections from the UDO representation, copies related header
 * values into child rows, checks child line numbers before an update, and ties the bean to an open
 * transaction. Init must run first: it builds field dictionaries (new mechanism) or copies UDF
 * items (old), subscribes to child row events, and, when relations exist, attaches
 * RelationHandling to header value changes. RegisterTransaction subscribes to the transaction
 * context once and saves SupportedMethod, so the failure handler can unsubscribe and restore it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using CylaLia.ProcessForce.API.Core.Structures;
using CylaLia.Core.Connection;
using CylaLia.Core.DI.Tools;
using CylaLia.ProcessForce.API.Core.InternalShema;
using CylaLia.ProcessForce.API.Core.Bulk;
using CylaLia.AppEngine.EventBus;
using PostSharp.Patterns.Diagnostics;
using CylaLia.BaseLayer.Connection.Transactions;

namespace CylaLia.ProcessForce.API.Core
{
    internal abstract partial class UDOBean : IUDOBean, IDisposable, IAdvancedUDOBean, UIUDOBean
    {
        /// <summary>
        /// Rejects history mode, calls SetDbVer, then runs BeforeUpdate on every row of each child
        /// collection and returns false at the first row that fails. Among filled rows, U_LineNum
        /// must be unique within one collection; lines is cleared per collection, so a number may
        /// repeat across collections. Example: filled rows numbered 1, 2, 1 throw on the third row.
        /// </summary>
        protected virtual bool BeforeUpdate()
        {
            if (SupportedMethod == SupporteMethod.History)
                throw new Exception("Can't update in history mode");
            SetDbVer();
            List<int> lines = new List<int>();
            foreach (KeyValuePair<string, ChildBeans> child in Childs)
            {
                lines.Clear();
                for (int i = 0; i < child.Value.Count; i++)
                {
                    if (!((child.Value.Childs[i] as ChildBeans)).BeforeUpdate())
                        return false;

                    // Only filled rows take part in the duplicate check, so unfilled rows sharing
                    // a number pass.
                    if ((child.Value.Childs[i] as ChildBeans).IsRowFilled())
                    {
                        if (lines.Contains(child.Value.Childs[i].U_LineNum))
                            throw new Exception(string.Format("U_LineNum duplicated. DocEntry {1}, U_LineNum {0}, DataSourceName {2}", child.Value.Childs[i].U_LineNum, (child.Value.Parent as UDOBean).getDocEntry(),(child.Value.Childs[i] as ChildBeans).getDataSourceName()  ));
                        lines.Add((child.Value.Childs[i] as ChildBeans).U_LineNum);
                    }
                }
                
            }

            return true;
        }
        internal bool IsInitialized()
        {
            return _Initialized;
        }
        public virtual void Init()
        {
            udoinformation = UDORepresentation.GetRepresentationProvider(Token).GetRepresentation(Token, UDOCode, this);
            _bulkHanlders = new List<BulkTransactionAction>();
            Xdeclaration = new XDocument();
            // Events stay off while fields and children are being wired and are switched back on
            // only after every child is set up.
            RaiseEvents = false;

            if (NewMechanism)
            {
                HasRelation = udoinformation.RelationInformations.Count > 0;
                FieldDictionary = new FieldDictionary(DocumentType, true);
                FieldDictionary.TableName = TableName;
                FieldDictionary.InitFields(udoinformation.FieldInformations);
                FieldDictionary.InitUdsFields(UDSDeclaration);
                FieldDictionary.DataManager.NewRow = true;
                if (HasRelation)
                {
                    FieldDictionary.ValueChanged += RelationHandling;
                    List<string> relationritensHeaders = new List<string>();
                    // Each relation entry maps child property names to header property names, so
                    // its values are the header properties that drive propagation; Distinct keeps
                    // each name once even when several children use it.
                    foreach (Dictionary<string, string> childs in udoinformation.RelationInformations.Values)
                        relationritensHeaders.AddRange(childs.Values);
                    RelationHeaderPrpertyList = relationritensHeaders.Distinct().ToArray();
                }

                _IUDFItems = new UDFItems2(FieldDictionary);
            }
            else
            {
                _IUDFItems = udoinformation.CompyUdfItems();
            }
            // ChildDictionary maps a child key in the representation to the key of its collection
            // in Childs.
            foreach (KeyValuePair<string, string> childLink in ChildDictionary)
            {
                UDOChildInfo childRep = udoinformation.Childs[childLink.Key];
                ChildBeans child = Childs[childLink.Value];
                Childs[childLink.Value].RowAdded += child_RowAdded;
                Childs[childLink.Value].RowDeletd += child_RowDeletd;
                Childs[childLink.Value].BeforeDeleteRow += child_BeforeDeleteRow;
                if (NewMechanism)
                {
                    child.FieldDictionary = new FieldDictionary(DocumentType, false);
                    child.FieldDictionary.InitFields(childRep.FieldInformations);
                    child.FieldDictionary.TableName = childLink.Key;
                    child.FieldDictionary.InitUdsFields(child.UDSDeclaration);
                    child.FieldDictionary.DataManager.NewRow = true;

                    child._UDFItems = new UDFItems2(child.FieldDictionary);
                }
                else
                {
                    child._UDFItems = childRep.CompyUdfItems();
                }
            }
            RaiseEvents = true;

            // Master data numbers its Code with it too (BillOfMaterial.GenerateNextCodeNumber).
            codeGenerator = new CodeGenerator(TableName);
            // Set last, so IsInitialized reports true only after Init has finished without
            // throwing.
            _Initialized = true;
        }

        /// <summary>
        /// Collects a (child key, child property) pair for every child property mapped to the given
        /// header property. Example: relations {"C1": {"U_A": "U_H"}, "C2": {"U_B": "U_H"}} and
        /// "U_H" give ("C1","U_A") and ("C2","U_B").
        /// </summary>
        private List<KeyValuePair<string, string>> GetRelationRepresentation(string headerPropertyName)
        {
            var result = new List<KeyValuePair<string, string>>();

            foreach (KeyValuePair<string, Dictionary<string, string>> childRelation in udoinformation.RelationInformations)
            {
                foreach (var childPropertyName in childRelation.Value.Where(p => p.Value == headerPropertyName).Select(p => p.Key))
                {
                    result.Add(new KeyValuePair<string, string>(childRelation.Key, childPropertyName));
                }
            }
            return result;
        }

        /// <summary>
        /// Runs on every header field change but acts only on header properties found in relations,
        /// writing the new value into the mapped field of every row of each related child.
        /// </summary>
        protected void RelationHandling(object sender, PropertyChangedEventArgs eventArgs)
        {
            if (RelationHeaderPrpertyList.Contains(eventArgs.PropertyName))
            {
                foreach (KeyValuePair<string, string> child in GetRelationRepresentation(eventArgs.PropertyName))
                {
                    // The relation key is a representation child key, so it is turned into a
                    // Childs key through ChildDictionary.
                    var childBean = Childs[ChildDictionary[child.Key]];
                    for (int index = 0; index < childBean.Count; index++)
                    {
                        // Moving the current line is how each row is reached, so after the loop
                        // the child's current line is left on its last row.
                        childBean.SetCurrentLine(index);
                        ((ChildBeans)childBean.CurrentChild).FieldDictionary[child.Value].Value = eventArgs.Field.Value;
                    }
                }
            }
        }

        /// <summary>
        /// Returns false when no transaction is open for Token. Handlers are attached only while
        /// _tcontext is null, so repeated calls within one transaction never subscribe twice.
        /// </summary>
        internal bool RegisterTransaction()
        {
            if (ConnectionHolder.InTransaction(Token))
            {
                TransactiionContext tc = TransactionManager.GetTransactionContext(Token);
                if (_tcontext == null)
                {
                    _tcontext = tc;
                    _originalSupportedMethod = SupportedMethod;
                    tc.BeforeCommitTransaction += ConnectionHolder_BeforeCommitTransaction;
                    tc.TransactionClosed += ConnectionHolder_TransactionClosed;
                    tc.NotifyOnFailTransaction += ConnectionHolder_NotifyOnFailTransaction;
                }

                return true; 
            }
            else
                return false;
        }

        /// <summary>
        /// Detaches the three handlers from the context for Token and clears _tcontext, so a later
        /// RegisterTransaction subscribes again. It then restores the SupportedMethod saved at
        /// registration and raises OnCloseTransactionFailed.
        /// </summary>
        private void ConnectionHolder_NotifyOnFailTransaction(string Token, TransactionNotifyEventArgs eventargs)
        {
            var tc = TransactionManager.GetTransactionContext(Token);
            tc.BeforeCommitTransaction -= ConnectionHolder_BeforeCommitTransaction;
            tc.TransactionClosed -= ConnectionHolder_TransactionClosed;
            tc.NotifyOnFailTransaction -= ConnectionHolder_NotifyOnFailTransaction;
            _tcontext = null;
            this.SupportedMethod = _originalSupportedMethod.Value;
            this.OnCloseTransactionFailed(eventargs);
        }
    }
}
