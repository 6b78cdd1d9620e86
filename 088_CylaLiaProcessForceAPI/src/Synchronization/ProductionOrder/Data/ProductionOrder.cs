/*
 * Turns a manufacturing order read from the database into a production order and saves it through
 * the company object. Load(company, id) reads the manufacturing order header and lines and
 * converts them into the OWOR header and WOR1 lines. It then calls
 * HandleStatusHeaderItemCodeChanges, which may save the order one or more times through AddUpdate.
 * AddUpdate serializes the order with GetAsXml into a timestamped file, builds a business object
 * from that file and calls Add or Update according to Mode. Mode may drop from Update to Add when
 * no linked production order is found, and turns to Update after the first save so later saves
 * change the same order.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using SAPbobsCOM;
using CylaLia.Core.DI.Tools;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder.Synchronization;
using CylaLia.ProcessForce.API.Tools;
using CylaLia.ProcessForce.API.Tools.SeriesConfiguration;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Synchronization.ProductionOrder.Data
{
    /// <summary>
    /// Holds one production order as a deserialized header wrapper and a line collection. Header,
    /// Lines, AddLine and RemoveLine all read or change these two objects, and GetAsXml serializes
    /// whatever they hold at that moment.
    /// </summary>
    internal class ProductionOrder
    {
        // Manufacturing Order
        XmlProductionOrder XmlProductionOrderHeader;

        // Line/s
        XmlProductionOrderLineCollection XmlProductionOrderLines;

        /// <summary>
        /// Passed to every query, unit lookup and series lookup this class makes.
        /// </summary>
        string Token;

        /// <summary>
        /// Static, so the configured due-date mode is shared by every instance;
        /// SynchronizeDocumentDate fills it on its first call and reuses it after that.
        /// </summary>
        static string SynchronizeDueDateType = null;
        /// <summary>
        /// A null value marks the cached configuration as not yet loaded; once set, it is never
        /// reloaded by this class.
        /// </summary>
        static bool? SynchronizeDueDateByRequiredDate = null;

        /// <summary>
        /// Written into UserSign when adding and into UserSign2 when updating, in
        /// GetManufacturingOrderXmlHeaderData.
        /// </summary>
        private int UserId { get; set; }

        /// <summary>
        /// Can change after construction: the header builder sets it to Add when Update finds no
        /// linked production order, and HandleStatusHeaderItemCodeChanges sets it to Update after a
        /// save made in Add mode.
        /// </summary>
        internal DataOperationMode Mode { get; private set; }

        /// <summary>
        /// Header.
        /// </summary>
        public XmlProductionOrderHeader Header
        {
            get
            {
                // Only the first element of the header array is used. With a null or empty array
                // the getter returns null and the setter drops the assigned value without error.
                if (XmlProductionOrderHeader.Header != null && XmlProductionOrderHeader.Header.Length > 0)
                {
                    return (XmlProductionOrderHeader.Header[0]);
                }
                return null;
            }
            set
            {
                if (XmlProductionOrderHeader.Header != null && XmlProductionOrderHeader.Header.Length > 0)
                {
                    XmlProductionOrderHeader.Header[0] = value;
                }
            }
        }

        /// <summary>
        /// Lines.
        /// </summary>
        public List<XmlProductionOrderLine> Lines
        {
            get
            {
                if (XmlProductionOrderLines != null && XmlProductionOrderLines.Lines != null)
                {
                    // Returns a copy of the array, so edits to the returned list reach the
                    // collection only when assigned back through the setter.
                    return new List<XmlProductionOrderLine>(XmlProductionOrderLines.Lines);
                }
                return null;
            }
            set
            {
                if (XmlProductionOrderLines != null)
                {
                    // Replaces the whole line array with a snapshot of the given list, which
                    // discards any previous lines.
                    XmlProductionOrderLines.Lines = value.ToArray();
                }
            }
        }

        /// <summary>
        /// Starts with empty header and line wrappers; Load fills them before the order is
        /// serialized or saved.
        /// </summary>
        public ProductionOrder(string token, int userId, DataOperationMode mode)
        {
            this.Token = token;
            this.UserId = userId;

            Mode = mode;

            XmlProductionOrderHeader = new XmlProductionOrder();
            XmlProductionOrderLines = new XmlProductionOrderLineCollection();
        }

        public void Load(string xml)
        {
            // Removes every nil="true" attribute text from the whole document before the header
            // and line fragments are cut out and deserialized.
            xml = xml.Replace(" nil=\"true\"", "");

            //Header
            int manufacturingOrderHeaderStartIndex = xml.IndexOf("<OWOR>");
            // The end index points just past the closing tag, so the fragment includes both tags.
            // For "<BO><OWOR>x</OWOR>" the start is 4, the end is 11 + 7 = 18, and Substring(4,
            // 14) gives "<OWOR>x</OWOR>". A missing opening tag makes IndexOf return -1, and the
            // next IndexOf call then throws.
            int manufacturingOrderHeaderEndIndex = (xml.IndexOf("</OWOR>", manufacturingOrderHeaderStartIndex) + "</OWOR>".Length);
            string manufacturingOrderHeaderXml = xml.Substring(manufacturingOrderHeaderStartIndex, manufacturingOrderHeaderEndIndex - manufacturingOrderHeaderStartIndex);
            XmlSerializer manufacturingOrderHeaderSerializer = new XmlSerializer(typeof(XmlProductionOrder));
            TextReader manufacturingOrderHeaderTextReader = new StringReader(manufacturingOrderHeaderXml);
            XmlProductionOrderHeader = (XmlProductionOrder)manufacturingOrderHeaderSerializer.Deserialize(manufacturingOrderHeaderTextReader);

            //Lines
            int manufacturingOrderLinesStartIndex = xml.IndexOf("<WOR1>", manufacturingOrderHeaderEndIndex);
            // The search for WOR1 starts after the header's end, so a WOR1 tag inside the header
            // is never matched. The whole WOR1 block is deserialized as one line collection.
            int manufacturingOrderLinesEndIndex = (xml.IndexOf("</WOR1>", manufacturingOrderLinesStartIndex) + "</WOR1>".Length);
            string manufacturingOrderLinesXml = xml.Substring(manufacturingOrderLinesStartIndex, manufacturingOrderLinesEndIndex - manufacturingOrderLinesStartIndex);
            XmlSerializer manufacturingOrderLinesSerializer = new XmlSerializer(typeof(XmlProductionOrderLineCollection));
            TextReader manufacturingOrderLinesTextReader = new StringReader(manufacturingOrderLinesXml);
            XmlProductionOrderLines = (XmlProductionOrderLineCollection)manufacturingOrderLinesSerializer.Deserialize(manufacturingOrderLinesTextReader);
        }

        public void Load(IManufacturingOrder order)
        {
        }

        public void Load(Company company, int manOrderId)
        {
            // Number of decimal places used to round every planned and open quantity computed
            // below.
            int quantityDecimalPrecission = UnitConverter.GetQuantityDecimalPrecision(Token);

            // The header and line readers return empty objects rather than null when the id is not
            // positive or no row matches.
            ManufacturingOrderHeader morHeader = GetManufacturingOrderHeaderData(manOrderId);
            List<ManufacturingOrderLine> morLines = GetManufacturingOrderLinesData(manOrderId);

            //Header
            DateTime calculatedStartDate;
            DateTime calculatedEndDate;
            // The header has to be built before the lines: building it may switch Mode to Add, and
            // it yields the start and end dates that bound every line's dates.
            Header = GetManufacturingOrderXmlHeaderData(morHeader, quantityDecimalPrecission, out calculatedStartDate, out calculatedEndDate);

            //Lines
            Lines = GetManufacturingOrderXmlLinesData(morLines, quantityDecimalPrecission, morHeader.ItemCode, morHeader.Quantity, calculatedStartDate, calculatedEndDate, morHeader.WarehouseCode);

            // Runs last and may save the order to the company several times. When no final
            // component is configured for the warehouse, it only resets the header item code and
            // saves nothing.
            HandleStatusHeaderItemCodeChanges(company, morHeader, morLines);
        }

        string GetFilePath()
        {
            // The file goes under the user's application data folder.
            string directory = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            // The timestamp runs to milliseconds, giving names such as WOR_ followed by 17 digits.
            // Two saves within the same millisecond would get the same name.
            string timestamp = DateTime.Now.ToString("yyyyMMddHHmmssfff");
            return String.Format("{0}\\WOR_{1}.xml", directory, timestamp);
        }

        /// <summary>
        /// Writes the current header and lines to a file, has the company build a business object
        /// from that file, and calls Add or Update according to Mode. A nonzero return becomes an
        /// exception carrying the company's last error text. The file is not deleted here.
        /// </summary>
        void AddUpdate(Company company)
        {
            string productionOrder = GetAsXml();
            string filePath = GetFilePath();

            File.WriteAllText(filePath, productionOrder);

            IProductionOrders productionOrders = company.GetBusinessObject(SAPbobsCOM.BoObjectTypes.oProductionOrders);

            // This object, built from the file just written, is the one that Add or Update acts
            // on.
            productionOrders = company.GetBusinessObjectFromXML(filePath, 0);

            // Only Add and Update save; for any other Mode the file is written but neither call is
            // made.
            if (Mode == DataOperationMode.Add)
            {
                if (productionOrders.Add() != 0)
                {
                    throw new Exception(company.GetLastErrorDescription());
                }
            }

            if (Mode == DataOperationMode.Update)
            {
                if (productionOrders.Update() != 0)
                {
                    throw new Exception(company.GetLastErrorDescription());
                }
            }
        }

        /// <summary>
        /// Returns the FinalComponent column of the first row for the warehouse, or an empty string
        /// when there are no rows. Single quotes are doubled because the warehouse is formatted
        /// straight into the query text; a null warehouse formats as empty text.
        /// </summary>
        string GetFinalComponent(string warehouse)
        {
            QueryManager manager = new QueryManager();

            manager.CommandText = string.Format(ProductionOrderQueries.GetFinalComponent, warehouse?.Replace("'", "''"));

            using (var recordset = manager.Execute(Token))
            {
                if (recordset.RecordCount == 0)
                {
                    return "";
                }
                else
                {
                    return recordset.Fields.Item("FinalComponent").Value.ToString();
                }
            }
        }

        /// <summary>
        /// Same lookup as GetFinalComponent, but it reads the Component column of the warehouse's
        /// query. An empty string means no row matched.
        /// </summary>
        string GetComponent(string warehouse)
        {
            QueryManager manager = new QueryManager();

            manager.CommandText = string.Format(ProductionOrderQueries.GetComponent, warehouse?.Replace("'", "''"));

            using (var recordset = manager.Execute(Token))
            {
                if (recordset.RecordCount == 0)
                {
                    return "";
                }
                else
                {
                    return recordset.Fields.Item("Component").Value.ToString();
                }
            }
        }

        /// <summary>
        /// When a final component is configured for the header warehouse, this switches the
        /// production order's item between that component and the manufacturing order's item,
        /// depending on whether open quantity remains. A header at status RL is first saved at P,
        /// then saved with the new item, then saved again with the mapped RL status, so one call
        /// can make up to three saves.
        /// </summary>
        void HandleStatusHeaderItemCodeChanges(Company company, ManufacturingOrderHeader morHeader, List<ManufacturingOrderLine> morLines)
        {
            var finalComponent = ProductionOrderSynchronizer.ComponentData.GetFinalComponent(morHeader.WarehouseCode);

            // True only if the order already exists; after the first save in Add mode, both this
            // flag and Mode are flipped so that later saves update the same order.
            bool alreadyAdded = Mode == DataOperationMode.Update;

            if (String.IsNullOrEmpty(finalComponent) == false) // sync item type
            {
                // Item code currently stored on the production order whose U_MnfOrdDocEntry
                // matches, read before any save made here.
                string finalComponentBeforeSynchronization = QueryManager.ExecuteSimpleQuery<string>(Token, "OWOR", "ItemCode", "U_MnfOrdDocEntry", morHeader.DocumentId);

                // First case: nothing is left to produce and the order is not already on the final
                // component. For example, Quantity 10 and ActualQuantity 10 give 0, so the header
                // item becomes the final component.
                if ((morHeader.Quantity - morHeader.ActualQuantity) <= 0 && morHeader.ItemCode != finalComponent)
                {
                    bool changed = false;

                    if (morHeader.Status == "RL")
                    {
                        changed = true;

                        // The status is set to planned ("P")
                        // before the item code changes. The original released status is re-applied
                        // after the item save.
                        Header.Status = "P";

                        // Both branches save. The else branch also switches Mode so that the next
                        // AddUpdate updates instead of adding a second order.
                        if (alreadyAdded)
                        {
                            AddUpdate(company);
                        }
                        else
                        {
                            AddUpdate(company);
                            alreadyAdded = true;
                            Mode = DataOperationMode.Update;
                        }
                    }

                    // Header is the same object GetAsXml serializes, so this edit is what the next
                    // AddUpdate writes.
                    Header.ItemCode = finalComponent;

                    if (alreadyAdded) // because allow non standard item as final component - and to avoid issue
                    {
                        AddUpdate(company);
                    }
                    else
                    {
                        AddUpdate(company);
                        alreadyAdded = true;
                        Mode = DataOperationMode.Update;
                    }

                    if (changed)
                    {
                        // GetStatus maps RL to R, so the status written back is R and not the raw
                        // RL code.
                        Header.Status = this.GetStatus("RL");

                        if (alreadyAdded)
                        {
                            AddUpdate(company);
                        }
                        else
                        {
                            AddUpdate(company);
                            alreadyAdded = true;
                            Mode = DataOperationMode.Update;
                        }
                    }
                }
                else if ((morHeader.Quantity - morHeader.ActualQuantity) > 0 && ((morHeader.ItemCode == finalComponent) || ( !String.IsNullOrEmpty(finalComponentBeforeSynchronization) && finalComponentBeforeSynchronization != morHeader.ItemCode)))
                {
                    // Second case: quantity is still open and either the manufacturing order
                    // itself is on the final component or the stored item differs from the
                    // manufacturing order's item. The header goes back to the manufacturing
                    // order's item; for example, Quantity 10 and ActualQuantity 4 leave 6 open.
                    bool changed = false;

                    if (morHeader.Status == "RL")
                    {
                        changed = true;

                        Header.Status = "P";

                        if (alreadyAdded)
                            AddUpdate(company);
                        else
                        {
                            AddUpdate(company);
                            alreadyAdded = true;
                            Mode = DataOperationMode.Update;
                        }
                    }

                    Header.ItemCode = morHeader.ItemCode;
                    if (!String.IsNullOrEmpty(morHeader.ItemCode))
                    {
                        // Replaces the computed planned quantity with the value now stored on the
                        // linked production order. If the RL save above ran, that is the computed
                        // value; otherwise it is the value from before this method ran. Invariant
                        // culture keeps a dot as the decimal separator.
                        Header.PlannedQty = Convert.ToString(QueryManager.ExecuteSimpleQuery<double>(Token, "OWOR", "PlannedQty", "U_MnfOrdDocEntry", morHeader.DocumentId), CultureInfo.InvariantCulture);
                    }

                    if (alreadyAdded)
                    {
                        AddUpdate(company);
                    }
                    else
                    {
                        AddUpdate(company);
                        alreadyAdded = true;
                        Mode = DataOperationMode.Update;
                    }

                    if (changed)
                    {
                        Header.Status = this.GetStatus("RL");

                        if (alreadyAdded)
                        {
                            AddUpdate(company);
                        }
                        else
                        {
                            AddUpdate(company);
                            alreadyAdded = true;
                            Mode = DataOperationMode.Update;
                        }
                    }
                }
            }
            else
            {
                // No final component is configured, so the header keeps the manufacturing order's
                // item and nothing is saved here.
                Header.ItemCode = morHeader.ItemCode;
            }
        }

        /// <summary>
        /// Uses a bound parameter instead of formatting the id into the text. Returns an empty
        /// string when no production order is linked, which the header builder treats as a reason
        /// to add.
        /// </summary>
        string GetProductionOrderId(int docId)
        {
            QueryManager manager = new QueryManager
            {
                CommandText = ProductionOrderQueries.GetProductionOrderId,
            };

            manager.AddParameter("DocId", docId);

            using (var recordset = manager.Execute(Token))
            {
                if (recordset.RecordCount == 0)
                {
                    return "";
                }
                else
                {
                    return recordset.Fields.Item("ProductionOrderId").Value.ToString();
                }
            }
        }

        /// <summary>
        /// Fills a new header from the manufacturing order. A null input returns an empty header
        /// with both dates at DateTime.MinValue. In Update mode it also resolves the linked
        /// production order; EMPTY then holds that order's posting date, which serves as the
        /// fallback start and due date.
        /// </summary>
        XmlProductionOrderHeader GetManufacturingOrderXmlHeaderData(ManufacturingOrderHeader header, int precision, out DateTime startDate, out DateTime endDate)
        {
            // Fallback date passed on as postDate; it stays MinValue unless a linked production
            // order supplies its posting date.
            DateTime EMPTY = DateTime.MinValue;

            //Initialize temporary header xml
            XmlProductionOrderHeader tempHeader = new XmlProductionOrderHeader();

            if (header == null)
            {

                startDate = EMPTY;
                endDate = EMPTY;

                return tempHeader;
            }

            //Filling out temporary header xml
            if (Mode == DataOperationMode.Update)
            {
                string productionOrderId = GetProductionOrderId(header.DocumentId);

                // No linked order was found, so the mode falls back to Add and the manufacturing
                // order's own DocEntry is used.
                if (String.IsNullOrEmpty(productionOrderId))
                {
                    Mode = DataOperationMode.Add;

                    tempHeader.DocEntry = header.DocumentId.ToString();
                }
                else
                {
                    tempHeader.DocEntry = productionOrderId;
                    EMPTY = QueryManager.ExecuteSimpleQuery<DateTime>(Token, "OWOR", "PostDate", "DocEntry", productionOrderId);
                }
            }

            tempHeader.ItemCode = header.ItemCode;
            tempHeader.U_MnfOrdDocEntry = header.DocumentId.ToString();
            // The series is translated through the series configuration rather than copied from
            // the manufacturing order.
            tempHeader.Series = SeriesConfigurationManager.GetProductionOrderSeries(Token, header.Series.ToString()).ToString();
            tempHeader.Status = GetStatus(header.Status);
            tempHeader.Warehouse = header.WarehouseCode;
            tempHeader.Type = "S";
            tempHeader.Project = header.Project;

            // Mode is checked after the possible switch to Add above, so an order that was demoted
            // gets UserSign and no PostDate.
            if (Mode == DataOperationMode.Add)
            {
                tempHeader.UserSign = UserId.ToString();
            }

            if (Mode == DataOperationMode.Update)
            {
                tempHeader.UserSign2 = UserId.ToString();

                // Keeps the existing posting date on update, written as yyyyMMdd.
                tempHeader.PostDate = EMPTY.ToString("yyyyMMdd");
            }

            double decQuantity, decActualQty, decPlanQty;

            decQuantity = header.Quantity;
            decActualQty = header.ActualQuantity;

            // Planned quantity is the open remainder, with a floor of 1. For example, Quantity 10
            // and ActualQuantity 3.456 at precision 2 give 6.544, rounded to 6.54; Quantity 5 and
            // ActualQuantity 5 give 1.
            decPlanQty = (decQuantity - decActualQty) <= 0 ? 1.0 : decQuantity - decActualQty;

            decPlanQty = Math.Round(decPlanQty, precision);
            // Catches a small positive remainder that rounds to zero, for example 0.004 at
            // precision 2, and sets it back to 1.
            decPlanQty = decPlanQty <= 0 ? 1.0 : decPlanQty;
            tempHeader.PlannedQty = Convert.ToString(decPlanQty, CultureInfo.InvariantCulture);

            //Synchronize dates
            this.SynchronizeDocumentDate(tempHeader, header.RequiredDate, header.PlannedStartDate, header.PlannedEndDate, EMPTY, out startDate, out endDate);

            //Return results
            return tempHeader;
        }

        /// <summary>
        /// Returns a default header, not null, when the id is not positive or the query finds no
        /// row; otherwise it copies the first row's fields.
        /// </summary>
        ManufacturingOrderHeader GetManufacturingOrderHeaderData(int manOrderId)
        {
            ManufacturingOrderHeader result = new ManufacturingOrderHeader();

            if (manOrderId <= 0)
            {
                return result;
            }

            QueryManager manager = new QueryManager();

            manager.CommandText = String.Format(ProductionOrderQueries.GetManufacturingOrderHeaderData, manOrderId);

            using (var recordset = manager.Execute(Token))
            {
                if (recordset.RecordCount == 0)
                {
                    return result;
                }
                else
                {
                    DateTime RequiredDate = recordset.Fields.Item("U_RequiredDate").Value;
                    DateTime PlannedStartDate = recordset.Fields.Item("U_PlannedStartDate").Value;
                    DateTime PlannedEndDate = recordset.Fields.Item("U_PlannedEndDate").Value;

                    result.DocumentId = recordset.Fields.Item("DocEntry").Value;
                    result.DocumentNo = recordset.Fields.Item("DocNum").Value;
                    result.Series = recordset.Fields.Item("Series").Value;
                    result.ItemCode = recordset.Fields.Item("U_ItemCode").Value;
                    result.RevisionCode = recordset.Fields.Item("U_Revision").Value;
                    result.Status = recordset.Fields.Item("U_Status").Value;
                    result.Quantity = recordset.Fields.Item("U_Quantity").Value;
                    result.ActualQuantity = recordset.Fields.Item("U_ActualQty").Value;
                    result.InventoryUoM = recordset.Fields.Item("U_InventoryUoM").Value;
                    // A date in year 1899 is treated as unset and replaced by today's date; the
                    // same rule applies to the planned start and end dates.
                    result.RequiredDate = (RequiredDate.Year == 1899) ? DateTime.Today : RequiredDate;
                    result.PlannedStartDate = (PlannedStartDate.Year == 1899) ? DateTime.Today : PlannedStartDate;
                    result.PlannedEndDate = (PlannedEndDate.Year == 1899) ? DateTime.Today : PlannedEndDate;
                    result.SchedulingMethod = recordset.Fields.Item("U_SchedulingMtd").Value;
                    result.WarehouseCode = recordset.Fields.Item("U_Warehouse").Value;
                    result.DistributionRule1 = recordset.Fields.Item("U_OcrCode").Value;
                    result.DistributionRule2 = recordset.Fields.Item("U_OcrCode2").Value;
                    result.DistributionRule3 = recordset.Fields.Item("U_OcrCode3").Value;
                    result.DistributionRule4 = recordset.Fields.Item("U_OcrCode4").Value;
                    result.DistributionRule5 = recordset.Fields.Item("U_OcrCode5").Value;
                    result.Project = recordset.Fields.Item("U_Project").Value;
                    result.Yield = recordset.Fields.Item("U_Yield").Value;

                    return result;
                }
            }
        }

        /// <summary>
        /// Chooses the production order start and due dates according to the configured mode and
        /// writes both to the header as yyyyMMdd. The chosen dates are also returned, so the line
        /// builder can keep line dates inside them.
        /// </summary>
        void SynchronizeDocumentDate(XmlProductionOrderHeader temp,
            DateTime requiredDate, DateTime plannedStartDate, DateTime plannedEndDate, DateTime postDate,
            out DateTime setStartDate, out DateTime setEndDate)
        {
            if (!SynchronizeDueDateByRequiredDate.HasValue)
            {
                // Read from the configuration table on the first call only; every later order
                // processed in the same process reuses this value.
                SynchronizeDueDateType = QueryManager.ExecuteSimpleQuery<string>(Token, "@CT_PF_CONFIG", "U_SynchDueDate");
                SynchronizeDueDateByRequiredDate = (SynchronizeDueDateType.Trim() == "R");
            }

            // When IsDateFilled rejects the required date, both dates fall back to postDate
            // whatever the configured mode.
            if (!ProductionOrderSynchronizer.IsDateFilled(requiredDate))
            {
                setStartDate = postDate;
                setEndDate = postDate;
            }
            else
            {
                bool isPlannedStartDateFilled = ProductionOrderSynchronizer.IsDateFilled(plannedStartDate);

                switch (SynchronizeDueDateType)
                {
                    case "R":
                        // Mode R: the due date is the required date, and the start date is the
                        // MinDate of planned start and required date when a planned start is
                        // filled.
                        setStartDate = !isPlannedStartDateFilled ? requiredDate : ProductionOrderSynchronizer.MinDate(plannedStartDate, requiredDate);
                        setEndDate = requiredDate;
                        break;
                    case "S":
                        // Mode S: both dates become the planned start when it is filled, or else
                        // the required date. For example, a planned start on the 5th gives start
                        // and due dates on the 5th.
                        setStartDate = !isPlannedStartDateFilled ? requiredDate : plannedStartDate;
                        setEndDate = !isPlannedStartDateFilled ? requiredDate : plannedStartDate;
                        break;
                    case "E":
                        // Mode E: the start date follows the R rule, and the due date is the
                        // planned end when filled, or else the required date.
                        setStartDate = !isPlannedStartDateFilled ? requiredDate : ProductionOrderSynchronizer.MinDate(plannedStartDate, requiredDate);
                        setEndDate = !ProductionOrderSynchronizer.IsDateFilled(plannedEndDate) ? requiredDate : plannedEndDate;
                        break;
                    default:
                        // Any other configured value uses postDate for both dates.
                        setStartDate = postDate;
                        setEndDate = postDate;
                        break;
                }
            }

            temp.StartDate = setStartDate.ToString("yyyyMMdd");
            temp.DueDate = setEndDate.ToString("yyyyMMdd");
        }

        /// <summary>
        /// Maps manufacturing order status codes to production order codes: NS and SC to P; RL, ST
        /// and FI to R; CL to L; anything else, including null, to C.
        /// </summary>
        string GetStatus(string morStatus)
        {

            switch (morStatus)
            {
                case ("NS"):
                case ("SC"):
                    return "P";
                case ("RL"):
                case ("ST"):
                case ("FI"):
                    return "R";
                case ("CL"):
                    return "L";
                default:
                    return "C";
            }
        }

        /// <summary>
        /// Converts manufacturing order lines into production order lines. With no lines, it emits
        /// one placeholder line for the warehouse's component item with quantity 1. IT, CP and SC
        /// lines are skipped when they have no item code or no positive rounded open quantity; CP
        /// and SC lines are also skipped when they repeat the header item, and they carry negative
        /// quantities.
        /// </summary>
        List<XmlProductionOrderLine> GetManufacturingOrderXmlLinesData(List<ManufacturingOrderLine> lines,
            int precision, string headerItemCode, double headerQuantity, DateTime calculatedStartDate, DateTime calculatedEndDate, string headerWarehouse)
        {
            List<XmlProductionOrderLine> result = new List<XmlProductionOrderLine>(1);

            if (lines == null || lines.Count == 0)
            {
                XmlProductionOrderLine line = new XmlProductionOrderLine();

                // A warehouse with no configured component gives an empty item code for the
                // placeholder.
                string componentItemCode = ProductionOrderSynchronizer.ComponentData.GetComponent(headerWarehouse);
                line.ItemCode = componentItemCode;
                line.PlannedQty = "1";
                line.BaseQty = "1";
                line.U_ItemType = "";
                line.U_LineNum = "0";

                // Only when OADM.MltpBrnchs is Y: the placeholder line gets the branch default
                // warehouse if the item has no default warehouse or its default warehouse is in
                // another branch. Otherwise the line's warehouse stays unset.
                if (QueryManager.ExecuteSimpleQuery<string>(Token, "OADM", "MltpBrnchs") == "Y")
                {
                    int whsbranchId = QueryManager.ExecuteSimpleQuery<int>(Token, "OWHS", "BPLid", "WhsCode", headerWarehouse);
                    string itemDefaultWarehouse = QueryManager.ExecuteSimpleQuery<string>(Token,
                        "OITM", "DfltWH", "ItemCode", componentItemCode);
                    if (String.IsNullOrEmpty(itemDefaultWarehouse))
                    {
                        line.wareHouse = ItemUtils.GetDefaultItemWarehouseForBranch(Token, whsbranchId);
                    }
                    else
                    {
                        int itemBranchID = ItemUtils.GetBranchCode(Token, itemDefaultWarehouse);
                        if (whsbranchId != itemBranchID)
                        {
                            line.wareHouse = ItemUtils.GetDefaultItemWarehouseForBranch(Token, whsbranchId);
                        }
                    }
                }

                result.Add(line);

                return result;
            }

            foreach (var item in lines)
            {
                XmlProductionOrderLine line = new XmlProductionOrderLine();

                double decPlanQty;

                switch (item.LineType)
                {
                    case ("IT"):
                        // The open quantity is result minus actual, rounded. For example, 12.5 -
                        // 2.25 = 10.25 at precision 1 rounds to 10.2, because Math.Round rounds a
                        // midpoint to the even digit.
                        decPlanQty = Math.Round(item.ResultQuantity - item.ActualQuantity, precision);

                        if (String.IsNullOrEmpty(item.ItemCode) || decPlanQty <= 0.0)
                        {
                            continue;
                        }
                        else
                        {
                            line.ItemCode = item.ItemCode;

                            if (item.ManageType == "S")
                            {
                                if (decPlanQty < 0)
                                {
                                    line.BaseQty = Convert.ToString(item.Quantity, CultureInfo.InvariantCulture);
                                    line.AdditQty = "0";
                                    line.PlannedQty = Convert.ToString(Math.Abs(Math.Ceiling(headerQuantity)), CultureInfo.InvariantCulture);
                                }
                                else if (decPlanQty >= 0 && item.ActualQuantity > 0)
                                {
                                    // Partly issued line with ManageType S: the open remainder
                                    // becomes an additional quantity, and the base quantity is 0.
                                    line.BaseQty = "0";
                                    line.AdditQty = Convert.ToString(Math.Abs(decPlanQty), CultureInfo.InvariantCulture);
                                    line.PlannedQty = Convert.ToString(Math.Abs(decPlanQty), CultureInfo.InvariantCulture);
                                }
                                else if (decPlanQty >= 0 && item.ActualQuantity <= 0)
                                {
                                    line.BaseQty = Convert.ToString(item.Quantity, CultureInfo.InvariantCulture);
                                    line.AdditQty = "0";
                                    // Line with ManageType S and nothing issued: the per-unit
                                    // share is rounded up and multiplied by the header quantity
                                    // rounded up. For example, open 7 and header 2.5 give
                                    // Ceiling(2.8) = 3 times Ceiling(2.5) = 3, so 9.
                                    line.PlannedQty = Convert.ToString(Math.Abs(Math.Ceiling(decPlanQty / headerQuantity) * Math.Ceiling(headerQuantity)), CultureInfo.InvariantCulture);
                                }
                            }
                            else
                            {
                                // For other manage types, both the planned and the base quantity
                                // equal the open quantity.
                                if (decPlanQty <= 0.0)
                                {
                                    line.PlannedQty = "1";
                                    line.BaseQty = "1";
                                }
                                else
                                {
                                    line.PlannedQty = Convert.ToString(decPlanQty, CultureInfo.InvariantCulture);
                                    line.BaseQty = Convert.ToString(decPlanQty, CultureInfo.InvariantCulture);
                                }
                            }

                            line.wareHouse = item.WarehouseCode;
                            line.Project = item.Project;

                            // Lines with ManageType S or B always get issue type M; other lines
                            // keep their own issue type.
                            if (item.ManageType == "S" || item.ManageType == "B")
                            {
                                line.IssueType = "M";
                            }
                            else
                            {
                                line.IssueType = item.IssueType;
                            }

                            // The line start date is kept only when it falls inside the header
                            // window; otherwise the header start date is used. For example, a
                            // window from the 1st to the 10th turns a start on the 12th into the
                            // 1st.
                            if (item.StartDate >= calculatedStartDate && item.StartDate <= calculatedEndDate)
                            {
                                line.StartDate = item.StartDate.ToString("yyyyMMdd");
                            }
                            else
                            {
                                line.StartDate = calculatedStartDate.ToString("yyyyMMdd");
                            }

                            // The line end date is kept when it is not after the header end and
                            // not before the line's own start; otherwise the header end date is
                            // used.
                            if (item.EndDate <= calculatedEndDate && item.EndDate >= item.StartDate)
                            {
                                line.EndDate = item.EndDate.ToString("yyyyMMdd");
                            }
                            else
                            {
                                line.EndDate = calculatedEndDate.ToString("yyyyMMdd");
                            }

                            // Stores the line type and the manufacturing line number so that each
                            // production line can be traced back to its source line.
                            line.U_ItemType = item.LineType;
                            line.U_LineNum = item.LineNo.ToString();
                        }

                        break;
                    case ("CP"):
                        decPlanQty = Math.Round(item.ResultQuantity - item.ActualQuantity, precision);

                        // CP lines follow the IT rules, but they are also skipped when their item
                        // equals the header item.
                        if (String.IsNullOrEmpty(item.ItemCode) || decPlanQty <= 0.0 || item.ItemCode == headerItemCode)
                        {
                            continue;
                        }
                        else
                        {
                            line.ItemCode = item.ItemCode;

                            if (item.ManageType == "S")
                            {
                                if (decPlanQty < 0)
                                {
                                    line.PlannedQty = Convert.ToString(Math.Abs(Math.Ceiling(headerQuantity)) * (-1), CultureInfo.InvariantCulture);
                                    line.BaseQty = Convert.ToString(Math.Abs(Math.Ceiling(headerQuantity)) * (-1), CultureInfo.InvariantCulture);
                                }
                                else
                                {
                                    // Same rounding as an IT line with nothing issued, then
                                    // negated. For example, open 7 and header 2.5 give -9 for both
                                    // the planned and the base quantity.
                                    line.PlannedQty = Convert.ToString((Math.Abs(Math.Ceiling(decPlanQty / headerQuantity) * Math.Ceiling(headerQuantity))) * (-1), CultureInfo.InvariantCulture);
                                    line.BaseQty = Convert.ToString((Math.Abs(Math.Ceiling(decPlanQty / headerQuantity) * Math.Ceiling(headerQuantity))) * (-1), CultureInfo.InvariantCulture);
                                }
                            }
                            else
                            {
                                if (decPlanQty <= 0.0)
                                {
                                    line.PlannedQty = "-1";
                                    line.BaseQty = "-1";
                                }
                                else
                                {
                                    // For other manage types, the open quantity is negated; for
                                    // example, 4.5 becomes -4.5 for both the planned and the base
                                    // quantity.
                                    line.PlannedQty = Convert.ToString(decPlanQty * -1, CultureInfo.InvariantCulture);
                                    line.BaseQty = Convert.ToString(decPlanQty * -1, CultureInfo.InvariantCulture);
                                }
                            }

                            line.wareHouse = item.WarehouseCode;
                            line.Project = item.Project;

                            if (item.ManageType == "S" || item.ManageType == "B")
                            {
                                line.IssueType = "M";
                            }
                            else
                            {
                                line.IssueType = item.IssueType;
                            }

                            if (item.StartDate >= calculatedStartDate && item.StartDate <= calculatedEndDate)
                            {
                                line.StartDate = item.StartDate.ToString("yyyyMMdd");
                            }
                            else
                            {
                                line.StartDate = calculatedStartDate.ToString("yyyyMMdd");
                            }

                            if (item.EndDate <= calculatedEndDate && item.EndDate >= item.StartDate)
                            {
                                line.EndDate = item.EndDate.ToString("yyyyMMdd");
                            }
                            else
                            {
                                line.EndDate = calculatedEndDate.ToString("yyyyMMdd");
                            }

                            line.U_ItemType = item.LineType;
                            line.U_LineNum = item.LineNo.ToString();
                        }

                        break;
                    case ("SC"):
                        decPlanQty = Math.Round(item.ResultQuantity - item.ActualQuantity, precision);

                        // SC lines follow exactly the same quantity, warehouse, issue type and
                        // date rules as CP lines, including the negative quantities.
                        if (String.IsNullOrEmpty(item.ItemCode) || decPlanQty <= 0.0 || item.ItemCode == headerItemCode)
                        {
                            continue;
                        }
                        else
                        {
                            line.ItemCode = item.ItemCode;

                            if (item.ManageType == "S")
                            {
                                if (decPlanQty < 0)
                                {
                                    line.PlannedQty = Convert.ToString(Math.Abs(Math.Ceiling(headerQuantity)) * (-1), CultureInfo.InvariantCulture);
                                    line.BaseQty = Convert.ToString(Math.Abs(Math.Ceiling(headerQuantity)) * (-1), CultureInfo.InvariantCulture);
                                }
                                else
                                {
                                    line.PlannedQty = Convert.ToString((Math.Abs(Math.Ceiling(decPlanQty / headerQuantity) * Math.Ceiling(headerQuantity))) * (-1), CultureInfo.InvariantCulture);
                                    line.BaseQty = Convert.ToString((Math.Abs(Math.Ceiling(decPlanQty / headerQuantity) * Math.Ceiling(headerQuantity))) * (-1), CultureInfo.InvariantCulture);
                                }
                            }
                            else
                            {
                                if (decPlanQty <= 0.0)
                                {
                                    line.PlannedQty = "-1";
                                    line.BaseQty = "-1";
                                }
                                else
                                {
                                    line.PlannedQty = Convert.ToString(decPlanQty * -1, CultureInfo.InvariantCulture);
                                    line.BaseQty = Convert.ToString(decPlanQty * -1, CultureInfo.InvariantCulture);
                                }
                            }

                            line.wareHouse = item.WarehouseCode;
                            line.Project = item.Project;

                            if (item.ManageType == "S" || item.ManageType == "B")
                            {
                                line.IssueType = "M";
                            }
                            else
                            {
                                line.IssueType = item.IssueType;
                            }

                            if (item.StartDate >= calculatedStartDate && item.StartDate <= calculatedEndDate)
                            {
                                line.StartDate = item.StartDate.ToString("yyyyMMdd");
                            }
                            else
                            {
                                line.StartDate = calculatedStartDate.ToString("yyyyMMdd");
                            }

                            if (item.EndDate <= calculatedEndDate && item.EndDate >= item.StartDate)
                            {
                                line.EndDate = item.EndDate.ToString("yyyyMMdd");
                            }
                            else
                            {
                                line.EndDate = calculatedEndDate.ToString("yyyyMMdd");
                            }

                            line.U_ItemType = item.LineType;
                            line.U_LineNum = item.LineNo.ToString();
                        }

                        break;
                }

                // Reached by every line that was not skipped with continue.
                result.Add(line);
            }

            return result;
        }

        /// <summary>
        /// Reads every row of the query result in order and moves forward with MoveNext. Returns an
        /// empty list, not null, for a non-positive id or an empty result.
        /// </summary>
        List<ManufacturingOrderLine> GetManufacturingOrderLinesData(int manOrderId)
        {
            List<ManufacturingOrderLine> result = new List<ManufacturingOrderLine>(1);

            if (manOrderId <= 0)
            {
                return result;
            }

            QueryManager manager = new QueryManager();

            manager.CommandText = String.Format(ProductionOrderQueries.GetManufacturingOrderLinesData, manOrderId);

            using (var recordset = manager.Execute(Token))
            {
                int recordCount = recordset.RecordCount;

                if (recordCount == 0)
                {
                    return result;
                }
                else
                {
                    for (int i = 0; i < recordCount; i++)
                    {
                        ManufacturingOrderLine resultItem = new ManufacturingOrderLine();

                        // ManageType becomes S when ManSerNum is Y, otherwise B when ManBtchNum is
                        // Y, otherwise N; S takes priority when both are Y.
                        var isNegItem = recordset.Fields.Item("ManSerNum").Value == "Y";
                        var isPosItem = recordset.Fields.Item("ManBtchNum").Value == "Y";

                        DateTime startDate = recordset.Fields.Item("U_StartDate").Value;
                        DateTime endDate = recordset.Fields.Item("U_EndDate").Value;

                        resultItem.LineType = recordset.Fields.Item("Type").Value;
                        resultItem.LineNo = recordset.Fields.Item("U_LineNum").Value;
                        resultItem.ItemCode = recordset.Fields.Item("U_ItemCode").Value;
                        resultItem.ResultQuantity = recordset.Fields.Item("U_Result").Value;
                        resultItem.BatchResultQuantity = recordset.Fields.Item("U_BatchResult").Value;
                        resultItem.InventoryUoM = recordset.Fields.Item("U_InventoryUoM").Value;
                        resultItem.Type = recordset.Fields.Item("U_Type").Value;
                        resultItem.IssueType = recordset.Fields.Item("U_IssueType").Value;
                        resultItem.Quantity = recordset.Fields.Item("U_Quantity").Value;
                        resultItem.PlannedQuantity = recordset.Fields.Item("U_PlannedQty").Value;
                        resultItem.ActualQuantity = recordset.Fields.Item("U_ActualQty").Value;
                        resultItem.WarehouseCode = recordset.Fields.Item("U_WhsCode").Value;
                        resultItem.ManageType = isNegItem ? "S" : (isPosItem ? "B" : "N");
                        resultItem.DistributionRule1 = recordset.Fields.Item("U_OcrCode").Value;
                        resultItem.DistributionRule2 = recordset.Fields.Item("U_OcrCode2").Value;
                        resultItem.DistributionRule3 = recordset.Fields.Item("U_OcrCode3").Value;
                        resultItem.DistributionRule4 = recordset.Fields.Item("U_OcrCode4").Value;
                        resultItem.DistributionRule5 = recordset.Fields.Item("U_OcrCode5").Value;
                        resultItem.Project = recordset.Fields.Item("U_Project").Value;
                        resultItem.Yield = recordset.Fields.Item("U_Yield").Value;
                        // Dates in year 1899 are treated as unset and become today's date before
                        // the line dates are compared with the header window.
                        resultItem.StartDate = (startDate.Year == 1899) ? DateTime.Today : startDate;
                        resultItem.EndDate = (endDate.Year == 1899) ? DateTime.Today : endDate;

                        result.Add(resultItem);

                        recordset.MoveNext();
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Serializes the header and the lines separately, strips each XML declaration and the
        /// namespace attributes on each root, and wraps both parts in a BOM/BO envelope with object
        /// code 202. Empty StageId and ResAlloc elements are then removed from the result.
        /// </summary>
        public string GetAsXml()
        {
            //Header
            XmlSerializer headerSerializer = new XmlSerializer(typeof(XmlProductionOrder));

            string headerXml = "";

            // Create a StringWriter object to get the results
            using (StringWriter headerWriter = new StringWriter())
            {
                // Obtain the serialized XML and put into a string
                headerSerializer.Serialize(headerWriter, XmlProductionOrderHeader);
                headerXml = headerWriter.ToString();

                // These replacements match only the exact text the serializer writes, including
                // the utf-16 declaration that a StringWriter yields, so a change in serializer
                // output would leave the text in place.
                headerXml = headerXml
              .Replace("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n", "")
              .Replace("<OWOR xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">", "<OWOR>");
            }

            //Lines
            XmlSerializer linesSerializer = new XmlSerializer(typeof(XmlProductionOrderLineCollection));

            string linesXml = "";

            // Create a StringWriter object to get the results
            using (StringWriter linesWriter = new StringWriter())
            {
                // Obtain the serialized XML and put into a string
                linesSerializer.Serialize(linesWriter, XmlProductionOrderLines);
                linesXml = linesWriter.ToString();
                linesXml = linesXml
              .Replace("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n", "")
              .Replace("<WOR1 xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">", "<WOR1>");
            }

            // The header is placed before the lines inside BO, which is also the order Load
            // expects when it reads XML back.
            string xml = String.Format("<BOM>\r\n<BO>\r\n<AdmInfo>\r\n<Object>202</Object>\r\n</AdmInfo>\r\n{0}\r\n{1}\r\n</BO>\r\n</BOM>\r\n", headerXml, linesXml)
                .Replace("<StageId>0</StageId>", "")
                .Replace("<ResAlloc />", "");

            return xml;
        }

        /// <summary>
        /// Grows the line array by one and appends the line. Does nothing when the collection
        /// object is null.
        /// </summary>
        public void AddLine(XmlProductionOrderLine line)
        {
            if (XmlProductionOrderLines == null) return;

            // resize the array.
            XmlProductionOrderLine[] newArray = new XmlProductionOrderLine[XmlProductionOrderLines.Lines.Length + 1];

            // Copy the items from the old array to the new array.
            XmlProductionOrderLines.Lines.CopyTo(newArray, 0);

            // Add the new item to the end of the array.
            newArray[XmlProductionOrderLines.Lines.Length] = line;

            // assign the new array to the lines collection.
            XmlProductionOrderLines.Lines = newArray;
        }

        /// <summary>
        /// Removes the line at a zero-based position; an index outside the array makes RemoveAt
        /// throw ArgumentOutOfRangeException.
        /// </summary>
        public void RemoveLine(int index)
        {
            //Converting array to generic list
            List<XmlProductionOrderLine> tempList = XmlProductionOrderLines.Lines.ToList<XmlProductionOrderLine>();

            //Removing the line at index
            tempList.RemoveAt(index);

            //Processing list into array and replacing "old array" with a new one after deletion of row
            XmlProductionOrderLines.Lines = tempList.ToArray();
        }
    }
}
