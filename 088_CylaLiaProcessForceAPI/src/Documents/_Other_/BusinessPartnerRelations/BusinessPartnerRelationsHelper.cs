/*
 * Copies business partner relation rows into another relation collection and deletes rows tied to
 * one base line. Each copy overload skips a source row whose card code, from date and to date
 * already occur in the target. Otherwise it fills the target's last row through CopyRelation and
 * then calls Add. DeleteRelations collects the positions of rows with the given base line number
 * and deletes them.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.BusinessPartnerRelations;
using System.Collections.Generic;
using System.Linq;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Documents._Other_.BusinessPartnerRelations
{
    public class BusinessPartnerRelationsHelper
    {

        private BusinessPartnerRelationsHelper() { }

        public static void CopyRelations(IEnumerable<IBusinessPartnerRelations> from, IBusinessPartnerRelations to)
        {
            foreach (var item in from)
            {
                // Only the card code and both dates decide a duplicate, so a source row that
                // differs just in expression or value range is not copied.
                if (!to.Any(t => t.U_ToDate == item.U_ToDate && t.U_FromDate == item.U_FromDate && t.U_CardCode == item.U_CardCode))
                {
                    CopyRelation(item, to.Last());
                    to.Add();
                }
            }
        }

        public static void CopyRelations(IEnumerable<IBusinessPartnerRelations> from, IBusinessPartnerRelationsThridLevel to, int baseLineNum)
        {
            foreach (var item in from)
            {
                // This is the same check, but rows under other base line numbers never count as
                // duplicates.
                if (!to.Any<IBusinessPartnerRelationsThridLevel>(t => t.U_BaseLineNum == baseLineNum && t.U_ToDate == item.U_ToDate && t.U_FromDate == item.U_FromDate && t.U_CardCode == item.U_CardCode))
                {
                    var newLine = to.Last<IBusinessPartnerRelationsThridLevel>();
                    CopyRelation(item, newLine);
                    // This is set after CopyRelation, which leaves the base line number untouched.
                    newLine.U_BaseLineNum = baseLineNum;
                    to.Add();
                }
            }
        }

        private static void CopyRelation(IBusinessPartnerRelations from, IBusinessPartnerRelations to)
        {
            to.U_CardCode = from.U_CardCode;
            to.U_ToDate = from.U_ToDate;
            to.U_FromDate = from.U_FromDate;
            to.U_Expression = from.U_Expression;
            to.U_ValueFrom = from.U_ValueFrom;
            to.U_ValueTo = from.U_ValueTo;
            var fromUDF = from.UDFItems;
            var fromUDFNames = from.UDFItems.getUDFNames();

            foreach (var nameOfUDF in fromUDFNames)
            {
                try
                {
                    // A failing field is skipped and the loop goes on to the next name.
                    to.UDFItems.Item(nameOfUDF).Value = fromUDF.Item(nameOfUDF).Value;
                }
                catch { }
            }
        }
        public static void DeleteRelations(IBusinessPartnerRelationsThridLevel relations, int baseLineNum)
        {
            // Positions are deleted in descending order: for positions 2 and 5, row 5 goes first,
            // so position 2 still points at its row even if a deletion shifts later rows.
            IOrderedEnumerable<int> pos = relations.Where<IBusinessPartnerRelationsThridLevel>(x => x.U_BaseLineNum == baseLineNum).Select(item => (item as ChildBeans).CurrentPos).OrderByDescending(item => item);
            foreach (int i in pos)
                relations.DelRowAtPos(i);
        }
    }
}
