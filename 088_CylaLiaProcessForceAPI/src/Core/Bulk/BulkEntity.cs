/*
 * Wraps one UDO bean for a bulk save and runs its lifecycle around a database transaction. The
 * constructor captures the bean, its token and its change type. FillDefaultSapValues stamps system
 * columns, and BeforeTransaction dispatches to add or update validation, throwing if validation
 * fails. TransactonNotify and PostTransactonNotify then call the notification stored procedures on
 * the caller's connection. AfterTransaction runs the bean's after-hooks only when the earlier
 * BeforeTransaction call left the shared validated flag true, so the before step must come first.
 */
using System;
using System.Data.Common;
using CylaLia.Core.DI.Database;
using CylaLia.Core.Connection;
using CylaLia.ProcessForce.API.Core.Structures;
using CylaLia.ProcessForce.API.Exceptions;
using CylaLia.Core.DI.Tools;
using PostSharp.Patterns.Diagnostics;
using System.Xml.Serialization;

namespace CylaLia.ProcessForce.API.Core.Bulk
{
    public class BulkEntity
    {
        public IUDOBean Udo { get; private set; }
        readonly ICodeGenerator codeGenerator;

        readonly int UserSign;
        readonly string UserName;
        public int PeriodIndicator { get; set; }

        private string Token { get; set; }
        /// <summary>
        /// Set only by BeforeAdd or BeforeUpdate. It stays false until BeforeTransaction runs, and
        /// while false the after-hooks do nothing.
        /// </summary>
        bool validated = false;

        public int LogInstance { get; set; }
        /// <summary>
        /// Copied from the bean once, in the constructor. AfterAdd later switches the bean to
        /// Update, but this property keeps Add, so the notify methods still send "A".
        /// </summary>
        internal UDOBean.SupporteMethod TypeOfChange { get; set; }

        public BulkEntity(IUDOBean inUdo, ICodeGenerator generator, int userSign, string userName)
        {
            Udo = inUdo;
            Token = Udo.Token;
            this.codeGenerator = generator;
            // The cast requires the passed bean to be a UDOBean; any other IUDOBean implementation
            // fails here.
            TypeOfChange = ((UDOBean)Udo).SupportedMethod;
            UserSign = userSign;
            UserName = userName;
        }

        /// <summary>
        /// Assigns by column name, and fields whose names match no case keep their values.
        /// CreateDate and CreateTime are written only for Add, so an update keeps the stored
        /// creation stamp.
        /// </summary>
        internal void FillDefaultSapValues(FieldDictionary fieldDictionary)
        {
            foreach (var field in fieldDictionary.Values)
            {
                switch (field.Name)
                {
                    case "Object":
                        field.Value = ((UDOBean)Udo).UDOCode;
                        break;

                    case "Cancelled":
                        field.Value = "N";
                        break;

                    case "CreateDate":
                        if (TypeOfChange != UDOBean.SupporteMethod.Add)
                            break;
                        field.Value = DateTime.Today;
                        break;

                    case "UpdateDate":
                        field.Value = DateTime.Today;
                        break;

                    case "UpdateTime":
                        field.Value = DateTime.Now;
                        break;

                    case "Period":
                        field.Value = PeriodIndicator;
                        break;

                    case "CreateTime":
                        if (TypeOfChange != UDOBean.SupporteMethod.Add)
                            break;
                        field.Value = DateTime.Now;
                        break;

                    case "Transfered":
                        field.Value = "N";
                        break;

                    case "DataSource":
                        field.Value = "O";
                        break;

                    case "Status":
                        field.Value = "O";
                        break;

                    case "RequestStatus":
                        field.Value = "W";
                        break;

                    case "UserSign":
                        field.Value = UserSign;
                        break;

                    case "Creator":
                        field.Value = UserName;
                        break;

                    case "Handwrtten":
                        field.Value = "N";
                        break;

                    // Both line columns take the U_LineNum value, which assumes the dictionary
                    // holds U_LineNum whenever LineId or VisOrder is present.
                    case "LineId":
                    case "VisOrder":
                        field.Value = fieldDictionary["U_LineNum"].Value;
                        break;

                    default: break;
                }
            }
        }

