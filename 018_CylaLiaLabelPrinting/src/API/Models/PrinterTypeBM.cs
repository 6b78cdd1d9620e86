/*
 * Business model for printer-type records. Validation requires a code, a name and a driver file
 * name. Deleting a type is refused while installed printers still reference its code. After a type
 * is added or updated, the named driver is loaded and each installed printer of that type gets a
 * parameter row for every driver setting it lacks, seeded with the driver's value, so stored
 * printer parameters follow the driver's settings list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.LabelPrinting.API.Services.DbServices;
using Models=CylaLia.LabelPrinting.Core.Database.Models;
using System.IO;
using CylaLia.LabelPrinting.Drivers;
using CylaLia.LabelPrinting.Core;
using CylaLia.LabelPrinting.Core.Database.DataStructure;
using CylaLia.LabelPrinting.Core.Database;
using CylaLia.LabelPrinting.Core.Exceptions;

namespace CylaLia.LabelPrinting.API.Models
{
    public class PrinterTypeBM
        : BaseModel<Core.Database.Models.PrinterTypeTR>
    {
        #region Constructors
        public PrinterTypeBM(IDbService dbService)
            : base(dbService)
        {

        }

        public PrinterTypeBM(IDbService dbService, Core.Database.Models.PrinterTypeTR entity)
            : base(dbService, entity)
        {

        }
        #endregion

        #region BaseModel implementation
        /// <summary>
        /// All three fields are required whatever the transaction type. PrinterDriverName must
        /// resolve to a loadable driver later, or add and update fail.
        /// </summary>
        public override bool ValidateData(CylaLia.LabelPrinting.Core.BModel.TransactionType type)
        {
            if (string.IsNullOrEmpty(this.TDT.PrinterTypeCode) ||
                string.IsNullOrEmpty(this.TDT.PrinterTypeName) ||
                  string.IsNullOrEmpty(this.TDT.PrinterDriverName))
                return false;
            return true;
        }

        public override void Delete()
        {
            // Looks up installed printers whose PrinterType equals this type's code. The check
            // comes before base.Delete, so nothing is removed while links exist.
            var printers = this.dbService.GetObjects<Core.Database.Models.InstalledPrinterTR>(new DbParameters(
                new BaseParameters()
                 {
                     Name = "PrinterType",
                     ParameterType=typeof(string),
                     Value = TDT.PrinterTypeCode
                 }));
            // A null result counts as no linked printers.
            if (printers != null && printers.Count > 0)
                throw new Exception("There are linked printers to this printer type. Remove or reasign those printers");
            base.Delete();
        }
        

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
            // Parameter rows are created only after the base hook has run. An exception from
            // UpdatePrintersProperties, such as an unknown driver, surfaces from this call.
            UpdatePrintersProperties();
        }

        public override void DataUpdated()
        {
            base.DataUpdated();
            UpdatePrintersProperties();
        }
        #endregion

        /// <summary>
        /// Backfills missing parameter rows, one per printer and driver setting. Example: 3
        /// settings and 2 printers give 6 pairs, and if one printer already has 1 of them, 5 rows
        /// are added. Existing rows are never changed or deleted.
        /// </summary>
        private void UpdatePrintersProperties()
        {
            // Only the file-name part of PrinterDriverName is used, so any folder in the stored
            // value is ignored when finding the driver.
            IDriver driver = DriverManager.Instance.GetDriverFromFilename(Path.GetFileName(TDT.PrinterDriverName));
            if (driver == null)
                throw new PrinterTypeNotFoundException();
            List<IDriverProperty> driverSettings = driver.DriverSettings;
            // Existing rows are fetched once for the whole type. The Any check below matches a
            // pair by parameter name and printer code.
            IEnumerable<Core.Database.Models.PrinterParametersTR> printersSettings = this.dbService.GetObjects<Core.Database.Models.PrinterParametersTR>(new DbParameters(
               new BaseParameters()
               {
                   Name = "PrinterType",
                   ParameterType = typeof(string),
                   Value = TDT.PrinterTypeCode
               }));
            IList<Core.Database.Models.InstalledPrinterTR> printers = this.dbService.GetObjects<Core.Database.Models.InstalledPrinterTR>(new DbParameters(
               new BaseParameters()
               {
                   Name = "PrinterType",
                   ParameterType = typeof(string),
                   Value = TDT.PrinterTypeCode
               }));

            foreach (var item in driverSettings)
            {
                foreach (var itm in printers)
                {
                    if (printersSettings.Any(c => c.ParameterName == item.ParameterName && c.PrinterCode == itm.PrinterCode))
                        continue;
                    else
                    {
                        Core.Database.Models.PrinterParametersTR newPrnParam=new Core.Database.Models.PrinterParametersTR()
                        {
                            PrinterType = itm.PrinterType,
                            ParameterName = item.ParameterName,
                            PrinterCode = itm.PrinterCode
                        };
                        // The driver value goes into the column for its type, with decimal stored
                        // in DoubleValue. A setting of any other type still gets a row, with no
                        // value set.
                        if (item.ValueType == typeof(decimal))
                        {
                            newPrnParam.DoubleValue=item.Value;
                        }
                        else if (item.ValueType == typeof(string))
                        {
                            newPrnParam.NvarcharValue = item.Value;
                        }
                        else if (item.ValueType == typeof(int))
                        {
                            newPrnParam.IntValue = item.Value;
                        }
                        // Rows are added one at a time. Each setting and printer pair is visited
                        // once per call, so one call does not add duplicates.
                        dbService.Add<Core.Database.Models.PrinterParametersTR>(newPrnParam);
                        
                    }
                }
            }
        }
    }
}
