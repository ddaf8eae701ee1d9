/*
 * Works out the value of a bound constant initializer at compile time, or reports why it cannot.
 * TryEvaluate is the entry point: it calls TryEvaluateCore, which walks the expression tree and
 * returns false as soon as it meets a node it does not handle. The operator helpers work on boxed
 * values and pick their arithmetic from the node's result type. They signal bad arithmetic by
 * throwing, and TryEvaluate catches that and turns it into a failure message. Switch expressions
 * go through TryEvaluateSwitch and the pattern helpers, which reuse TryEvaluateCore for every
 * pattern value.
 */
using System.Globalization;

namespace SS.Compiler;

internal static class ConstantEvaluator
{
    /// <summary>
    /// On success, failure is null. An unhandled node type gives the generic message. An arithmetic
    /// exception gives a message carrying the exception text, with value set to null. Exceptions
    /// outside the arithmetic family are not caught here.
    /// </summary>
    internal static bool TryEvaluate(BoundExpression expression, out object? value, out string? failure)
    {
        try
        {
            if (TryEvaluateCore(expression, out value))
            {
                failure = null;
                return true;
            }
            failure = "A const initializer must use only literals, earlier constants, conversions, scalar operators, and supported pure mathematical calls.";
            return false;
        }
        catch (Exception exception) when (exception is OverflowException or DivideByZeroException or ArithmeticException)
        {
            value = null;
            failure = "The constant expression is invalid: " + exception.Message;
            return false;
        }
    }

    /// <summary>
    /// Evaluates children before the parent. A false result from any child makes the whole case
    /// fail and fall through to default, so one non-constant leaf rejects the expression.
    /// </summary>
    private static bool TryEvaluateCore(BoundExpression expression, out object? value)
    {
        switch (expression)
        {
            case BoundLiteral literal:
                value = literal.Value;
                return true;
            // A constant whose ConstantValue is still null is treated as not constant, so only
            // constants that already have a value can be used.
            case BoundVariable variable when variable.Variable.BindingKind == BindingKind.Constant && variable.Variable.ConstantValue is not null:
                value = variable.Variable.ConstantValue;
                return true;
            case BoundConversion conversion when TryEvaluateCore(conversion.Expression, out object? operand):
                value = ConvertValue(operand!, conversion.Type, conversion.IsChecked);
                return true;
            case BoundUnary unary when TryEvaluateCore(unary.Operand, out object? operand):
                value = EvaluateUnary(unary.OperatorKind, operand!, unary.IsChecked);
                return true;
            // Both operands are always evaluated before the operator is applied, so && and || need
            // both sides to be constant even when the left side alone decides the result.
            case BoundBinary binary when TryEvaluateCore(binary.Left, out object? left) && TryEvaluateCore(binary.Right, out object? right):
                value = EvaluateBinary(binary.OperatorKind, left!, right!, binary.Type, binary.IsChecked);
                return true;
            // Only the chosen branch is evaluated, so `true ? 1 : x` is constant even when x is
            // not.
            case BoundConditionalExpression conditional when TryEvaluateCore(conditional.Condition, out object? condition):
                return TryEvaluateCore((bool)condition! ? conditional.WhenTrue : conditional.WhenFalse, out value);
            case BoundSwitchExpression switchExpression:
                return TryEvaluateSwitch(switchExpression, out value);
            // The argument is converted to double, so the result is always a double whatever the
            // input type. A negative input throws, and TryEvaluate reports it as a failure.
            case BoundMathCall math when math.Operation == MathOperation.SquareRoot && TryEvaluateCore(math.Argument, out object? argument):
            {
                double input = Convert.ToDouble(argument, CultureInfo.InvariantCulture);
                if (input < 0d)
                    throw new ArithmeticException("Square root requires a nonnegative value.");
                value = Math.Sqrt(input);
                return true;
            }
            default:
                value = null;
                return false;
        }
    }