        public bool BeforeTransaction()
        {
            var result = false;
            // History throws at once. Any change type not listed leaves result false and ends in
            // the validation exception below.
            switch (TypeOfChange)
            {
                case UDOBean.SupporteMethod.Add:
                    result = BeforeAdd();
                    break;

                case UDOBean.SupporteMethod.Update:
                    result = BeforeUpdate();
                    break;

                case UDOBean.SupporteMethod.History:
                    throw new UDOException("Bulk:History Mode not supported ", ((UDOBean)Udo).UDOCode);
            }

            if (!result)
                throw new UDOException("Bulk:Validation Exception", ((UDOBean)Udo).UDOCode);

            return result;
        }

        public void AfterTransaction(bool success)
        {
            switch (TypeOfChange)
            {
                case UDOBean.SupporteMethod.Add:
                    AfterAdd(success);
                    break;

                case UDOBean.SupporteMethod.Update:
                    AfterUpdate(success);
                    break;
            }
        }

        private bool BeforeUpdate()
        {
            var udo = Udo as UDOBean;
            // Marks the bean as part of a bulk transaction before its own update validation runs.
            udo.BulkTransaction = true;
            validated = udo.BeforeUpdateInternal();
            return validated;
        }

        private bool BeforeAdd()
        {
            var udo = Udo as UDOBean;
            udo.BulkTransaction = true;
            // Hands the bean this entity's code generator before add validation runs.
            udo.codeGenerator = codeGenerator;
            validated = udo.BeforeAddInternal();
            // For document types, the header's Code value, as it stands after BeforeAddInternal,
            // is copied into every child bean so all lines carry the same key.
            if (udo.DocumentType == UDOTypes.Document)
            {
                var dbFieldName = "Code";
                var codeFieldValue = udo[dbFieldName];
                foreach (ChildBeans c in udo.Childs.Values)
                {
                    foreach (IUDOChildBean childBean in c.Childs)
                        childBean[dbFieldName] = codeFieldValue;
                }
            }
            return validated;
        }

        private void AfterAdd(bool sucess)
        {
            // Runs only after a successful validation. It switches the bean to Update so a later
            // save of the same bean updates it, and raises LastLogNumber and LogInstance by one
            // each, e.g. 3 becomes 4.
            if (validated)
            {
                ((UDOBean)Udo).SupportedMethod = UDOBean.SupporteMethod.Update;
                ((UDOBean)Udo).LastLogNumber++;
                LogInstance++;
                ((UDOBean)Udo).AfterAdd(sucess);
            }
        }

        /// <summary>
        /// Forwards to the bean's AfterUpdate only when validation passed; success is passed
        /// through unchanged.
        /// </summary>
        public void AfterUpdate(bool sucess)
        {
            if (validated)
                ((UDOBean)Udo).AfterUpdate(sucess);
        }

