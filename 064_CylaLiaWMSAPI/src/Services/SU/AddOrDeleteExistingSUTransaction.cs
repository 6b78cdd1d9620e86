/*
 * Holds one storage-unit transaction: its TransactionWMS kind, a parent business item, an IsDelete
 * flag and a list of license plates that starts empty. The ID is assigned when the repository
 * registers the instance. Validate accepts every instance with an empty message, so
 * SUTransactionService.Complete moves straight on to finding the handler for the kind.
 */
using CylaLia.Connection;
using CylaLia.Tools.CustomConfig;
using CylaLia.Tools.Documents;
using CylaLia.Tools.Translations;
using CylaLia.WebAPI.Model.BusinessItem;
using System;
using System.Collections.Generic;
using System.Net.Http;

namespace CylaLia.WMS.API.Services.SU
{
    public class AddOrDeleteExistingSUTransaction : ISUTransaction
    {
        public Guid ID { get; set; }
        public TransactionWMS TransactionWMS { get; set; }

        public BusinessItem ParentTransactionBI { get; set; }
        public bool IsDelete { get; set; }
        public List<LicensePlate> LicensePlates { get; set; } = new List<LicensePlate>();

        public AddOrDeleteExistingSUTransaction(TransactionWMS transactionWMS, BusinessItem parentTransactionBI)
        {

            TransactionWMS = transactionWMS;
            ParentTransactionBI = parentTransactionBI;
        }
        public bool Validate(out string validateMsg)
        {
            var isValid = true;
            validateMsg = string.Empty;
            return isValid;
        }
    }
}