    /// <summary>
    /// Arms are tried in source order and the first match gives the result. If no arm matches, or
    /// an arm declares a variable, the expression is not treated as constant.
    /// </summary>
    private static bool TryEvaluateSwitch(BoundSwitchExpression expression, out object? value)
    {
        if (!TryEvaluateCore(expression.Subject, out object? subject))
        {
            value = null;
            return false;
        }
        foreach (BoundSwitchExpressionArm arm in expression.Arms)
        {
            // An arm that declares a variable aborts evaluation at once, even if a later arm would
            // have matched.
            if (arm.DeclarationType is not null)
            {
                value = null;
                return false;
            }
            if (arm.LogicalAlternatives.Count > 0)
            {
                if (!TryEvaluateLogicalPattern(subject, arm.LogicalAlternatives, out bool matched))
                {
                    value = null;
                    return false;
                }
                if (matched)
                    return TryEvaluateCore(arm.Value, out value);
                continue;
            }
            // An arm with neither logical alternatives nor a pattern matches anything, so it ends
            // the search.
            if (arm.Pattern is null)
                return TryEvaluateCore(arm.Value, out value);
            if (!TryEvaluateCore(arm.Pattern, out object? pattern))
            {
                value = null;
                return false;
            }
            if (SwitchPatternMatches(subject, pattern, arm.RelationalOperator))
                return TryEvaluateCore(arm.Value, out value);
        }
        value = null;
        return false;
    }

    /// <summary>
    /// The alternatives are ORed together, and each sequence ANDs its terms, with Negated inverting
    /// a term. For example, with subject 5 and the sequence [&gt;= 1, not == 5], the first term
    /// matches, the second gives false, and the sequence fails. The method returns false only when
    /// a term's value cannot be evaluated; matched carries the actual answer.
    /// </summary>
    private static bool TryEvaluateLogicalPattern(
        object? subject,
        IReadOnlyList<IReadOnlyList<BoundSwitchLogicalPatternTerm>> alternatives,
        out bool matched)
    {
        foreach (IReadOnlyList<BoundSwitchLogicalPatternTerm> sequence in alternatives)
        {
            bool sequenceMatched = true;
            foreach (BoundSwitchLogicalPatternTerm term in sequence)
            {
                if (!TryEvaluateCore(term.Value, out object? pattern))
                {
                    matched = false;
                    return false;
                }
                bool termMatched = SwitchPatternMatches(subject, pattern, term.RelationalOperator);
                sequenceMatched &= term.Negated ? !termMatched : termMatched;
                // This stops at the first failing term, so later terms in that sequence are never
                // evaluated and cannot cause a failure.
                if (!sequenceMatched)
                    break;
            }
            if (sequenceMatched)
            {
                matched = true;
                return true;
            }
        }
        matched = false;
        return true;
    }

    /// <summary>
    /// Without a relational operator this is equality through object.Equals, so boxed values of
    /// different types never match. With one, the subject is compared with the pattern value in the
    /// order subject, pattern.
    /// </summary>
    private static bool SwitchPatternMatches(object? subject, object? pattern, TokenKind? relationalOperator)
    {
        if (relationalOperator is { } relational)
            return CompareValues(relational, subject!, pattern!);
        return Equals(subject, pattern);
    }

    /// <summary>
    /// Unchecked conversions from double, float or long to int, and from double or float to long,
    /// wrap modulo 2^32 or 2^64. The other cases go through Convert, which throws OverflowException
    /// when the value is out of range. Types that are not numeric targets pass through unchanged.
    /// </summary>
    private static object ConvertValue(object value, SemanticType type, bool isChecked) => type switch
    {
        SemanticType.Int when !isChecked && value is double d => UncheckedInt(d),
        SemanticType.Int when !isChecked && value is float f => UncheckedInt(f),
        SemanticType.Int when !isChecked && value is long l => unchecked((int)l),
        SemanticType.Int => Convert.ToInt32(TruncateFraction(value), CultureInfo.InvariantCulture),
        SemanticType.Long when !isChecked && value is double d => UncheckedLong(d),
        SemanticType.Long when !isChecked && value is float f => UncheckedLong(f),
        SemanticType.Long => Convert.ToInt64(TruncateFraction(value), CultureInfo.InvariantCulture),
        SemanticType.Float => Convert.ToSingle(value, CultureInfo.InvariantCulture),
        SemanticType.Double => Convert.ToDouble(value, CultureInfo.InvariantCulture),
        SemanticType.Decimal => Convert.ToDecimal(value, CultureInfo.InvariantCulture),
        _ => value
    };

