using System;
using System.Globalization;
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.CoreCalcExtensions;

namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrder
{
    internal partial class ManufacturingOrder
    {
        /// <summary>
        /// The value of one yield formula: a number, or the text of what it evaluated to instead.
        /// </summary>
        internal class FormulaResult
        {
            public bool IsNumberValue { get; set; }
            public double NumberValue { get; set; }
            public string TextValue { get; set; }
        }

        /// <summary>
        /// The number the formula gives for this order; a formula that gives no number stops with
        /// FormulaCalculationError.
        /// </summary>
        private double CalculateExpression(string formula)
        {
            var result = EvaluateFormula(formula, null);
            if (!result.IsNumberValue)
                throw new Exception(Translation.GetTranslatedMessage("FormulaCalculationError", "", result.TextValue));
            return result.NumberValue;
        }

        /// <summary>
        /// The values of four formulas for this order. An empty formula keeps the value of the field
        /// named beside it.
        /// </summary>
        private Tuple<FormulaResult, FormulaResult, FormulaResult, FormulaResult> CalculateExpression(
            string formula1, string field1, string formula2, string field2, string formula3, string field3, string formula4, string field4)
        {
            return Tuple.Create(EvaluateFormula(formula1, field1), EvaluateFormula(formula2, field2),
                EvaluateFormula(formula3, field3), EvaluateFormula(formula4, field4));
        }

        private FormulaResult EvaluateFormula(string formula, string field)
        {
            if (string.IsNullOrWhiteSpace(formula))
                return new FormulaResult { IsNumberValue = true, NumberValue = field == null ? 0 : Convert.ToDouble(FieldDictionary[field].Value) };

            CoreCalc.Value value;
            try
            {
                CoreCalcFunctionGetnerator.InstallCoreCalcExtenstion();
                value = CoreCalc.Expr.Parse(formula).Eval(new CoreCalc.Sheet { Tag = this }, 0, 0);
            }
            catch (CoreCalc.ParseException ex)
            {
                return new FormulaResult { TextValue = ex.Message };
            }

            double number;
            var numberValue = value as CoreCalc.NumberValue;
            if (numberValue != null)
                number = numberValue.value;
            else if (!(value is CoreCalc.TextValue) || !double.TryParse(value.ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out number))
                return new FormulaResult { TextValue = value.ToString() };

            if (double.IsNaN(number) || double.IsInfinity(number))
                return new FormulaResult { TextValue = "#NUM!" };
            return new FormulaResult { IsNumberValue = true, NumberValue = number };
        }
    }
}
