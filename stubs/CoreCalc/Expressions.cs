// Small working replacement for CoreCalc: formula expressions, their parser and evaluation.
// Grammar: [=] expr with comparison (= <> < <= > >=), & (text), + -, * /, ^, unary + -, numbers,
// "text", TRUE/FALSE and calls name(arg, ...) whose names may hold dots (Items.U_Quantity(10)).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace CoreCalc
{
    public abstract class Expr
    {
        public abstract Value Eval(Sheet sheet, int col, int row);

        /// <summary>
        /// Reads a formula; a leading '=' is allowed. Throws ParseException when it cannot be read.
        /// </summary>
        public static Expr Parse(string formula)
        {
            if (formula == null)
                throw new ParseException("Empty formula");
            return new Parser(formula).ParseFormula();
        }

        /// <summary>The number a value stands for, or an error value.</summary>
        internal static Value ToNumber(Value v)
        {
            if (v is NumberValue || v is ErrorValue)
                return v;
            var text = v as TextValue;
            double d;
            if (text != null && double.TryParse(text.value.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out d))
                return new NumberValue(d);
            return ErrorValue.Make("#VALUE!");
        }
    }

    public class NumberConst : Expr
    {
        private readonly NumberValue value;

        public NumberConst(double d)
        {
            value = new NumberValue(d);
        }

        public override Value Eval(Sheet sheet, int col, int row) => value;
    }

    public class TextConst : Expr
    {
        private readonly TextValue value;

        public TextConst(string s)
        {
            value = new TextValue(s);
        }

        public override Value Eval(Sheet sheet, int col, int row) => value;
    }

    /// <summary>A call of a built-in or program-supplied function; its arguments are passed unevaluated.</summary>
    public class FunCall : Expr
    {
        private readonly string name;
        private readonly Expr[] es;

        public FunCall(string name, Expr[] es)
        {
            this.name = name;
            this.es = es;
        }

        public override Value Eval(Sheet sheet, int col, int row)
        {
            Function function = Function.Get(name);
            if (function == null)
                return ErrorValue.Make("#NAME? " + name);
            return function.Applier(sheet, es, col, row, name);
        }
    }

    public class UnaryOp : Expr
    {
        private readonly char op;
        private readonly Expr e;

        public UnaryOp(char op, Expr e)
        {
            this.op = op;
            this.e = e;
        }

        public override Value Eval(Sheet sheet, int col, int row)
        {
            var v = ToNumber(e.Eval(sheet, col, row));
            var n = v as NumberValue;
            if (n == null)
                return v;
            return op == '-' ? new NumberValue(-n.value) : n;
        }
    }

    public class BinOp : Expr
    {
        private readonly string op;
        private readonly Expr e1, e2;

        public BinOp(string op, Expr e1, Expr e2)
        {
            this.op = op;
            this.e1 = e1;
            this.e2 = e2;
        }

        public override Value Eval(Sheet sheet, int col, int row)
        {
            Value v1 = e1.Eval(sheet, col, row);
            if (v1 is ErrorValue)
                return v1;
            Value v2 = e2.Eval(sheet, col, row);
            if (v2 is ErrorValue)
                return v2;

            if (op == "&")
                return new TextValue(Text(v1) + Text(v2));

            if (IsComparison)
            {
                int c;
                if (v1 is TextValue || v2 is TextValue)
                    c = string.Compare(Text(v1), Text(v2), StringComparison.OrdinalIgnoreCase);
                else
                    c = ((NumberValue)v1).value.CompareTo(((NumberValue)v2).value);
                bool result;
                switch (op)
                {
                    case "=": result = c == 0; break;
                    case "<>": result = c != 0; break;
                    case "<": result = c < 0; break;
                    case "<=": result = c <= 0; break;
                    case ">": result = c > 0; break;
                    default: result = c >= 0; break;
                }
                return result ? NumberValue.ONE : NumberValue.ZERO;
            }

            var n1 = ToNumber(v1) as NumberValue;
            if (n1 == null)
                return ErrorValue.Make("#VALUE!");
            var n2 = ToNumber(v2) as NumberValue;
            if (n2 == null)
                return ErrorValue.Make("#VALUE!");
            double a = n1.value, b = n2.value;
            switch (op)
            {
                case "+": return new NumberValue(a + b);
                case "-": return new NumberValue(a - b);
                case "*": return new NumberValue(a * b);
                case "/": return b == 0.0 ? (Value)ErrorValue.Make("#DIV/0!") : new NumberValue(a / b);
                case "^": return new NumberValue(Math.Pow(a, b));
                default: return ErrorValue.Make("#VALUE!");
            }
        }

        private bool IsComparison => op == "=" || op == "<>" || op == "<" || op == "<=" || op == ">" || op == ">=";

        private static string Text(Value v)
        {
            var n = v as NumberValue;
            return n != null ? n.value.ToString(CultureInfo.InvariantCulture) : v.ToString();
        }
    }

    internal class Parser
    {
        private readonly string s;
        private int pos;

        public Parser(string text)
        {
            s = text.Trim();
            if (s.StartsWith("="))
                pos = 1;
        }

        public Expr ParseFormula()
        {
            Expr e = Comparison();
            SkipSpaces();
            if (pos < s.Length)
                throw new ParseException(string.Format("Unexpected '{0}' at {1} in {2}", s[pos], pos + 1, s));
            return e;
        }

        private Expr Comparison()
        {
            Expr e = Concatenation();
            while (true)
            {
                SkipSpaces();
                string op = Peek("<>") ? "<>" : Peek("<=") ? "<=" : Peek(">=") ? ">=" : Peek("=") ? "=" : Peek("<") ? "<" : Peek(">") ? ">" : null;
                if (op == null)
                    return e;
                pos += op.Length;
                e = new BinOp(op, e, Concatenation());
            }
        }

        private Expr Concatenation()
        {
            Expr e = Additive();
            while (Accept('&'))
                e = new BinOp("&", e, Additive());
            return e;
        }

        private Expr Additive()
        {
            Expr e = Multiplicative();
            while (true)
            {
                if (Accept('+'))
                    e = new BinOp("+", e, Multiplicative());
                else if (Accept('-'))
                    e = new BinOp("-", e, Multiplicative());
                else
                    return e;
            }
        }

        private Expr Multiplicative()
        {
            Expr e = Power();
            while (true)
            {
                if (Accept('*'))
                    e = new BinOp("*", e, Power());
                else if (Accept('/'))
                    e = new BinOp("/", e, Power());
                else
                    return e;
            }
        }

        private Expr Power()
        {
            Expr e = Unary();
            while (Accept('^'))
                e = new BinOp("^", e, Unary());
            return e;
        }

        private Expr Unary()
        {
            if (Accept('-'))
                return new UnaryOp('-', Unary());
            if (Accept('+'))
                return new UnaryOp('+', Unary());
            return Primary();
        }

        private Expr Primary()
        {
            SkipSpaces();
            if (pos >= s.Length)
                throw new ParseException("Unexpected end of formula " + s);
            char c = s[pos];
            if (c == '(')
            {
                pos++;
                Expr e = Comparison();
                Expect(')');
                return e;
            }
            if (c == '"')
                return new TextConst(ReadText());
            if (char.IsDigit(c) || c == '.')
                return new NumberConst(ReadNumber());
            if (char.IsLetter(c) || c == '_')
            {
                string name = ReadName();
                SkipSpaces();
                if (pos < s.Length && s[pos] == '(')
                {
                    pos++;
                    var args = new List<Expr>();
                    SkipSpaces();
                    if (!Accept(')'))
                    {
                        do
                        {
                            args.Add(Comparison());
                        }
                        while (Accept(',') || Accept(';'));
                        Expect(')');
                    }
                    return new FunCall(name, args.ToArray());
                }
                if (name.Equals("TRUE", StringComparison.OrdinalIgnoreCase))
                    return new NumberConst(1.0);
                if (name.Equals("FALSE", StringComparison.OrdinalIgnoreCase))
                    return new NumberConst(0.0);
                throw new ParseException(string.Format("Unknown name '{0}' in {1}", name, s));
            }
            throw new ParseException(string.Format("Unexpected '{0}' at {1} in {2}", c, pos + 1, s));
        }

        private string ReadName()
        {
            int start = pos;
            while (pos < s.Length && (char.IsLetterOrDigit(s[pos]) || s[pos] == '_' || s[pos] == '.'))
                pos++;
            return s.Substring(start, pos - start);
        }

        private double ReadNumber()
        {
            int start = pos;
            while (pos < s.Length && (char.IsDigit(s[pos]) || s[pos] == '.'))
                pos++;
            if (pos < s.Length && (s[pos] == 'e' || s[pos] == 'E'))
            {
                int mark = pos;
                pos++;
                if (pos < s.Length && (s[pos] == '+' || s[pos] == '-'))
                    pos++;
                if (pos < s.Length && char.IsDigit(s[pos]))
                {
                    while (pos < s.Length && char.IsDigit(s[pos]))
                        pos++;
                }
                else
                    pos = mark;
            }
            double d;
            if (!double.TryParse(s.Substring(start, pos - start), NumberStyles.Float, CultureInfo.InvariantCulture, out d))
                throw new ParseException(string.Format("Bad number at {0} in {1}", start + 1, s));
            return d;
        }

        private string ReadText()
        {
            var text = new StringBuilder();
            pos++;
            while (true)
            {
                if (pos >= s.Length)
                    throw new ParseException("Unterminated text in " + s);
                if (s[pos] == '"')
                {
                    if (pos + 1 < s.Length && s[pos + 1] == '"')
                    {
                        text.Append('"');
                        pos += 2;
                        continue;
                    }
                    pos++;
                    return text.ToString();
                }
                text.Append(s[pos++]);
            }
        }

        private void SkipSpaces()
        {
            while (pos < s.Length && char.IsWhiteSpace(s[pos]))
                pos++;
        }

        private bool Peek(string token)
        {
            return string.CompareOrdinal(s, pos, token, 0, token.Length) == 0;
        }

        private bool Accept(char c)
        {
            SkipSpaces();
            if (pos < s.Length && s[pos] == c)
            {
                pos++;
                return true;
            }
            return false;
        }

        private void Expect(char c)
        {
            if (!Accept(c))
                throw new ParseException(string.Format("'{0}' expected at {1} in {2}", c, pos + 1, s));
        }
    }
}
