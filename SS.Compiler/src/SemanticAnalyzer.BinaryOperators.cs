/*
 * Turns parsed expressions into typed bound nodes: negative integer literals, binary operators,
 * `??`, `is`, `as` and postfix `!`. Each rule that fails reports a coded diagnostic and yields a
 * BoundError, and an operand that is already an error yields an error without a second report.
 * BindBinary binds both operands and hands them to BindBinaryOperation, which tries its rules in a
 * fixed order where the first match wins: enums, user-defined `&&`/`||`, name-mangled user
 * operators, reference equality, optional arithmetic, quantity and scientific delegation, boolean,
 * bitwise, equality, shift, string, generic numeric and double-array rules, and finally plain
 * numeric promotion. Every bound binary node records the shared overflowChecksEnabled setting, and
 * the generic-numeric rule reads the constraints of currentFunction.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace SS.Compiler;

public sealed partial class SemanticAnalyzer
{
    /// <summary>
    /// The sign is parsed together with the digits, so a magnitude that only fits when negative
    /// still fits. For example, the token `2_147_483_648` becomes "-2147483648", which is exactly
    /// int.MinValue and binds as an Int literal.
    /// </summary>
    private BoundExpression BindNegatedIntegerLiteral(
        SyntaxToken token,
        SourceSpan span,
        TypeSymbol? expectedType)
    {
        // Digit-separator underscores are removed with an ordinal replace before parsing.
        // Diagnostics still quote the raw token text, underscores included.
        string text = "-" + token.Text.Replace("_", string.Empty, StringComparison.Ordinal);
        // Prefer exact expected type; fall back to smallest fitting type.
        if (
            expectedType?.Kind == SemanticType.Int
            && int.TryParse(
                text,
                NumberStyles.Integer,
                CultureInfo.InvariantCulture,
                out int intValue
            )
        )
        {
            return new BoundLiteral(intValue, SemanticType.Int, span);
        }

        // This branch is reached with a Long expectation, or with an Int expectation whose value
        // did not parse as int.
        if (
            expectedType?.Kind == SemanticType.Long
            && long.TryParse(
                text,
                NumberStyles.Integer,
                CultureInfo.InvariantCulture,
                out long longValue
            )
        )
        {
            return new BoundLiteral(longValue, SemanticType.Long, span);
        }

        // Getting here with an Int or Long expectation means the value does not fit that exact
        // type. For example, "-3000000000" with an expected int reports SS3007 and is not widened
        // to long.
        if (expectedType?.Kind is SemanticType.Int or SemanticType.Long)
        {
            Report("SS3007", $"Numeric literal '-{token.Text}' is not representable as {expectedType}.", span);
            return new BoundError(span);
        }

        // With no Int or Long expectation, the smallest fitting type is chosen. For example, "-5"
        // binds as Int, and "-3000000000" is outside the int range but inside the long range, so
        // it binds as Long.
        if (
            System.Numerics.BigInteger.TryParse(
                text,
                NumberStyles.Integer,
                CultureInfo.InvariantCulture,
                out System.Numerics.BigInteger big
            )
        )
        {
            if (big >= int.MinValue && big <= int.MaxValue)
                return new BoundLiteral((int)big, SemanticType.Int, span);
            if (big >= long.MinValue && big <= long.MaxValue)
                return new BoundLiteral((long)big, SemanticType.Long, span);
        }

        // This is reached for values below long.MinValue, such as -9223372036854775809, and for
        // text that BigInteger cannot parse at all.
        Report("SS3007", "Integer literal '-" + token.Text + "' is outside the supported 64-bit signed range.", span);
        return new BoundError(span);
    }

    /// <summary>
    /// `??` is handled separately because its right operand is typed against the left operand's
    /// element type. Every other operator binds both operands first and then defers to
    /// BindBinaryOperation.
    /// </summary>
    private BoundExpression BindBinary(
        BinaryExpressionSyntax syntax,
        TypeSymbol? expectedType
    )
    {
        if (syntax.OperatorToken.Kind == TokenKind.QuestionQuestion)
        {
            // The left side of `??` is bound with no expected type, so its own type decides the
            // element type.
            BoundExpression left = BindExpression(syntax.Left);
            // Both Optional and Union left operands are accepted here. An error-typed left side
            // yields an error without a second report, and any other non-optional one reports SS3073.
            if (left.Type == SemanticType.Error)
                return new BoundError(syntax.Span);
            if (
                left.ResolvedType.Kind
                is not (SemanticType.Optional or SemanticType.Union)
            )
            {
                Report(
                    "SS3073",
                    "The left operand of ?? must be optional.",
                    syntax.Left.Span
                );
                return new BoundError(syntax.Span);
            }
            // An Optional uses its ElementType, and a Union uses its first entry in ElementTypes.
            // For example, an optional<int> left side makes int both the expected type and the
            // required type of the fallback value.
            TypeSymbol elementType =
                left.ResolvedType.Kind == SemanticType.Optional
                    ? left.ResolvedType.ElementType!
                    : left.ResolvedType.ElementTypes[0];
            // The right side is bound with the element type as its expectation and then explicitly
            // converted to it. If the conversion fails, the error node is returned in place of a
            // BoundCoalesce.
            BoundExpression right = BindConversion(
                BindExpression(syntax.Right, elementType),
                elementType,
                syntax.Right.Span
            );
            return right.Type == SemanticType.Error
                ? right
                : new BoundCoalesce(left, right, elementType, syntax.Span);
        }
        // The caller's expectation flows into the operands only for arithmetic operators with a
        // numeric expected type. For example, `a < b` under a bool expectation binds its operands
        // with no expectation at all.
        TypeSymbol? binaryExpectedType =
            IsArithmeticOperator(syntax.OperatorToken.Kind)
            && expectedType is not null
            && IsNumeric(expectedType.Kind)
                ? expectedType
                : null;
        BoundExpression boundLeft = BindExpression(syntax.Left, binaryExpectedType);
        BoundExpression boundRight = BindExpression(syntax.Right, binaryExpectedType);
        // Only the Kind of the expected type is forwarded, and BindBinaryOperation uses it to
        // re-convert a numeric result.
        return BindBinaryOperation(
            boundLeft,
            syntax.OperatorToken.Kind,
            boundRight,
            syntax.OperatorToken.Span,
            syntax.Span,
            binaryExpectedType?.Kind
        );
    }

    /// <summary>
    /// `is` is allowed only between two user-defined reference types, and the target must also pass
    /// DeclarationPatternCompatible against the value's type.
    /// </summary>
    private BoundExpression BindTypeTest(TypeTestExpressionSyntax syntax)
    {
        BoundExpression value = BindExpression(syntax.Expression);
        TypeSymbol target = ResolveType(syntax.TargetType);
        // An error operand or an unresolved target returns an error without adding another
        // diagnostic.
        if (value.Type == SemanticType.Error || target.Kind == SemanticType.Error)
            return new BoundError(syntax.Span);
        // Each `!= true` check also fails when UserType is null, so a non-user type never reaches
        // the compatibility test.
        if (
            value.ResolvedType.Kind != SemanticType.User
            || target.Kind != SemanticType.User
            || value.ResolvedType.UserType?.IsReferenceType != true
            || target.UserType?.IsReferenceType != true
        )
        {
            Report(
                "SS3084",
                "The 'is' operator requires compatible nominal reference types.",
                syntax.Span
            );
            return new BoundError(syntax.Span);
        }
        // The nominal check passed but the types can never match, so SS3084 is reported at the
        // target type's span rather than the whole expression.
        if (!DeclarationPatternCompatible(value.ResolvedType, target))
        {
            Report(
                "SS3084",
                $"Type '{target}' cannot match expression type '{value.ResolvedType}'.",
                syntax.TargetType.Span
            );
            return new BoundError(syntax.Span);
        }
        return new BoundTypeTest(value, target, syntax.Span);
    }

    /// <summary>
    /// This applies the same reference-type and pattern-compatibility rules as BindTypeTest, but
    /// reports SS3085 and produces a BoundSafeCast.
    /// </summary>
    private BoundExpression BindSafeCast(SafeCastExpressionSyntax syntax)
    {
        BoundExpression value = BindExpression(syntax.Expression);
        TypeSymbol target = ResolveType(syntax.TargetType);
        if (value.Type == SemanticType.Error || target.Kind == SemanticType.Error)
            return new BoundError(syntax.Span);
        if (
            value.ResolvedType.Kind != SemanticType.User
            || target.Kind != SemanticType.User
            || value.ResolvedType.UserType?.IsReferenceType != true
            || target.UserType?.IsReferenceType != true
        )
        {
            Report(
                "SS3085",
                "The 'as' operator requires compatible nominal reference types.",
                syntax.Span
            );
            return new BoundError(syntax.Span);
        }
        if (!DeclarationPatternCompatible(value.ResolvedType, target))
        {
            Report(
                "SS3085",
                $"Type '{target}' cannot receive expression type '{value.ResolvedType}'.",
                syntax.TargetType.Span
            );
            return new BoundError(syntax.Span);
        }
        return new BoundSafeCast(value, target, syntax.Span);
    }

    /// <summary>
    /// Unlike `??`, the postfix `!` accepts only Optional operands, so a Union operand is rejected
    /// with SS3086.
    /// </summary>
    private BoundExpression BindNullAssertion(NullAssertionExpressionSyntax syntax)
    {
        BoundExpression operand = BindExpression(syntax.Operand);
        // The error operand itself is returned, so no second node or diagnostic is created.
        if (operand.Type == SemanticType.Error)
            return operand;
        if (operand.ResolvedType.Kind != SemanticType.Optional)
        {
            Report("SS3086", "The postfix '!' assertion requires an optional operand.", syntax.Span);
            return new BoundError(syntax.Span);
        }
        return new BoundNullAssertion(operand, syntax.Span);
    }

    /// <summary>
    /// The rule groups below are checked in order, and the first applicable one decides the result.
    /// Moving a block changes which operators an operand type can use, because earlier blocks
    /// return before later ones are reached.
    /// </summary>
    private BoundExpression BindBinaryOperation(
        BoundExpression left,
        TokenKind operatorKind,
        BoundExpression right,
        SourceSpan operatorSpan,
        SourceSpan span,
        SemanticType? expectedType
    )
    {
        // If either operand is an error, an error is returned at once, so none of the later rules
        // report a diagnostic on top of an existing one.
        if (left.Type == SemanticType.Error || right.Type == SemanticType.Error)
            return new BoundError(span);
        // `??` reached here from `??=`: the fallback converts to the optional's element type.
        if (operatorKind == TokenKind.QuestionQuestion)
        {
            if (left.ResolvedType.Kind != SemanticType.Optional)
            {
                Report("SS3073", "The left operand of ?? must be optional.", span);
                return new BoundError(span);
            }
            BoundExpression fallback = BindConversion(right, left.ResolvedType.ElementType!, right.Span);
            return fallback.Type == SemanticType.Error ? fallback : new BoundCoalesce(left, fallback, left.ResolvedType.ElementType!, span);
        }
        // Enum comparison and bit operations
        if (left.ResolvedType.UserType is not null || right.ResolvedType.UserType is not null)
        {
            // An operand counts as an enum only when its user type's Kind is Enumeration.
            UserTypeSymbol? leftEnum =
                left.ResolvedType.UserType?.Kind == UserTypeKind.Enumeration ? left.ResolvedType.UserType : null;
            UserTypeSymbol? rightEnum =
                right.ResolvedType.UserType?.Kind == UserTypeKind.Enumeration ? right.ResolvedType.UserType : null;
            // Once either side is an enum, only the rules here apply. An enum combined with a
            // non-enum, or with a different enum, always reaches ReportInvalidBinary.
            if (leftEnum is not null || rightEnum is not null)
            {
                // The check compares symbol identity, so both sides must refer to the very same
                // enumeration symbol.
                bool bothEnum = leftEnum is not null && ReferenceEquals(leftEnum, rightEnum);
                if (bothEnum && operatorKind
                    is TokenKind.EqualsEquals or TokenKind.BangEquals
                        or TokenKind.Less or TokenKind.LessEquals
                        or TokenKind.Greater or TokenKind.GreaterEquals)
                {
                    // The six comparisons on matching enums yield bool.
                    return new BoundBinary(left, operatorKind, right, TypeSymbol.Bool, operatorSpan, span, overflowChecksEnabled);
                }
                // `&`, `|` and `^` on matching enums keep the enum type. Here `^` acts as a
                // bitwise operator, while for other user types it maps to the power convention.
                if (bothEnum && operatorKind is TokenKind.Ampersand or TokenKind.Pipe or TokenKind.Caret)
                {
                    return new BoundBinary(left, operatorKind, right, left.ResolvedType, operatorSpan, span, overflowChecksEnabled);
                }
                return ReportInvalidBinary(left, operatorKind, right, span);
            }
            // User-defined short-circuit operators need both operands to have exactly the same
            // user type.
            UserTypeSymbol? udt = left.ResolvedType.UserType;
            if (udt is not null
                && left.ResolvedType.Equals(right.ResolvedType)
                && operatorKind
                    is TokenKind.AmpersandAmpersand or TokenKind.PipePipe)
            {
                bool isAnd = operatorKind == TokenKind.AmpersandAmpersand;
                // `&&` looks up Name_false and Name_bitAnd, while `||` looks up Name_true and
                // Name_bitOr. For example, `a && b` on a type Flag needs both Flag_false and
                // Flag_bitAnd.
                System.Collections.Generic.IReadOnlyList<FunctionSymbol> truthOverloads =
                    FindFunctions(udt.Name + "_" + (isAnd ? "false" : "true"));
                System.Collections.Generic.IReadOnlyList<FunctionSymbol> combinerOverloads =
                    FindFunctions(udt.Name + "_" + (isAnd ? "bitAnd" : "bitOr"));
                // If neither convention exists, control falls through to the mangled-operator
                // lookup. That lookup has no suffix for `&&`/`||`, so it finds no overloads.
                if (truthOverloads.Count > 0 || combinerOverloads.Count > 0)
                {
                    // Defining only one half of the pair is reported as SS3005 rather than
                    // silently falling back.
                    if (truthOverloads.Count == 0 || combinerOverloads.Count == 0)
                    {
                        Report("SS3005",
                            "User-defined '" + OperatorText(operatorKind) + "' requires both the truth-test and combining operator conventions.",
                            operatorSpan);
                        return new BoundError(span);
                    }
                    // The truth test is resolved against the left operand alone, and the combiner
                    // against both operands.
                    FunctionSymbol? truthOverload = ResolveOverload(
                        OperatorText(operatorKind), truthOverloads, [left], operatorSpan);
                    FunctionSymbol? combinerOverload = ResolveOverload(
                        OperatorText(operatorKind), combinerOverloads, [left, right], operatorSpan);
                    // If either overload cannot be resolved, the result is an error; this code
                    // adds no diagnostic of its own here.
                    if (truthOverload is null || combinerOverload is null)
                        return new BoundError(span);
                    // The truth test must return bool, and the combiner must return exactly the
                    // operand type, so the node's result type is the left operand's type.
                    if (truthOverload.ReturnType.Kind != SemanticType.Bool
                        || !combinerOverload.ReturnType.Equals(left.ResolvedType))
                    {
                        Report("SS3005",
                            $"User-defined '{OperatorText(operatorKind)}' requires a bool truth test and a combining result of type '{left.ResolvedType}'.",
                            operatorSpan);
                        return new BoundError(span);
                    }
                    // isAnd tells the node which truth convention was resolved.
                    return new BoundUserConditionalOperator(left, right,
                        truthOverload, combinerOverload, isAnd,
                        left.ResolvedType, span);
                }
            }
            // User-defined operators via name mangling
            string suffix = operatorKind switch
            {
                TokenKind.Plus => "add",
                TokenKind.Minus => "subtract",
                TokenKind.Star => "multiply",
                TokenKind.Slash => "divide",
                TokenKind.Percent => "remainder",
                TokenKind.Caret => "power",
                TokenKind.Ampersand => "bitAnd",
                TokenKind.Pipe => "bitOr",
                TokenKind.LessLess => "leftShift",
                TokenKind.GreaterGreater => "rightShift",
                TokenKind.GreaterGreaterGreater => "unsignedRightShift",
                TokenKind.EqualsEquals => "equals",
                TokenKind.BangEquals => "notEquals",
                TokenKind.Less => "less",
                TokenKind.LessEquals => "lessOrEqual",
                TokenKind.Greater => "greater",
                TokenKind.GreaterEquals => "greaterOrEqual",
                _ => string.Empty
            };
            // Overload names are built from each distinct operand user type plus the operator
            // suffix, so Vector + Scalar searches both Vector_add and Scalar_add and pools the
            // results. Distinct prevents the same type from being searched twice. When the
            // operator has no suffix, every name is filtered out and the list stays empty.
            List<FunctionSymbol> operatorOverloads = [..
                new[] { left.ResolvedType.UserType, right.ResolvedType.UserType }
                    .Where(type => type is not null)
                    .Distinct()
                    .Select(type => type!.Name + "_" + suffix)
                    .Where(name => suffix.Length > 0)
                    .SelectMany(FindFunctions)];
            // Any matching convention takes priority over the built-in reference-equality rules
            // below.
            if (operatorOverloads.Count > 0)
            {
                FunctionSymbol? userOperator = ResolveOverload(
                    OperatorText(operatorKind),
                    operatorOverloads,
                    [left, right],
                    operatorSpan);
                // Failed overload resolution yields an error without further checks.
                if (userOperator is null)
                    return new BoundError(span);
                // Comparison conventions must return bool, while arithmetic and bitwise
                // conventions may return any type.
                if (operatorKind
                    is TokenKind.EqualsEquals
                        or TokenKind.BangEquals
                        or TokenKind.Less
                        or TokenKind.LessEquals
                        or TokenKind.Greater
                        or TokenKind.GreaterEquals
                    && userOperator.ReturnType.Kind != SemanticType.Bool)
                {
                    Report(
                        "SS3005",
                        $"User-defined '{OperatorText(operatorKind)}' must return bool, but returns '{userOperator.ReturnType}'.",
                        operatorSpan
                    );
                    return new BoundError(span);
                }
                // The resolved operator becomes an ordinary call with the left and right operands
                // as its arguments.
                return BindConventionCall(userOperator, [left, right], span);
            }
            // With no user operator, `==` and `!=` between two reference types compare them
            // directly when one side can be converted to the other.
            if (operatorKind == TokenKind.EqualsEquals || operatorKind == TokenKind.BangEquals)
            {
                if (
                    left.ResolvedType.UserType?.IsReferenceType == true
                    && right.ResolvedType.UserType?.IsReferenceType == true
                )
                {
                    // Identical types need no conversion.
                    if (left.ResolvedType.Equals(right.ResolvedType))
                        return new BoundBinary(
                            left,
                            operatorKind,
                            right,
                            TypeSymbol.Bool,
                            operatorSpan,
                            span,
                            overflowChecksEnabled
                        );
                    // The left side is assignable to the right when it derives from the right's
                    // type, or when the right's type is an interface that the left implements.
                    bool leftAssignable =
                        IsDerivedFrom(left.ResolvedType.UserType, right.ResolvedType.UserType)
                        || (
                            right.ResolvedType.UserType.Kind == UserTypeKind.Interface
                            && AllInterfaces(left.ResolvedType).Any(item =>
                                item.Equals(right.ResolvedType))
                        );
                    bool rightAssignable =
                        IsDerivedFrom(right.ResolvedType.UserType, left.ResolvedType.UserType)
                        || (
                            left.ResolvedType.UserType.Kind == UserTypeKind.Interface
                            && AllInterfaces(right.ResolvedType).Any(item =>
                                item.Equals(left.ResolvedType))
                        );
                    // When both directions hold, the left side is the one converted to the right
                    // side's type.
                    if (leftAssignable)
                        return new BoundBinary(
                            BindConversion(left, right.ResolvedType, left.Span),
                            operatorKind,
                            right,
                            TypeSymbol.Bool,
                            operatorSpan,
                            span,
                            overflowChecksEnabled
                        );
                    if (rightAssignable)
                        return new BoundBinary(
                            left,
                            operatorKind,
                            BindConversion(right, left.ResolvedType, right.Span),
                            TypeSymbol.Bool,
                            operatorSpan,
                            span,
                            overflowChecksEnabled
                        );
                    // Two reference types with no derivation or interface relation cannot be
                    // compared.
                    return ReportInvalidBinary(left, operatorKind, right, span);
                }
            }
            // The case with two reference types has already returned, so this rejects equality
            // between one reference type and a non-reference operand. User value types without a
            // convention continue to the rules below.
            if (operatorKind == TokenKind.EqualsEquals || operatorKind == TokenKind.BangEquals)
            {
                if (
                    left.ResolvedType.UserType?.IsReferenceType == true
                    || right.ResolvedType.UserType?.IsReferenceType == true
                )
                    return ReportInvalidBinary(left, operatorKind, right, span);
            }
        }
        // Optional arithmetic: optional<numeric> op optional<numeric>
        if (
            left.ResolvedType.Kind == SemanticType.Optional
            && left.ResolvedType.Equals(right.ResolvedType)
        )
        {
            // Optional arithmetic needs identical optional types, a numeric element type and an
            // arithmetic operator. `^` is excluded for a decimal element, and the result keeps the
            // optional type.
            TypeSymbol? elem = left.ResolvedType.ElementType;
            if (
                elem is not null
                && IsNumeric(elem.Kind)
                && IsArithmeticOperator(operatorKind)
                && !(operatorKind == TokenKind.Caret && elem.Kind == SemanticType.Decimal)
            )
            {
                return new BoundBinary(
                    left,
                    operatorKind,
                    right,
                    left.ResolvedType,
                    operatorSpan,
                    span,
                    overflowChecksEnabled
                );
            }
        }
        // Any quantity operand is handled entirely by the quantity binder.
        if (left.Type == SemanticType.Quantity || right.Type == SemanticType.Quantity)
            return BindQuantityBinary(left, operatorKind, right, operatorSpan, span);
        // Likewise, any scientific container operand is handed off before the scalar rules run.
        if (
            left.ResolvedType.IsScientificContainer || right.ResolvedType.IsScientificContainer
        )
            return BindScientificBinary(left, operatorKind, right, operatorSpan, span);
        // Built-in `&&` and `||` accept only two bool operands.
        if (
            operatorKind == TokenKind.AmpersandAmpersand
            || operatorKind == TokenKind.PipePipe
        )
        {
            return left.Type == SemanticType.Bool && right.Type == SemanticType.Bool
                ? new BoundBinary(
                    left,
                    operatorKind,
                    right,
                    SemanticType.Bool,
                    operatorSpan,
                    span,
                    overflowChecksEnabled
                )
                : ReportInvalidBinary(left, operatorKind, right, span);
        }

        // `&` and `|` accept two bools, two identical optional bools, or integer operands. `^` is
        // not in this group, so on non-enum operands it falls through to the numeric rules as
        // power.
        if (operatorKind == TokenKind.Ampersand || operatorKind == TokenKind.Pipe)
        {
            if (left.Type == SemanticType.Bool && right.Type == SemanticType.Bool)
            {
                return new BoundBinary(
                    left,
                    operatorKind,
                    right,
                    SemanticType.Bool,
                    operatorSpan,
                    span,
                    overflowChecksEnabled
                );
            }
            // Optional bool operands keep their optional type as the result.
            if (left.ResolvedType.Kind == SemanticType.Optional && right.ResolvedType.Equals(left.ResolvedType))
            {
                if (left.ResolvedType.ElementType?.Kind == SemanticType.Bool)
                {
                    return new BoundBinary(
                        left,
                        operatorKind,
                        right,
                        left.ResolvedType,
                        operatorSpan,
                        span,
                        overflowChecksEnabled
                    );
                }
            }
            // Mixed int and long operands are accepted after promotion, but only if the promoted
            // type is still Int or Long.
            if (
                left.Type is SemanticType.Int or SemanticType.Long
                && right.Type is SemanticType.Int or SemanticType.Long
                && TryPromoteNumeric(left, right, out BoundExpression bitwiseLeft, out BoundExpression bitwiseRight, out SemanticType bitwiseType)
                && bitwiseType is SemanticType.Int or SemanticType.Long
            )
            {
                return new BoundBinary(
                    bitwiseLeft,
                    operatorKind,
                    bitwiseRight,
                    bitwiseType,
                    operatorSpan,
                    span,
                    overflowChecksEnabled
                );
            }
            return ReportInvalidBinary(left, operatorKind, right, span);
        }
        // Equality involving an optional operand requires both resolved types to be identical, so,
        // for example, an optional<int> compared with an int is rejected here.
        if (operatorKind == TokenKind.EqualsEquals || operatorKind == TokenKind.BangEquals)
        {
            if (left.Type == SemanticType.Optional || right.Type == SemanticType.Optional)
            {
                if (left.ResolvedType.Equals(right.ResolvedType))
                    return new BoundBinary(
                        left,
                        operatorKind,
                        right,
                        SemanticType.Bool,
                        operatorSpan,
                        span,
                        overflowChecksEnabled
                    );
                return ReportInvalidBinary(left, operatorKind, right, span);
            }
            // Operands of the same kind compare directly and yield bool.
            if (left.Type == right.Type)
            {
                return new BoundBinary(
                    left,
                    operatorKind,
                    right,
                    SemanticType.Bool,
                    operatorSpan,
                    span,
                    overflowChecksEnabled
                );
            }
            // Differing numeric kinds, such as int == double, are compared after promotion to a
            // common type.
            if (TryPromoteNumeric(left, right, out BoundExpression numericLeft, out BoundExpression numericRight, out SemanticType comparePromoted))
            {
                return new BoundBinary(
                    numericLeft,
                    operatorKind,
                    numericRight,
                    SemanticType.Bool,
                    operatorSpan,
                    span,
                    overflowChecksEnabled
                );
            }
            return ReportInvalidBinary(left, operatorKind, right, span);
        }
        // A shift needs an int or long value and an int shift count, and the result keeps the left
        // type. Shifting a long by a long count is therefore rejected.
        if (operatorKind == TokenKind.LessLess || operatorKind == TokenKind.GreaterGreater || operatorKind == TokenKind.GreaterGreaterGreater)
        {
            if (left.Type is not (SemanticType.Int or SemanticType.Long) || right.Type != SemanticType.Int)
                return ReportInvalidBinary(left, operatorKind, right, span);
            return new BoundBinary(
                left,
                operatorKind,
                right,
                left.ResolvedType,
                operatorSpan,
                span,
                overflowChecksEnabled
            );
        }
        // `+` concatenates only when both sides are strings; a string plus a number is rejected
        // further down.
        if (
            operatorKind == TokenKind.Plus
            && left.Type == SemanticType.String
            && right.Type == SemanticType.String
        )
        {
            return new BoundBinary(
                left,
                operatorKind,
                right,
                SemanticType.String,
                operatorSpan,
                span,
                overflowChecksEnabled
            );
        }
        // A value of a type parameter constrained to `numeric` admits exactly the
        // arithmetic subset +, -, *, /, % and the relational comparisons.
        if (
            left.ResolvedType.Kind == SemanticType.TypeParameter
            && left.ResolvedType.Equals(right.ResolvedType)
            && (
                currentFunction?.TypeParameters.TryGetValue(
                    left.ResolvedType.ParameterName,
                    out string? constraint
                ) ?? false
            )
            && constraint == "numeric"
            && operatorKind
                is TokenKind.Plus
                    or TokenKind.Minus
                    or TokenKind.Star
                    or TokenKind.Slash
                    or TokenKind.Percent
                    or TokenKind.Less
                    or TokenKind.LessEquals
                    or TokenKind.Greater
                    or TokenKind.GreaterEquals
        )
        {
            // This is reached only for two values of the same type parameter whose constraint in
            // currentFunction is "numeric". Comparisons yield bool, and arithmetic keeps the type
            // parameter. Outside a function the lookup fails, and the operands fall through to the
            // rejection path.
            TypeSymbol numericResultType =
                operatorKind
                    is TokenKind.Less
                        or TokenKind.LessEquals
                        or TokenKind.Greater
                        or TokenKind.GreaterEquals
                    ? TypeSymbol.Bool
                    : left.ResolvedType;
            return new BoundBinary(
                left,
                operatorKind,
                right,
                numericResultType,
                operatorSpan,
                span,
                overflowChecksEnabled
            );
        }
        // Double-array element-wise arithmetic `+ -` and scalar `*`.
        TypeSymbol doubleArrayType = TypeSymbol.ArrayOf(TypeSymbol.Double);
        // `+` and `-` act element-wise only when both operands are exactly double arrays.
        if (
            operatorKind is TokenKind.Plus or TokenKind.Minus
            && left.ResolvedType.Equals(doubleArrayType)
            && right.ResolvedType.Equals(doubleArrayType)
        )
        {
            return new BoundBinary(
                left,
                operatorKind,
                right,
                doubleArrayType,
                operatorSpan,
                span,
                overflowChecksEnabled
            );
        }
        // `*` admits a scalar numeric factor on either side; the scalar factor is
        // converted to `double` so the element type stays in the double domain.
        if (operatorKind == TokenKind.Star)
        {
            // For `*`, either side may be the array, provided the other side is numeric.
            if (
                left.ResolvedType.Equals(doubleArrayType)
                && IsNumeric(right.Type)
                || right.ResolvedType.Equals(doubleArrayType) && IsNumeric(left.Type)
            )
            {
                // Only the scalar side is converted, to double. For example, `arr * 2` converts
                // the int 2 to double.
                if (left.ResolvedType.Equals(doubleArrayType))
                    right = BindConversion(right, TypeSymbol.Double, right.Span);
                else
                    left = BindConversion(left, TypeSymbol.Double, left.Span);
                return new BoundBinary(
                    left,
                    operatorKind,
                    right,
                    doubleArrayType,
                    operatorSpan,
                    span,
                    overflowChecksEnabled
                );
            }
        }
        // Everything left must be two numeric operands; for example, bool + int is rejected here.
        if (!IsNumeric(left.Type) || !IsNumeric(right.Type))
            return ReportInvalidBinary(left, operatorKind, right, span);
        // Operands are converted to a common promoted kind, and if no such kind exists the
        // operator is invalid.
        if (!TryPromoteNumeric(left, right, out BoundExpression convertedLeft, out BoundExpression convertedRight, out SemanticType promoted))
            return ReportInvalidBinary(left, operatorKind, right, span);
        // `^` acting as power is not available for decimal.
        if (operatorKind == TokenKind.Caret && promoted == SemanticType.Decimal)
            return ReportInvalidBinary(left, operatorKind, right, span);
        // Decimal and complex are excluded from % and relational operators.
        if (
            promoted is SemanticType.Decimal or SemanticType.ComplexFloat or SemanticType.ComplexDouble
            && (
                operatorKind == TokenKind.Percent
                || operatorKind
                    is TokenKind.Less
                        or TokenKind.LessEquals
                        or TokenKind.Greater
                        or TokenKind.GreaterEquals
            )
        )
            return ReportInvalidBinary(left, operatorKind, right, span);
        // Relational operators yield bool, and all other operators yield the promoted kind.
        SemanticType resultType =
            operatorKind
                is TokenKind.Less
                    or TokenKind.LessEquals
                    or TokenKind.Greater
                    or TokenKind.GreaterEquals
                ? SemanticType.Bool
                : promoted;
        // With an expected type, a non-bool result is converted to it. For example, int + int
        // under a long expectation binds as an Int addition wrapped in a conversion to long.
        var bound = new BoundBinary(
            convertedLeft,
            operatorKind,
            convertedRight,
            resultType,
            operatorSpan,
            span,
            overflowChecksEnabled
        );
        // An expected type re-converts the native non-bool result.
        return expectedType is { } expected && resultType != SemanticType.Bool
            ? BindConversion(bound, TypeSymbol.FromPrimitive(expected), span)
            : bound;
    }
}