    private static object TruncateFraction(object value) => value switch
    {
        double d => Math.Truncate(d),
        float f => MathF.Truncate(f),
        decimal m => Math.Truncate(m),
        _ => value
    };

    /// <summary>
    /// Truncates toward zero, then reduces modulo 2^32. For example, 4294967301.7 truncates to
    /// 4294967301, which reduces to 5. Likewise, -1.5 becomes -1, the remainder stays -1 because
    /// BigInteger keeps the dividend's sign, adding the modulus gives 4294967295, and that
    /// reinterprets as -1. NaN and infinities give int.MinValue.
    /// </summary>
    private static int UncheckedInt(double value)
    {
        if (!double.IsFinite(value))
            return int.MinValue;
        var modulus = System.Numerics.BigInteger.One << 32;
        var wrapped = new System.Numerics.BigInteger(Math.Truncate(value)) % modulus;
        if (wrapped.Sign < 0)
            wrapped += modulus;
        return unchecked((int)(uint)wrapped);
    }

    /// <summary>
    /// Follows the same scheme as UncheckedInt with a 2^64 modulus. Non-finite inputs give
    /// long.MinValue.
    /// </summary>
    private static long UncheckedLong(double value)
    {
        if (!double.IsFinite(value))
            return long.MinValue;
        var modulus = System.Numerics.BigInteger.One << 64;
        var wrapped = new System.Numerics.BigInteger(Math.Truncate(value)) % modulus;
        if (wrapped.Sign < 0)
            wrapped += modulus;
        return unchecked((long)(ulong)wrapped);
    }

    /// <summary>
    /// Only unary minus on int and long honours isChecked. For example, checked -int.MinValue
    /// throws OverflowException, while unchecked it stays int.MinValue. Any operator or type not
    /// listed throws.
    /// </summary>
    private static object EvaluateUnary(TokenKind kind, object operand, bool isChecked) => kind switch
    {
        TokenKind.Plus => operand,
        TokenKind.Minus when operand is int i => isChecked ? checked(-i) : -i,
        TokenKind.Minus when operand is long l => isChecked ? checked(-l) : -l,
        TokenKind.Minus when operand is float f => -f,
        TokenKind.Minus when operand is double d => -d,
        TokenKind.Minus when operand is decimal m => -m,
        TokenKind.Bang => !(bool)operand,
        TokenKind.Tilde when operand is int i => ~i,
        TokenKind.Tilde when operand is long l => ~l,
        _ => throw new ArithmeticException("Unsupported constant unary operation.")
    };

