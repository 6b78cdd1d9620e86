/*
 * Moves a UDO bean and its child tables between two data sources. InjectUIMode binds the header
 * and each child row to a form's DB data sources, and to a matrix where one is found, and takes
 * the bean out of DI mode. GetByKeyNew loads one record through the DI GeneralService and parses
 * its XML. It then gives the header and each child row an ExchangeDIDataManager over that row's
 * elements. Both methods walk ChildDictionary, whose keys name tables and whose values index
 * Childs; rows after the first sit in each child's own Childs list.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Tools;
using CylaLia.ProcessForce.API.Core.InternalShema;
using CylaLia.ProcessForce.API.Core.Structures;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;
using SAPbouiCOM;
using Convert = System.Convert;

namespace CylaLia.ProcessForce.API.Core
{
    internal abstract partial class UDOBean : IUDOBean
    {
        internal void InjectUIMode(Form form)
        {
            // Current values are read from the existing data manager and every field is marked
            // changed before the manager is replaced below.
            FieldDictionary.GetAllValuesFromUnderlyingDataSource(false);
            FieldDictionary.SetAllFieldsAsChanged();
            DIMode = false;
            var datasources = form.DataSources.DBDataSources;
            var items = form.Items;
            // Form data sources for these tables are named with an "@" prefix before the table
            // name; child tables get the same prefix further down.
            var exchangeDataManager = new ExchangeUIDataManager(@"@" + TableName);
            exchangeDataManager.BindDBDataSource(datasources);
            FieldDictionary.DataManager = exchangeDataManager;
            FieldDictionary.DataManager.NewRow = false;
            RemovedLines.Clear();
            foreach (var key in ChildDictionary)
            {
                var child = Childs[key.Value];
                child.FieldDictionary.GetAllValuesFromUnderlyingDataSource(false);
                child.FieldDictionary.SetAllFieldsAsChanged();
                SAPbouiCOM.Matrix matrix = null;
                try
                {
                    // When MatrixInformation has an entry for this form type, only children listed
                    // there get a matrix; otherwise every child's item is tried. A failed item
                    // lookup is swallowed and leaves matrix null, so the row is bound to the data
                    // source alone.
                    if (MatrixInformation != null && MatrixInformation.ContainsKey(form.TypeEx))
                    {
                        if (MatrixInformation[form.TypeEx].Contains(key.Value))
                            matrix = items.Item(key.Value).Specific as SAPbouiCOM.Matrix;
                    }
                    else
                        matrix = items.Item(key.Value).Specific as SAPbouiCOM.Matrix;
                }
                catch
                {
                }
                var dbDataSource = datasources.Item(@"@" + key.Key);
                // Row 0 of the child is read from the first record of its data source.
                dbDataSource.Offset = 0;
                var exchangeDataManagere = new ExchangeUIDataManager(key.Key, matrix) {DBDataSource = dbDataSource, RowIndex = 0};
                var rowManger = new RowManager();
                child.RowManager = rowManger;
                // OriginalRows starts with just the child bean itself under index 0.
                rowManger.OriginalRows = new Dictionary<int, ChildBeans>();
                rowManger.OriginalRows.Add(0, child);
                child.FieldDictionary.DataManager = exchangeDataManagere;
                // An empty data source marks row 0 as new. With exactly one record, the row still
                // counts as new when its U_LineNum is 0.
                var size = dbDataSource.Size;
                child.FieldDictionary.DataManager.NewRow = size == 0;
                if (!child.FieldDictionary.DataManager.NewRow && size == 1)
                {
                    if (child.FieldDictionary["U_LineNum"].Value==0)
                    {
                        child.FieldDictionary.DataManager.NewRow = true;
                    }
                }


                // The remaining rows share one data source and matrix and are told apart only by
                // RowIndex. For example, i = 2 reads the third record, and every such row is
                // flagged as new.
                var childCount = child.Childs.Count;
                for (var i = 1; i < childCount; i++)
                {
                    var childInLevel = child.Childs[i] as ChildBeans;
                    childInLevel.FieldDictionary.GetAllValuesFromUnderlyingDataSource(false);
                    childInLevel.FieldDictionary.SetAllFieldsAsChanged();
                    var exchangeDataManagerInLevel = new ExchangeUIDataManager(key.Key, matrix);
                    childInLevel.FieldDictionary.DataManager = exchangeDataManagerInLevel;
                    exchangeDataManagerInLevel.DBDataSource = dbDataSource;
                    exchangeDataManagerInLevel.RowIndex = i;
                    childInLevel.FieldDictionary.DataManager.RowIndex = i;
                    childInLevel.FieldDictionary.DataManager.NewRow = true;
                }
            }
        }

        /// <summary>
        /// Returns 0 on success. Errors from the DI calls propagate after the finally block has
        /// released the COM objects.
        /// </summary>
        [Log]
        public int GetByKeyNew(string key)
        {
            var connection = CylaLia.Core.Connection.ConnectionHolder.GetCompany(Token);
            var cs = connection.GetCompanyService();
            SAPbobsCOM.GeneralService oGeneralService = cs.GetGeneralService(UDOCode);
            var oGeneralParams = oGeneralService.GetDataInterface(GeneralServiceDataInterfaces.gsGeneralDataParams) as GeneralDataParams;

            try
            {
                // Document-type UDOs are keyed by an integer DocEntry, so key must parse as Int32;
                // other types are looked up by their string Code.
                if (DocumentType == UDOTypes.Document)
                    oGeneralParams.SetProperty("DocEntry", Convert.ToInt32(key));
                else
                    oGeneralParams.SetProperty("Code", key);
                // Events are off while the data managers are replaced and are switched back on
                // just before returning.
                RaiseEvents = false;
                SAPdata = oGeneralService.GetByParams(oGeneralParams);
                xml = SAPdata.ToXMLString();
                var xDocumentUDO = XDocument.Parse(xml);
                // Header fields are the direct children of the UDO root element, except those
                // whose names end in "Collection", which hold child rows.
                var mainElements = xDocumentUDO.Element(udoinformation.UdoName)
                    .Elements()
                    .Where(p => !p.Name.LocalName.EndsWith("Collection"));
                FieldDictionary.DataManager = new ExchangeDIDataManager(TableName, mainElements);
                FieldDictionary.Clean();
                foreach (var key1 in ChildDictionary)
                {
                    // Each child table's rows sit under a "<table>Collection" element. The first
                    // row binds to the existing child bean, and each later row is added with
                    // InternalAdd and then read back at the same index.
                    var xml2 = xDocumentUDO.Descendants(key1.Key + "Collection").FirstOrDefault();
                    var index = 0;
                    foreach (var xElement in xml2.Elements())
                    {
                        if (index == 0)
                        {
                            Childs[key1.Value].FieldDictionary.DataManager = new ExchangeDIDataManager(key1.Key, xElement.Elements());
                            Childs[key1.Value].FieldDictionary.DataManager.RowIndex = index;
                            Childs[key1.Value].FieldDictionary.DataManager.NewRow = false;
                        }
                        else
                        {
                            Childs[key1.Value].InternalAdd();
                            var exChildsnChildChilds = Childs[key1.Value].Childs[index] as ChildBeans;
                            exChildsnChildChilds.FieldDictionary.DataManager = new ExchangeDIDataManager(key1.Key, xElement.Elements());
                            exChildsnChildChilds.FieldDictionary.DataManager.NewRow = false;
                            exChildsnChildChilds.FieldDictionary.DataManager.RowIndex = index;
                        }
                        index++;
                    }
                }
                // A loaded record is from now on saved as an update rather than an add.
                SupportedMethod = SupporteMethod.Update;
                RaiseEvents = true;
                return 0;
            }
            finally
            {
                Memory.ReleaseComObject(SAPdata);
                Memory.ReleaseComObject(SAPParams);
                Memory.ReleaseComObject(oGeneralService);
                Memory.ReleaseComObject(oGeneralParams);
                Memory.ReleaseComObject(cs);
            }
        }

    }
}
