// Small working replacement for CoreCalc: the functions a formula may call. The built-in ones are
// here; a name that is none of them is asked of GetFunctionDelegate, through which a program adds its
// own functions.
using System;
using System.Collections.Generic;
using System.Linq;

namespace CoreCalc
{
    /// <summary>Applies a function to its (unevaluated) arguments; fname is the name it was called by.</summary>
    public delegate Value Applier(Sheet sheet, Expr[] es, int col, int row, string fname);

    public class Function
    {
        private static readonly Dictionary<string, Function> builtIns = new Dictionary<string, Function>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Supplies the functions of the program for names that are not built in; returns null for a
        /// name it does not know.
        /// </summary>
        public static Func<string, Function> GetFunctionDelegate;

        public readonly string name;
        public readonly Applier Applier;

        public Function(string name, Applier applier)
        {
            this.name = name;
            Applier = applier;
        }

        static Function()
        {
            Numeric("ABS", 1, a => Math.Abs(a[0]));
            Numeric("SQRT", 1, a => a[0] < 0 ? double.NaN : Math.Sqrt(a[0]));
            Numeric("EXP", 1, a => Math.Exp(a[0]));
            Numeric("LN", 1, a => Math.Log(a[0]));
            Numeric("LOG10", 1, a => Math.Log10(a[0]));
            Numeric("INT", 1, a => Math.Floor(a[0]));
            Numeric("TRUNC", 1, a => Math.Truncate(a[0]));
            Numeric("SIGN", 1, a => Math.Sign(a[0]));
            Numeric("POWER", 2, a => Math.Pow(a[0], a[1]));
            Numeric("MOD", 2, a => a[1] == 0 ? double.NaN : a[0] - a[1] * Math.Floor(a[0] / a[1]));
            Numeric("ROUND", 2, a => Math.Round(a[0], (int)a[1], MidpointRounding.AwayFromZero));
            Numeric("ROUNDUP", 2, a => RoundAway(a[0], (int)a[1], true));
            Numeric("ROUNDDOWN", 2, a => RoundAway(a[0], (int)a[1], false));
            Numeric("CEILING", 1, a => Math.Ceiling(a[0]));
            Numeric("FLOOR", 1, a => Math.Floor(a[0]));
            Numeric("PI", 0, a => Math.PI);
            Numeric("TRUE", 0, a => 1.0);
            Numeric("FALSE", 0, a => 0.0);
            Numeric("NOT", 1, a => a[0] == 0 ? 1.0 : 0.0);
            Variadic("SUM", a => a.Sum());
            Variadic("MIN", a => a.Length == 0 ? 0.0 : a.Min());
            Variadic("MAX", a => a.Length == 0 ? 0.0 : a.Max());
            Variadic("AVERAGE", a => a.Length == 0 ? double.NaN : a.Average());
            Variadic("AVG", a => a.Length == 0 ? double.NaN : a.Average());
            Variadic("AND", a => a.All(x => x != 0) ? 1.0 : 0.0);
            Variadic("OR", a => a.Any(x => x != 0) ? 1.0 : 0.0);
            builtIns["IF"] = new Function("IF", If);
        }

        /// <summary>The function of a name: a built-in one, else the program's, else null.</summary>
        public static Function Get(string name)
        {
            Function function;
            if (builtIns.TryGetValue(name, out function))
                return function;
            return GetFunctionDelegate?.Invoke(name);
        }

        private static Value If(Sheet sheet, Expr[] es, int col, int row, string fname)
        {
            if (es.Length < 2 || es.Length > 3)
                return ErrorValue.Make("#ARGCOUNT! IF");
            var condition = Expr.ToNumber(es[0].Eval(sheet, col, row));
            var number = condition as NumberValue;
            if (number == null)
                return condition;
            if (number.value != 0)
                return es[1].Eval(sheet, col, row);
            return es.Length == 3 ? es[2].Eval(sheet, col, row) : NumberValue.ZERO;
        }

        private static void Numeric(string name, int arity, Func<double[], double> f)
        {
            builtIns[name] = new Function(name, (sheet, es, col, row, fname) =>
            {
                if (es.Length != arity)
                    return ErrorValue.Make("#ARGCOUNT! " + name);
                return Apply(sheet, es, col, row, f);
            });
        }

        private static void Variadic(string name, Func<double[], double> f)
        {
            builtIns[name] = new Function(name, (sheet, es, col, row, fname) => Apply(sheet, es, col, row, f));
        }

        private static Value Apply(Sheet sheet, Expr[] es, int col, int row, Func<double[], double> f)
        {
            var args = new double[es.Length];
            for (int i = 0; i < es.Length; i++)
            {
                var v = Expr.ToNumber(es[i].Eval(sheet, col, row));
                var n = v as NumberValue;
                if (n == null)
                    return v;
                args[i] = n.value;
            }
            double result = f(args);
            if (double.IsNaN(result) || double.IsInfinity(result))
                return ErrorValue.Make("#NUM!");
            return new NumberValue(result);
        }

        private static double RoundAway(double d, int digits, bool up)
        {
            double factor = Math.Pow(10, digits);
            double scaled = d * factor;
            scaled = up ? (scaled < 0 ? Math.Floor(scaled) : Math.Ceiling(scaled)) : Math.Truncate(scaled);
            return scaled / factor;
        }
    }
}