    /// <summary>
    /// The checks run in a fixed order: equality first, which works on any boxed type including
    /// strings; then logical operators; then bitwise operators chosen by result type; then string
    /// concatenation; then shifts; and finally arithmetic or comparison chosen by result type.
    /// </summary>
    private static object EvaluateBinary(TokenKind kind, object left, object right, SemanticType type, bool isChecked)
    {
        if (kind is TokenKind.EqualsEquals or TokenKind.BangEquals)
        {
            bool equal = Equals(left, right);
            return kind == TokenKind.EqualsEquals ? equal : !equal;
        }
        if (kind is TokenKind.AmpersandAmpersand or TokenKind.PipePipe)
            return kind == TokenKind.AmpersandAmpersand ? (bool)left && (bool)right : (bool)left || (bool)right;
        if (kind is TokenKind.Ampersand or TokenKind.Pipe)
        {
            return type switch
            {
                SemanticType.Int => kind == TokenKind.Ampersand ? ((int)left & (int)right) : ((int)left | (int)right),
                SemanticType.Long => kind == TokenKind.Ampersand ? ((long)left & (long)right) : ((long)left | (long)right),
                SemanticType.Bool => kind == TokenKind.Ampersand ? ((bool)left & (bool)right) : ((bool)left | (bool)right),
                _ => throw new ArithmeticException("Unsupported constant bitwise operation.")
            };
        }
        if (kind == TokenKind.Plus && left is string leftText && right is string rightText)
            return leftText + rightText;
        // The shift count is masked to the width of the type. For example, int 1 << 33 uses 33 &
        // 31 = 1 and gives 2. The >>> operator shifts as unsigned, so int -8 >>> 1 gives
        // 2147483644.
        if (kind is TokenKind.LessLess or TokenKind.GreaterGreater or TokenKind.GreaterGreaterGreater)
        {
            int count = Convert.ToInt32(right, CultureInfo.InvariantCulture);
            return type switch
            {
                SemanticType.Int => (object)(kind switch
                {
                    TokenKind.GreaterGreater => Convert.ToInt32(left, CultureInfo.InvariantCulture) >> (count & 31),
                    TokenKind.GreaterGreaterGreater => unchecked((int)((uint)Convert.ToInt32(left, CultureInfo.InvariantCulture) >> (count & 31))),
                    _ => Convert.ToInt32(left, CultureInfo.InvariantCulture) << (count & 31)
                }),
                SemanticType.Long => kind switch
                {
                    TokenKind.GreaterGreater => unchecked(Convert.ToInt64(left, CultureInfo.InvariantCulture) >> (count & 63)),
                    TokenKind.GreaterGreaterGreater => unchecked((long)((ulong)Convert.ToInt64(left, CultureInfo.InvariantCulture) >> (count & 63))),
                    _ => Convert.ToInt64(left, CultureInfo.InvariantCulture) << (count & 63)
                },
                _ => throw new ArithmeticException("Unsupported constant shift operation.")
            };
        }
        // The unboxing casts require each operand to be boxed as exactly the result type already.
        // When the result type is Bool, the only operators left are relational comparisons of
        // numeric operands, and CompareValues unboxes those by the left operand's type.
        return type switch
        {
            SemanticType.Int => EvaluateInt(kind, (int)left, (int)right, isChecked),
            SemanticType.Long => EvaluateLong(kind, (long)left, (long)right, isChecked),
            SemanticType.Float => EvaluateFloat(kind, (float)left, (float)right),
            SemanticType.Double => EvaluateDouble(kind, (double)left, (double)right),
            SemanticType.Decimal => EvaluateDecimal(kind, (decimal)left, (decimal)right),
            SemanticType.Bool => CompareValues(kind, left, right),
            _ => throw new ArithmeticException("Unsupported constant binary operation.")
        };
    }

    /// <summary>
    /// Division and remainder by zero throw DivideByZeroException on their own. Unchecked addition,
    /// subtraction and multiplication wrap; for example, int.MaxValue + 1 gives int.MinValue.
    /// Operators not listed go to Compare, which throws unless the operator is relational.
    /// </summary>
    private static object EvaluateInt(TokenKind kind, int left, int right, bool isChecked) => kind switch
    {
        TokenKind.Plus => isChecked ? checked(left + right) : left + right,
        TokenKind.Minus => isChecked ? checked(left - right) : left - right,
        TokenKind.Star => isChecked ? checked(left * right) : left * right,
        TokenKind.Slash => left / right,
        TokenKind.Percent => left % right,
        TokenKind.Caret => CheckedIntPower(left, right, isChecked),
        _ => Compare(kind, left, right)
    };

    private static object EvaluateLong(TokenKind kind, long left, long right, bool isChecked) => kind switch
    {
        TokenKind.Plus => isChecked ? checked(left + right) : left + right,
        TokenKind.Minus => isChecked ? checked(left - right) : left - right,
        TokenKind.Star => isChecked ? checked(left * right) : left * right,
        TokenKind.Slash => left / right,
        TokenKind.Percent => left % right,
        TokenKind.Caret => CheckedLongPower(left, right, isChecked),
        _ => Compare(kind, left, right)
    };

