/*
 * Builds SAPbouiCOM Conditions objects for choose-from-list filters through the shared application
 * connection. The date filter adds Condition entries one by one, while the OR helper passes its
 * values to AddConditions, which writes them as conditions XML and loads that into a new
 * Conditions object.
 */
using System;
using System.Linq;
using System.Net.NetworkInformation;
using System.Xml.Linq;
using CylaLia.Core.Connection;
using CylaLia.Core.UI.Forms;
using SAPbouiCOM;


namespace CylaLia.Core.UI.Tools
{
    public class ChooseFromListConditionTools
    {
        /// <summary>
        /// Keeps rows whose from-field is empty or not after Date, and whose to-field is empty or
        /// not before Date; Date is compared as yyyyMMdd text.
        /// </summary>
        public static Conditions DateBeetweenConditions(string FromFieldName, string ToFieldName, DateTime Date)
        {
            Conditions conds = ConnectionHolder.Application.CreateObject(BoCreatableObjectType.cot_Conditions);
            Condition cond = conds.Add();
            // Opens three brackets but closes only two, so one bracket stays
            // open for conditions the caller appends.
            cond.BracketOpenNum = 2;
            cond.Alias = FromFieldName;
            cond.Operation = BoConditionOperation.co_IS_NULL;
            cond.Relationship = BoConditionRelationship.cr_OR;
            Condition condFrom = conds.Add();
            condFrom.Alias = FromFieldName;
            condFrom.Operation = BoConditionOperation.co_LESS_EQUAL;
            condFrom.CondVal = Date.ToString("yyyyMMdd");
            condFrom.BracketCloseNum = 1;
            condFrom.Relationship = BoConditionRelationship.cr_AND;
            Condition cond2 = conds.Add();

            cond2.BracketOpenNum = 1;
            cond2.Alias = ToFieldName;
            cond2.Operation = BoConditionOperation.co_IS_NULL;
            cond2.Relationship = BoConditionRelationship.cr_OR;
            cond2 = conds.Add();
            cond2.Alias = ToFieldName;
            cond2.Operation = BoConditionOperation.co_GRATER_EQUAL;
            cond2.CondVal = Date.ToString("yyyyMMdd");
            cond2.BracketCloseNum = 1;
            // Ending with an AND relationship means a condition the caller appends joins this
            // filter with AND.
            cond2.Relationship = BoConditionRelationship.cr_AND;

            return conds;
        }

        public static Conditions AddOrConditions(System.Collections.Generic.IEnumerable<string> items,
            string field)
        {
            Conditions resultConditions = AddConditions(items, field, BoConditionOperation.co_EQUAL,
                BoConditionRelationship.cr_OR);

          

            return resultConditions;
        }

        /// <summary>
        /// Gives each item one condition that compares field using the same operation and
        /// relationship. Enum values are written as their integer codes.
        /// </summary>
        public static Conditions AddConditions(System.Collections.Generic.IEnumerable<string> items,
            string field, BoConditionOperation conditionOperation, BoConditionRelationship conditionRelationship)
        {
            int counter = 0;
            bool isFitst = true;
            bool isLast = false;
            // Items are enumerated twice, here and in the loop. With no items, iLast is -1 and an
            // empty conditions element is loaded.
            int iLast = items.Count() - 1;
            int iOperation = (int) conditionOperation;
            int iRelationship = (int) conditionRelationship;

            XElement xml_content = new XElement("conditions");

            // The first condition opens two brackets and the last closes two, the rest one each,
            // so the group gets an outer bracket. Items A and B with OR give ((field=A) OR
            // (field=B)), and a single item opens and closes two.
            foreach (string item in items)
            {
                if (counter == iLast)
                    isLast = true;
                xml_content.Add(new XElement("condition",
                    new XAttribute("use_result", "0"),
                    new XAttribute("cond_end_val", ""),
                    new XAttribute("compared_field_alias", ""),
                    new XAttribute("compare_fields", "0"),
                    new XAttribute("relationship", string.Format("{0}", !isLast ? iRelationship : 0)),
                    new XAttribute("operation", string.Format("{0}", iOperation)),
                    new XAttribute("cond_value", item ?? ""),
                    new XAttribute("bracket_open_num", string.Format("{0}", isFitst ? 2 : 1)),
                    new XAttribute("bracket_close_num", string.Format("{0}", isLast ? 2 : 1)),
                    new XAttribute("alias", field ?? "")
                ));

                if (isFitst) isFitst = false;
                counter++;
            }

            Conditions conds = ConnectionHolder.Application.CreateObject(BoCreatableObjectType.cot_Conditions);

            conds.LoadFromXML(xml_content.ToString());
            return conds;
        }
    }
}
