/*
 * Writes costing data into an Excel workbook with one worksheet per exported type. The collection
 * overload walks each costing entry's rolled entries, cost values and any rolled report rows, and
 * passes each one to the generic overload. That overload finds or creates the cache and sheet for
 * the type and appends a row through it. The workbook is created along with the first sheet, and
 * Save writes it to a file.
 */
using PostSharp.Patterns.Diagnostics;
using System.Collections.Generic;


namespace CylaLia.ProcessForce.API.Costing.New.Export
{
    [Log(AttributeExclude=true)]
    public class ExcellExporter
    {
        private ExcelLibrary.SpreadSheet.Workbook xlWorkBook;
        private object misValue;
        /// <summary>
        /// One cache per type, created together with its worksheet on the first row of that type
        /// and then reused, so each type gets one sheet.
        /// </summary>
        private Dictionary<System.Type, ExcelExportCache> caches;
        private bool WbCreated;

        /// <summary>
        /// Passed to a cache only when that cache is created, so changing it after a type's first
        /// row has no effect on that type.
        /// </summary>
        public bool DynamicParametersFirst { get; set; }

        ExcelExportTemplate TemplateDefinition;
        
        public ExcellExporter()
        {
            caches = new Dictionary<System.Type, ExcelExportCache>();
            TemplateDefinition=ExcelExportTemplate.Default;
        }

        public ExcellExporter(ExcelExportTemplate customTemplate)
        {
            caches = new Dictionary<System.Type, ExcelExportCache>();
            TemplateDefinition = customTemplate;
        }

        public void Export(IEnumerable<IItemCostingEntry> costs)
        {
            foreach (IItemCostingEntry cost in costs)
            {
                
                foreach (IRolledCostsEntry r in cost.Rolled)
                    Export(r, cost);
                foreach (ICostEntity c in cost.Costs.GetValues())
                    Export(c, cost);
                if (cost.RolledReport != null)
                    foreach (var row in cost.RolledReport.Rows)
                        Export(row, cost);
            }            
        }

        public void Export<T>(T entity,IItemCostingEntry cost)
        {
           // Definitions are fetched on every call but used only when the type's cache is first
           // built.
           this.GetExportInf<T>(TemplateDefinition.GetDefinitions<T>()).ExportRow<T>(entity, cost);
        }

        private ExcelExportCache GetExportInf<T>(IEnumerable<DynamicExportDefinition> definitions)
        {
            ExcelExportCache cache;
            System.Type type=typeof(T);
            // The key is the static type argument, so the collection overload groups rolled
            // entries and cost values by their declared interface types, not by their runtime
            // classes.
            if (!caches.ContainsKey(type))
            {
                ExcelLibrary.SpreadSheet.Worksheet ws=CreateSheet(type.Name);                
                cache =new ExcelExportCache(type, DynamicParametersFirst,ws, definitions);
                caches.Add(type, cache);
            }
            else
                cache=caches[type];
            return cache;
        }

        private ExcelLibrary.SpreadSheet.Worksheet CreateSheet(string name)
        {
            if (!WbCreated)
                PrepareWorrBook();
            ExcelLibrary.SpreadSheet.Worksheet ac=new ExcelLibrary.SpreadSheet.Worksheet(name);   
            xlWorkBook.Worksheets.Add(ac);
            return ac;
        }

        private void PrepareWorrBook()
        {
            xlWorkBook = new ExcelLibrary.SpreadSheet.Workbook();
            WbCreated = true;
        }

        public void Save(string fileName)
        {
            xlWorkBook.Save(fileName);
        }
    }
}