        /// <summary>
        /// Should be used after all SQL Querys have been fired.
        /// </summary>
        public void TransactonNotify(DbConnection connection)
        {
            // Add maps to "A" and every other change type to "U". The record count is always 1.
            var transactionType = TypeOfChange == UDOBean.SupporteMethod.Add ? "A" : "U";
            var count = 1;
            var udoBean = Udo as UDOBean;
            // Single quotes are doubled because the values go inside SQL string literals, e.g.
            // O'Brien becomes O''Brien.
            var udoCode = udoBean.UDOCode.Replace("'", "''");
            // Documents are keyed by DocEntry and all other types by Code. The same name selects
            // the key value on the next line.
            var fieldName =
                udoBean.DocumentType == UDOTypes.Document ? "DocEntry" : "Code";
            var newKeyValue = udoBean.FieldDictionary[fieldName].Value.ToString();
            newKeyValue = newKeyValue.Replace("'", "''");
            // HANA needs CALL with the quoted upper-case name and parenthesized arguments, while
            // the other type uses EXEC. A sixth argument holding the user signature is added only
            // when TransactionNotificationUsesUserId(Token) is true, e.g. ", 5"; otherwise {5} is
            // empty.
            var transactionNotification =
                String.Format(
                    ConnectionHolder.DbType == DatabaseType.Hana
                    ? "CALL \"SBO_SP_TRANSACTIONNOTIFICATION\" ('{0}', '{1}', '{2}', '{3}', '{4}'{5});"
                        : "EXEC SBO_SP_TransactionNotification '{0}','{1}','{2}','{3}','{4}'{5}; ",
                    udoCode,
                    transactionType,
                    count,
                    fieldName,
                    newKeyValue,
                    ConnectionHolder.TransactionNotificationUsesUserId(Token)?String.Format(", {0}", ConnectionHolder.GetCompany(Token).UserSignature):"");

            var queryManager = new QueryManager();
            queryManager.SetConnection(connection);
            queryManager.CommandText = transactionNotification;
            using (var resultRecordset = queryManager.Execute(Token))
            {
                // The procedure's first column is an error code. Any value other than 0 throws,
                // with the second column's text as the message.
                dynamic errorCode = resultRecordset.Fields.Item(0).Value;
                if (errorCode != 0)
                {
                    dynamic errorMessage = resultRecordset.Fields.Item(1).Value;
                    throw new TransactionNotificationException(errorCode, errorMessage.ToString());
                }
            }
        }

        /// <summary>
        /// Should be used after everything has been commited to Database.
        /// </summary>
        public void PostTransactonNotify(DbConnection connection)
        {
            // Any failure, including a missing key field, is rethrown as
            // PostTransactionNotificationException with the original exception kept as the inner
            // one.
            try
            {
                ///Notify That everything suceed
                var transactionType = TypeOfChange == UDOBean.SupporteMethod.Add ? "A" : "U";
                var count = 1;
                var udoBean = Udo as UDOBean;
                var udoCode = udoBean.UDOCode.Replace("'", "''");
                var fieldName = udoBean.DocumentType == UDOTypes.Document ? "DocEntry" : "Code";
                // Selects the same key as fieldName: DocEntry for documents, otherwise Code.
                string newKeyValue = udoBean.DocumentType == UDOTypes.Document ? udoBean.FieldDictionary["DocEntry"].Value.ToString() : udoBean.FieldDictionary["Code"].Value.ToString();
                newKeyValue = newKeyValue.Replace("'", "''");

                // Same argument layout as TransactonNotify but with no user-signature argument,
                // and this procedure is meant to run after commit.
                var query = string.Format(
                    ConnectionHolder.DbType == DatabaseType.Hana
                        ? "CALL \"SBO_SP_POSTTRANSACTIONNOTICE\" ('{0}', '{1}', '{2}', '{3}', '{4}');"
                        : "EXEC SBO_SP_PostTransactionNotice '{0}','{1}','{2}','{3}','{4}'; ",
                        udoCode,
                        transactionType,
                        count,
                        fieldName,
                        newKeyValue);

                var queryManager = new QueryManager();
                queryManager.SetConnection(connection);
                queryManager.CommandText = query;
                // The result set is disposed at once without being read, so only exceptions report
                // problems.
                using (queryManager.Execute(Token))
                {
                }
            }
            catch (Exception ex)
            {
                throw new PostTransactionNotificationException(ex.Message, ex);
            }
        }

        public T GetValue<T>(string columnName)
        {
            // A direct unboxing cast, so T must match the stored type exactly: a boxed int read as
            // long throws InvalidCastException.
            return (T)((UDOBean)Udo).FieldDictionary[columnName].Value;
        }
    }
}
