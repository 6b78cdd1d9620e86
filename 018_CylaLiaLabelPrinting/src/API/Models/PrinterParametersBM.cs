/*
 * Wraps a printer-parameter record in the shared BaseModel. The record is accepted for any
 * transaction type only when its PrinterCode is set, and the load, remove, add and update hooks
 * just defer to the base class.
 */
using CylaLia.LabelPrinting.API.Services.DbServices;
using Models=CylaLia.LabelPrinting.Core.Database.Models;

namespace CylaLia.LabelPrinting.API.Models
{
    public class PrinterParametersBM
        : BaseModel<Core.Database.Models.PrinterParametersTR>
    {
        #region Constructors
        public PrinterParametersBM(IDbService dbService)
            : base(dbService)
        {

        }

        public PrinterParametersBM(IDbService dbService, Core.Database.Models.PrinterParametersTR entity)
            : base(dbService, entity)
        {

        }
        #endregion

        #region BaseModel implementation
        /// <summary>
        /// The transaction type is ignored. Null and empty PrinterCode both fail, and ParameterName
        /// and the value columns are not checked here.
        /// </summary>
        public override bool ValidateData(CylaLia.LabelPrinting.Core.BModel.TransactionType type)
        {
            if (string.IsNullOrEmpty(this.TDT.PrinterCode))
                return false;
            return true;
        }

        /// <summary>
        /// These four overrides only call the base implementation, so behaviour on each data event
        /// is whatever BaseModel does.
        /// </summary>
        public override void DataLoaded()
        {
            base.DataLoaded();
        }

        public override void DataRemoved()
        {
            base.DataRemoved();
        }

        public override void DataAdded()
        {
            base.DataAdded();
        }

        public override void DataUpdated()
        {
            base.DataUpdated();
        }
        #endregion
    }
}
