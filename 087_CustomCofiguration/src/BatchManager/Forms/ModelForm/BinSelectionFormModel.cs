/*
 * Builds the row list for the bin selection dialog of one warehouse. The constructor stores the
 * connection, the warehouse code and any saved bin models, then LoadData queries every bin code of
 * that warehouse. Each bin is paired with its saved model, if there is one, to seed the row's
 * flags and settings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.Connection;
using CylaLia.Tools.BatchManager;
using CylaLia.WebAPI.Model.BusinessItem;

namespace CustomCofiguration.BatchManager.Forms.ModelForm
{
    public class BinSelectionFormModel
    {
        private WMSConnection _connection { get; set; }

        public bool SetGlobalSettingWhs { get; set; }
        public string WhsCode { get; set; }
        /// <summary>
        /// Filled once by LoadData, with one entry per bin returned by the query, in BinCode order.
        /// </summary>
        public List<BinFormRowModel> ListRow;

        public List<BatchManagerBinModel> ListBinModel { get;set; }

        public BinSelectionFormModel(WMSConnection connection, string whsCode, List<BatchManagerBinModel> listBinModel)
        {
            ListRow = new List<BinFormRowModel>();
            _connection = connection;
            ListBinModel = listBinModel;
            WhsCode = whsCode;
            LoadData();
        }

        private void LoadData()
        {
            int countRow;
            
            // Single quotes in WhsCode are doubled so the code stays inside the SQL string
            // literal, e.g. A'1 becomes 'A''1'. A null WhsCode yields an empty literal.
            var commandText = "select \"BinCode\" from \"OBIN\" where \"WhsCode\" = '" + WhsCode?.Replace("'", "''") + "' ORDER BY \"BinCode\" ";
            
            foreach (SimpleBusinessItem itm in _connection.ExecuteList(commandText, out countRow))
            {
                // Saved models are matched by bin code, ignoring case. With no saved list or no
                // match, the row keeps its defaults: unselected, both copy flags false and no
                // settings.
                var modelBin = ListBinModel?.FirstOrDefault(prp => prp.BinCode.Equals(itm.Header["BinCode"], StringComparison.InvariantCultureIgnoreCase));

                var binModel = new BinFormRowModel();
                binModel.BinCode = itm.Header["BinCode"];
                if (modelBin != null)
                {
                    binModel.Selected = modelBin.Enabled;
                    binModel.CopyDefaultSettings = modelBin.CopyDefaultSettings;
                    binModel.CopyWhsSettings = modelBin.CopyWhsSettings;
                    binModel.Settings = modelBin.Settings;
                }
                ListRow.Add(binModel);
            }

        }
    }
    
    public class BinFormRowModel
    {
        public string BinCode { get; set; }
        public bool Selected { get; set; }
        public bool CopyWhsSettings { get; set; }
        public bool CopyDefaultSettings { get; set; }
        public CylaLia.Tools.BatchManager.Settings.SettingBatchManager Settings { get; set; }
    }
}
