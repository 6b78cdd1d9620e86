using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using CylaLia.ProcessForce.API.CoreCalcExtensions;

namespace CylaLia.ProcessForce.API.Core
{
    /// <summary>
    /// A UDO bean whose rows of Items, CoProducts, Scraps and Phantoms carry a formula (U_Formula)
    /// whose result (U_Result) is calculated from the header and row values, for example
    /// "=U_Quantity()*U_Factor()*Items.U_Quantity(10)" (see CoreCalcFunctionGetnerator).
    /// </summary>
    internal abstract partial class ExtendedUDO : UDOBean, IExtendedUDO
    {
        private const string FormulaField = "U_Formula";
        private const string ResultField = "U_Result";
        private static readonly string[] FormulaCollections = { "ITEMS", "COPRODUCTS", "SCRAPS", "PHANTOMS" };

        /// <summary>
        /// Raised after the formulas have been recalculated and their results stored.
        /// </summary>
        public event EventHandler FormulaRecalculated;

        public virtual void RecalcFormulas()
        {
            Recalculate();
        }

        public virtual void RecalcFormulasNew()
        {
            Recalculate();
        }

        /// <summary>
        /// True when the header or a row of the formula collections has a changed value (or the
        /// changes cannot be told, without the field dictionaries).
        /// </summary>
        public virtual bool RecalcRequired()
        {
            if (FieldDictionary == null)
                return true;
            if (FieldDictionary.HasChanges)
                return true;
            return FormulaRows().Any(p => p.Row.FieldDictionary == null || p.Row.FieldDictionary.HasChanges);
        }

        /// <summary>
        /// True when the field of the given row of a child table (or of the header, for any other
        /// table name) has changed.
        /// </summary>
        public virtual bool RecalcRequired(string tableName, string Fieldname, int Row)
        {
            string key = Childs?.Keys.FirstOrDefault(p => p.Equals(tableName, StringComparison.InvariantCultureIgnoreCase));
            if (key == null)
                return FieldDictionary == null || FieldDictionary.IsValueChanged(Fieldname);
            var rows = Childs[key].Childs;
            if (Row < 0 || Row >= rows.Count)
                return false;
            var fields = (rows[Row] as ChildBeans)?.FieldDictionary;
            return fields == null || fields.IsValueChanged(Fieldname);
        }

        /// <summary>
        /// Evaluates the formula of every filled row that has one and stores the result. A formula
        /// that cannot be read or evaluated stops with ExtendedUDOException naming the row.
        /// </summary>
        private void Recalculate()
        {
            CoreCalcFunctionGetnerator.InstallCoreCalcExtenstion();
            var sheet = new CoreCalc.Sheet { Tag = this };

            foreach (var formulaRow in FormulaRows().ToList())
            {
                ChildBeans row = formulaRow.Row;
                if (row.FieldDictionary == null || !row.FieldDictionary.ContainsKey(FormulaField) || !row.FieldDictionary.ContainsKey(ResultField))
                    continue;
                string formula = row.FieldDictionary[FormulaField].Value as string;
                if (string.IsNullOrWhiteSpace(formula))
                    continue;

                CoreCalc.Value value;
                try
                {
                    value = CoreCalc.Expr.Parse(formula).Eval(sheet, 0, formulaRow.Index);
                }
                catch (CoreCalc.ParseException ex)
                {
                    throw new ExtendedUDOException(ex.Message, UDOCode, formulaRow.Collection, FormulaField, formulaRow.Index);
                }

                var number = value as CoreCalc.NumberValue;
                double result;
                if (number != null)
                    result = number.value;
                else if (!(value is CoreCalc.TextValue) || !double.TryParse(value.ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out result))
                    throw new ExtendedUDOException(string.Format("{0}: {1}", formula, value), UDOCode, formulaRow.Collection, FormulaField, formulaRow.Index);

                if (double.IsNaN(result) || double.IsInfinity(result))
                    throw new ExtendedUDOException(string.Format("{0}: #NUM!", formula), UDOCode, formulaRow.Collection, FormulaField, formulaRow.Index);

                row.FieldDictionary[ResultField].Value = result;
            }

            FormulaRecalculated?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>The filled rows of the formula collections, with their collection and position.</summary>
        private IEnumerable<(string Collection, int Index, ChildBeans Row)> FormulaRows()
        {
            if (Childs == null)
                yield break;
            foreach (var collection in Childs.Where(p => FormulaCollections.Contains(p.Key.ToUpperInvariant())))
            {
                var rows = collection.Value.Childs;
                for (int i = 0; i < rows.Count; i++)
                {
                    var row = rows[i] as ChildBeans;
                    if (row != null && row.IsRowFilled())
                        yield return (collection.Key, i, row);
                }
            }
        }
    }
}
