/*
 * Decides for each business document whether a signature field is shown and whether it is
 * required, using semicolon-separated transaction lists from custom configuration, and checks that
 * a required signature points to a file that exists. A shared, lazily created instance also
 * exposes a fixed list of supported transaction kinds with their descriptions.
 * LoadDocumentManagerSettings writes the ShowDocSignature and DocSignatureRequired flags into the
 * item. CheckRequiredSignature throws a translated error when a signature is needed but missing.
 * LoadDraftSettings clears DocSignatureRequired when the draft row already holds a signature, so
 * it only has effect if LoadDocumentManagerSettings, which overwrites that flag, does not run
 * after it.
 */
using CylaLia.Base.CustomConfig;
using CylaLia.Base.Extensions;
using CylaLia.Base.Tools;
using CylaLia.Connection;
using CylaLia.Tools;
using CylaLia.Tools.Documents;
using CylaLia.WebAPI.Model.BusinessItem;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace CylaLia.Base.Managers
{
    public class SignatureDocumentManager
    {
        /// <summary>
        /// Holds the shared instance behind Manager; it stays null until Manager is first read.
        /// </summary>
        private static SignatureDocumentManager _mananger { get; set; }
        public static SignatureDocumentManager Manager
        {
            get
            {
                // The instance is built on the first read, and every later read returns that same
                // object.
                if (_mananger == null)
                {
                    _mananger = new SignatureDocumentManager();
                }
                return _mananger;
            }
        }

        /// <summary>
        /// Eleven pairs, seven AR kinds followed by four AP kinds, each with its enum description;
        /// the setter is private, so callers cannot replace the list.
        /// </summary>
        public List<KeyValuePair<TransactionWMS, string>> ListSupportedTransaction { get; private set; }



        /// <summary>
        /// The constructor is public, so separate instances with their own lists can exist
        /// alongside Manager.
        /// </summary>
        public SignatureDocumentManager()
        {
            ListSupportedTransaction = new List<KeyValuePair<TransactionWMS, string>>();
            ListSupportedTransaction.Add(new KeyValuePair<TransactionWMS, string>(TransactionWMS.ARInvoice, EnumUtils<TransactionWMS>.GetDescription(TransactionWMS.ARInvoice)));
            ListSupportedTransaction.Add(new KeyValuePair<TransactionWMS, string>(TransactionWMS.ARDownpayment, EnumUtils<TransactionWMS>.GetDescription(TransactionWMS.ARDownpayment)));
            ListSupportedTransaction.Add(new KeyValuePair<TransactionWMS, string>(TransactionWMS.ARReserveInvoice, EnumUtils<TransactionWMS>.GetDescription(TransactionWMS.ARReserveInvoice)));
            ListSupportedTransaction.Add(new KeyValuePair<TransactionWMS, string>(TransactionWMS.ARReturn, EnumUtils<TransactionWMS>.GetDescription(TransactionWMS.ARReturn)));
            ListSupportedTransaction.Add(new KeyValuePair<TransactionWMS, string>(TransactionWMS.ARCreditmemo, EnumUtils<TransactionWMS>.GetDescription(TransactionWMS.ARCreditmemo)));
            ListSupportedTransaction.Add(new KeyValuePair<TransactionWMS, string>(TransactionWMS.ARCorrectionInvoice, EnumUtils<TransactionWMS>.GetDescription(TransactionWMS.ARCorrectionInvoice)));
            ListSupportedTransaction.Add(new KeyValuePair<TransactionWMS, string>(TransactionWMS.ARCorrectionInvoiceReversal, EnumUtils<TransactionWMS>.GetDescription(TransactionWMS.ARCorrectionInvoiceReversal)));
            ListSupportedTransaction.Add(new KeyValuePair<TransactionWMS, string>(TransactionWMS.APInvoice, EnumUtils<TransactionWMS>.GetDescription(TransactionWMS.APInvoice)));
            ListSupportedTransaction.Add(new KeyValuePair<TransactionWMS, string>(TransactionWMS.APCreditNote, EnumUtils<TransactionWMS>.GetDescription(TransactionWMS.APCreditNote)));
            ListSupportedTransaction.Add(new KeyValuePair<TransactionWMS, string>(TransactionWMS.APCorrectionInvoice, EnumUtils<TransactionWMS>.GetDescription(TransactionWMS.APCorrectionInvoice)));
            ListSupportedTransaction.Add(new KeyValuePair<TransactionWMS, string>(TransactionWMS.APCorrectionInvoiceReversal, EnumUtils<TransactionWMS>.GetDescription(TransactionWMS.APCorrectionInvoiceReversal)));

        }
        public void LoadDocumentManagerSettings(WMSConnection conn, BusinessItem bi)
        {

            // The enum name of this kind, from ToString, is what the configured lists are compared
            // against.
            var transactionWMS = BusinessItemTools.GetTransactionWMS(bi);
            if (CustomConfigurationManager.GetReader(conn).ReadBoolValue("ManagerEnableSignaturedDocument"))
            {

                // Empty entries are dropped, so "ARInvoice;;APInvoice" yields two names; Contains
                // compares whole strings with case, so "arinvoice" would not match ARInvoice.
                var transactionsDisplay = CustomConfigurationManager.GetReader(conn).ReadValue("ManagerEnableSignaturedDocumentTransactionsDisplay").Split(new[] { ";" }, StringSplitOptions.RemoveEmptyEntries);
                var requiredTransactions = CustomConfigurationManager.GetReader(conn).ReadValue("ManagerEnableSignaturedDocumentTransactionsRequired").Split(new[] { ";" }, StringSplitOptions.RemoveEmptyEntries);
                // A kind may be in the required list without being in the display list;
                // DocSignatureRequired is then still true here, but CheckRequiredSignature
                // enforces it only when the kind is in both lists.
                if (transactionsDisplay.Contains((transactionWMS.ToString())))
                {
                    bi["ShowDocSignature"] = true;
                }
                else
                {
                    bi["ShowDocSignature"] = false;
                }
                if (requiredTransactions.Contains((transactionWMS.ToString())))
                {
                    bi["DocSignatureRequired"] = true;
                }
                else
                {
                    bi["DocSignatureRequired"] = false;
                }
            }
            else
            {
                // With the feature off, both flags are written as false, so values already on the
                // item do not remain.
                bi["ShowDocSignature"] = false;
                bi["DocSignatureRequired"] = false;

            }
        }
        public void CheckRequiredSignature(WMSConnection conn, BusinessItem bi)
        {
            var transactionWMS = BusinessItemTools.GetTransactionWMS(bi);
            if (CustomConfigurationManager.GetReader(conn).ReadBoolValue("ManagerEnableSignaturedDocument"))
            {

                var transactionsDisplay = CustomConfigurationManager.GetReader(conn).ReadValue("ManagerEnableSignaturedDocumentTransactionsDisplay").Split(new[] { ";" }, StringSplitOptions.RemoveEmptyEntries);
                var requiredTransactions = CustomConfigurationManager.GetReader(conn).ReadValue("ManagerEnableSignaturedDocumentTransactionsRequired").Split(new[] { ";" }, StringSplitOptions.RemoveEmptyEntries);
                if (transactionsDisplay.Contains((transactionWMS.ToString())))
                {
                    if (requiredTransactions.Contains((transactionWMS.ToString())))
                    {

                        // An explicit false on the header, such as the one LoadDraftSettings sets,
                        // skips the check; if the property is absent, the check goes ahead.
                        if (bi.Header.Any(prp => prp.Name.Equals("DocSignatureRequired", StringComparison.InvariantCultureIgnoreCase)) && !bi.Header.GetValue<bool>("DocSignatureRequired"))
                        {
                            return;
                        }
                        var translator = conn.Translator();
                        // With no DocSignature property on the header, the document counts as
                        // unsigned.
                        if (bi.Header.Count(pr => pr.Name.Equals("DocSignature", StringComparison.InvariantCultureIgnoreCase)) == 0)
                        {
                            throw new Exception(translator.Translate("You have to sign the document"));
                        }
                        else
                        {
                            // Surrounding double quotes are trimmed, so a stored value of
                            // "sig.png" with quotes becomes the path sig.png.
                            var data = bi["DocSignature"].ToString().Trim('"');
                            if (!string.IsNullOrEmpty(data))
                            {
                                // Only a path to an existing file passes; an empty value or a file
                                // not found on disk falls through to the throw below.
                                if (File.Exists(data))
                                {
                                    return;
                                }
                            }


                            throw new Exception(translator.Translate("You have to sign the document"));
                        }
                    }
                }
            }
        }

        public void LoadDraftSettings(WMSConnection conn, BusinessItem bi)
        {
            // Only items that carry a DraftDocEntry header property are looked up in the draft
            // table.
            if (bi.Header.Any(prp => prp.Name.Equals("DraftDocEntry", StringComparison.InvariantCultureIgnoreCase)))
            {

                if (CustomConfigurationManager.GetReader(conn).ReadBoolValue("ManagerEnableSignaturedDocument"))
                {
                    dynamic docEntry = bi.Header["DraftDocEntry"];
                    // Reads the signature column of the ODRF row whose DocEntry matches the header
                    // value, after passing that value through ParseParameter.
                    var data = conn.ExecuteScalar<string>(string.Format(@"SELECT ""U_CTSignatureDoc"" FROM ODRF WHERE ""DocEntry"" = {0}", Core2.DI.Database.ParamBuilder.ParseParameter(docEntry)));
                    if (!string.IsNullOrEmpty(data))
                    {

                        // A non-empty stored signature means the draft is already signed, so the
                        // requirement is lifted and CheckRequiredSignature returns early for this
                        // item.
                        bi["DocSignatureRequired"] = false;

                    }


                }
            }
        }

    }
}
