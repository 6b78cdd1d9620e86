/*
 * Builds the ordered list of name/value parameters for a label print job. The base class holds a
 * UDO bean and a print label definition. GetPrintParameters puts the label code, printer code and
 * quantity first, then every column of the first row returned by the definition's user query, then
 * the subclass's own PrintParameters. The user query text is fetched by internal key and category,
 * and its [%0] placeholder is filled with the bean's key.
 */
using System.Collections.Generic;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.PrintLabelDefinition;
using CylaLia.ProcessForce.API.Documents.LicencePlate;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Printing
{
    /// <summary>
    /// Base class for Print Strategy
    /// </summary>
    internal abstract class PrintParams
    {
        IUDOBean _udo;
        IPrintLabelDefinition _prtDef;

        protected abstract List<KeyValuePair<string, string>> PrintParameters();

        [Log("detailed")]
        internal PrintParams(IUDOBean udo, IPrintLabelDefinition prtDef)
        {
            _udo = udo;
            _prtDef = prtDef;
        }

        [Log("extreeme")]
        public List<KeyValuePair<string, string>> GetPrintParameters()
        {
            List<KeyValuePair<string, string>> list = new List<KeyValuePair<string, string>>();

            // The fixed entries come first; a list is used, so a query column or subclass
            // parameter with the same name is added again rather than replacing it.
            list.Add(new KeyValuePair<string, string>("Label", _prtDef.U_LblCode));
            list.Add(new KeyValuePair<string, string>("Printer", _prtDef.U_PrtCode));
            list.Add(new KeyValuePair<string, string>("LabelQuantity", _prtDef.U_Quantity.ToString()));

            foreach (KeyValuePair<string, string> k in GetValues())
                list.Add(new KeyValuePair<string, string>(k.Key, k.Value));

            foreach (KeyValuePair<string, string> k in PrintParameters())
                list.Add(new KeyValuePair<string, string>(k.Key, k.Value));

            return list;
        }

        [Log("detailed")]
        protected string GetUserQueryString()
        {
            string q = QueryManager.ExecuteSimpleQuery<string>(_udo.Token, "OUQR", "QString", new string[] { "IntrnalKey", "QCategory" }, new object[] {
                _prtDef.U_UsrQueryIntKey, _prtDef.U_UsrQueryCategory});

            string docKey = "";
            switch (_prtDef.U_UsrQueryObjType)
            {
                // This object type requires the bean to be an ILicencePlate, since its Code
                // becomes the document key.
                case (int)PrintLabelDefinition.UserQueryObjectTypes.LicencePlate:
                    docKey = (_udo as ILicencePlate).Code;
                    break;
            }

            // Doubling single quotes turns a code like A'1 into A''1, so a quote in the code
            // cannot end a quoted SQL literal; for other object types [%0] becomes empty.
            docKey = (docKey ?? "").Replace("'", "''");
            q = q.Replace("[%0]", docKey);
            return q;
        }

        [Log("detailed")]
        protected List<KeyValuePair<string, string>> GetValues()
        {
            List<KeyValuePair<string, string>> udfList = new List<KeyValuePair<string, string>>();
            string q = GetUserQueryString();

            using (CTRecordset recordset = QueryManager.CreateRecordset(_udo.Token))
            {
                recordset.DoQuery(q);
                // Only the first row is read, one pair per column named after it; an empty result
                // adds nothing.
                if (recordset.RecordCount > 0)
                {
                    recordset.MoveFirst();
                    for (int i = 0; i < recordset.Fields.Count; i++)
                    {
                        udfList.Add(new KeyValuePair<string, string>(recordset.Fields.Item(i).Name, recordset.Fields.Item(i).Value.ToString()));
                    }
                }
            }
            return udfList;
        }

        [Log(AttributeExclude = true)]
        protected IUDOBean Udo { get { return _udo; } }

        [Log(AttributeExclude = true)]
        protected IPrintLabelDefinition PrtDef { get { return _prtDef; } }
    }
}
