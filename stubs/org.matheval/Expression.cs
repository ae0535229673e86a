// Stand-in for org.matheval's Expression (org.matheval is not served here): binds variables and
// evaluates a formula, handing the parsing and arithmetic on to NCalc (package NCalcSync).
using System;

namespace org.matheval
{
    public class Expression
    {
        private readonly NCalc.Expression _expression;

        public Expression(string formula)
        {
            // org.matheval reads "^" as a power (NCalc: "**", its "^" is XOR) and function names in any case.
            _expression = new NCalc.Expression((formula ?? string.Empty).Replace("^", "**"), NCalc.ExpressionOptions.IgnoreCaseAtBuiltInFunctions);
        }

        /// <summary>Gives the variable a value for the next Eval.</summary>
        public Expression Bind(string name, object value)
        {
            // NCalc's power cuts a decimal exponent to a whole number: numbers are taken as double.
            _expression.Parameters[name] = value is decimal number ? (double)number : value;
            return this;
        }

        /// <summary>The formula's result; a formula that does not parse or evaluate throws.</summary>
        public object Eval()
        {
            if (_expression.HasErrors()) throw new ArgumentException(_expression.Error?.Message ?? "invalid formula");
            return _expression.Evaluate();
        }
    }
}