    /// <summary>
    /// Division and remainder by zero are rejected explicitly because float arithmetic would
    /// otherwise yield an infinity or NaN instead of throwing.
    /// </summary>
    private static object EvaluateFloat(TokenKind kind, float left, float right) => kind switch
    {
        TokenKind.Plus => left + right,
        TokenKind.Minus => left - right,
        TokenKind.Star => left * right,
        TokenKind.Slash => right != 0f ? left / right : throw new DivideByZeroException(),
        TokenKind.Percent => right != 0f ? left % right : throw new DivideByZeroException(),
        TokenKind.Caret => (float)Math.Pow(left, right),
        _ => Compare(kind, left, right)
    };

    private static object EvaluateDouble(TokenKind kind, double left, double right) => kind switch
    {
        TokenKind.Plus => left + right,
        TokenKind.Minus => left - right,
        TokenKind.Star => left * right,
        TokenKind.Slash => right != 0d ? left / right : throw new DivideByZeroException(),
        TokenKind.Percent => right != 0d ? left % right : throw new DivideByZeroException(),
        TokenKind.Caret => Math.Pow(left, right),
        _ => Compare(kind, left, right)
    };

    /// <summary>
    /// There is no ^ case, so a decimal power reaches Compare and fails as an unsupported
    /// comparison.
    /// </summary>
    private static object EvaluateDecimal(TokenKind kind, decimal left, decimal right) => kind switch
    {
        TokenKind.Plus => left + right,
        TokenKind.Minus => left - right,
        TokenKind.Star => left * right,
        TokenKind.Slash => left / right,
        TokenKind.Percent => left % right,
        _ => Compare(kind, left, right)
    };

    private static bool Compare<T>(TokenKind kind, T left, T right) where T : IComparable<T> => kind switch
    {
        TokenKind.Less => left.CompareTo(right) < 0,
        TokenKind.LessEquals => left.CompareTo(right) <= 0,
        TokenKind.Greater => left.CompareTo(right) > 0,
        TokenKind.GreaterEquals => left.CompareTo(right) >= 0,
        _ => throw new ArithmeticException("Unsupported constant comparison.")
    };

    /// <summary>
    /// The left operand picks the type, and the right operand must be boxed as the same type or the
    /// cast throws.
    /// </summary>
    private static bool CompareValues(TokenKind kind, object left, object right)
    {
        int comparison = left switch
        {
            int i => i.CompareTo((int)right),
            long l => l.CompareTo((long)right),
            float f => f.CompareTo((float)right),
            double d => d.CompareTo((double)right),
            decimal m => m.CompareTo((decimal)right),
            _ => throw new ArithmeticException("Unsupported constant comparison.")
        };
        return kind switch
        {
            TokenKind.Less => comparison < 0,
            TokenKind.LessEquals => comparison <= 0,
            TokenKind.Greater => comparison > 0,
            TokenKind.GreaterEquals => comparison >= 0,
            _ => throw new ArithmeticException("Unsupported constant comparison.")
        };
    }

    /// <summary>
    /// Multiplies the value in exponent times, so an exponent of 0 gives 1 and 2 ^ 10 gives 1024.
    /// Unchecked overflow wraps, so 2 ^ 32 gives 0; checked overflow throws OverflowException.
    /// </summary>
    private static int CheckedIntPower(int value, int exponent, bool isChecked)
    {
        if (exponent < 0)
            throw new ArithmeticException("An integer exponent cannot be negative.");
        int result = 1;
        for (int index = 0; index < exponent; index++)
            result = isChecked ? checked(result * value) : result * value;
        return result;
    }

    private static long CheckedLongPower(long value, long exponent, bool isChecked)
    {
        // The exponent is limited to the int range on top of being nonnegative, which caps the
        // loop count.
        if (exponent < 0 || exponent > int.MaxValue)
            throw new ArithmeticException("The integer exponent is out of range.");
        long result = 1;
        for (long index = 0; index < exponent; index++)
            result = isChecked ? checked(result * value) : result * value;
        return result;
    }
}
