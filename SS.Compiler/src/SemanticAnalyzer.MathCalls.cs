/*
 * Binds calls to built-in math functions, complex-number helpers, jacobian and nonlinear-solve
 * calls, and user functions into bound call nodes, reporting diagnostics for misuse. The Try
 * methods return false when a call is not theirs, so the caller can try another binder. They
 * return true with either a BoundMathCall or a BoundError once they have claimed it. The jacobian
 * and solve binders bind their residual call through BindCall, which reaches
 * BindFunctionArguments, and then rely on its bound arguments keeping the same positions as the
 * syntax arguments. Every error path reports through Report and yields a BoundError spanning the
 * whole call.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SS.Compiler;

public sealed partial class SemanticAnalyzer
{
    /// <summary>
    /// Callers are expected to have bound the arguments already. The method handles bare names and
    /// Math-qualified names only; any other callee returns false. Special operations are tried
    /// first, then complex arguments, then dimensioned quantities, and finally the plain
    /// real-number path.
    /// </summary>
    private bool TryBindStandardMathCall(CallExpressionSyntax syntax, List<BoundExpression> arguments, out BoundExpression result)
    {
        result = null!;
        string? functionName = syntax.Callee switch
        {
            NameExpressionSyntax { IdentifierToken.Text: { } name } => name,
            MemberAccessExpressionSyntax { Target: NameExpressionSyntax target, Name.Text: { } name } when NameEquals(target.IdentifierToken.Text, "Math") => name,
            _ => null
        };
        if (functionName is null)
        {
            return false;
        }
        // A name outside the math table is rejected here only when written as Math.member and Math
        // is not an imported module. A bare unknown name, or a member of a module called Math,
        // returns false so ordinary call binding can handle it.
        if (!StandardLibrary.TryGetMathFunction(functionName, out var api))
        {
            if (syntax.Callee is MemberAccessExpressionSyntax { Target: NameExpressionSyntax { } target, Name: { } member } &&
                NameEquals(target.IdentifierToken.Text, "Math") &&
                !importedModules.ContainsKey(target.IdentifierToken.Text))
            {
                // Suggests the nearest known name when ClosestName finds one; otherwise the
                // message carries no hint.
                var closest = ClosestName(member.Text, StandardLibrary.MathFunctions.Select(function => function.Name));
                Report(
                    "SS3009",
                    closest is null ? $"Unknown function 'Math.{member.Text}'." : $"Unknown function 'Math.{member.Text}'. Did you mean 'Math.{closest}'?",
                    member.Span);
                result = new BoundError(syntax.Span);
                return true;
            }
            return false;
        }
        // Any entry found in the math table is assumed to carry a MathOperation; the table's
        // parameter count sets the arity that later checks enforce.
        var operation = api.MathOperation!.Value;
        var expectedArity = api.Parameters.Count;
        // Only a bare call is checked for shadowing. Any symbol the scope resolves under that name
        // makes the call an error, and the Math-qualified form skips this check.
        if (syntax.Callee is NameExpressionSyntax directName && scope.TryLookup(directName.IdentifierToken.Text, out _))
        {
            Report(
                "SS3009",
                $"Local identifier '{functionName}' shadows the standard function. Use 'Math.{functionName}(...)' to call it explicitly.",
                syntax.Callee.Span);
            result = new BoundError(syntax.Span);
            return true;
        }
        // bitXor accepts exactly two int arguments with no widening, so long operands are
        // rejected, and its result is int.
        if (operation == MathOperation.BitwiseXor)
        {
            if (arguments.Count != 2 || arguments.Any(argument => argument.Type != SemanticType.Int))
            {
                Report("SS3011", "'bitXor' expects two int arguments.", syntax.Span);
                result = new BoundError(syntax.Span);
                return true;
            }

            result = new BoundMathCall(operation, arguments, TypeSymbol.Int, syntax.Span);
            return true;
        }
        if (operation == MathOperation.ScaleB)
        {
            // For example scaleB(1.5, 3) passes. The value is converted to double and the exponent
            // to int, so a long exponent is narrowed by BindConversion.
            if (arguments.Count != 2 || !IsNumeric(arguments[0].Type) || arguments[1].Type is not (SemanticType.Int or SemanticType.Long))
            {
                Report("SS3011", "'scaleB' expects a numeric value and an integral exponent.", syntax.Span);
                result = new BoundError(syntax.Span);
                return true;
            }

            var value = BindConversion(arguments[0], TypeSymbol.Double, arguments[0].Span);
            var exponent = BindConversion(arguments[1], TypeSymbol.Int, arguments[1].Span);
            result = new BoundMathCall(operation, new[] { value, exponent }, TypeSymbol.Double, syntax.Span);
            return true;
        }
        if (operation == MathOperation.Frexp)
        {
            if (arguments.Count != 1 || !IsNumeric(arguments[0].Type))
            {
                Report("SS3011", "'frexp' expects one numeric value.", syntax.Span);
                result = new BoundError(syntax.Span);
                return true;
            }

            // frexp yields a (double, int) tuple: the mantissa and the exponent.
            var converted = BindConversion(arguments[0], TypeSymbol.Double, arguments[0].Span);
            result = new BoundMathCall(operation, new[] { converted }, TypeSymbol.TupleOf([TypeSymbol.Double, TypeSymbol.Int]), syntax.Span);
            return true;
        }
        if (operation == MathOperation.SinCos)
        {
            if (arguments.Count != 1 || !IsNumeric(arguments[0].Type))
            {
                Report("SS3011", "'sinCos' expects one numeric angle.", syntax.Span);
                result = new BoundError(syntax.Span);
                return true;
            }

            // sinCos yields both results as one (double, double) tuple from a single converted
            // angle.
            var converted = BindConversion(arguments[0], TypeSymbol.Double, arguments[0].Span);
            result = new BoundMathCall(operation, new[] { converted }, TypeSymbol.TupleOf([TypeSymbol.Double, TypeSymbol.Double]), syntax.Span);
            return true;
        }
        // Once any argument is complex, the call is allowed only when every argument is complex,
        // the count matches the table's arity, and the operation is in the list below. A mix of
        // complex and real arguments reports SS3072.
        if (arguments.Any(argument => argument.ResolvedType.Kind is SemanticType.ComplexFloat or SemanticType.ComplexDouble))
        {
            var complexOperationSupported = arguments.Count == expectedArity && arguments.All(static argument => argument.ResolvedType.Kind is SemanticType.ComplexFloat or SemanticType.ComplexDouble) && operation is
                MathOperation.Square or MathOperation.SquareRoot or MathOperation.Power or
                MathOperation.Sin or MathOperation.Cos or MathOperation.Tan or MathOperation.Asin or MathOperation.Acos or MathOperation.Atan or
                MathOperation.Sinh or MathOperation.Cosh or MathOperation.Tanh or
                MathOperation.Exp or MathOperation.Log or MathOperation.Log10 or
                MathOperation.Abs or
                MathOperation.IsFinite or MathOperation.IsInfinity or MathOperation.IsNaN;
            if (!complexOperationSupported)
            {
                Report("SS3072", $"'{functionName}' does not support these complex arguments.", syntax.Span);
                result = new BoundError(syntax.Span);
                return true;
            }
            // The wider element wins. If any argument is complex double the whole call is complex
            // double; otherwise it is complex float.
            var complexType = (arguments.Any(static argument => argument.ResolvedType.Kind == SemanticType.ComplexDouble)
                ? SemanticType.ComplexDouble
                : SemanticType.ComplexFloat);
            var complexSymbolType = TypeSymbol.FromPrimitive(complexType);
            var complexArguments = arguments.Select(argument => argument.ResolvedType.Kind != complexType
                ? BindConversion(argument, complexSymbolType, argument.Span)
                : argument).ToArray();
            var componentType = complexType == SemanticType.ComplexFloat ? TypeSymbol.Float : TypeSymbol.Double;
            // Abs gives the magnitude as the component type, for example double for complex
            // double. The IsFinite, IsInfinity and IsNaN checks give bool, and every other listed
            // operation keeps the complex type.
            var resultType = operation switch
            {
                MathOperation.Abs => arguments[0].ResolvedType.Kind == SemanticType.Quantity
                    ? TypeSymbol.Quantity(arguments[0].ResolvedType.Dimension, arguments[0].ResolvedType.QuantityKind, arguments[0].ResolvedType.PreferredUnit, componentType)
                    : componentType,
                MathOperation.IsFinite or MathOperation.IsInfinity or MathOperation.IsNaN => TypeSymbol.Bool,
                _ => complexSymbolType
            };
            result = new BoundMathCall(operation, complexArguments, resultType, syntax.Span);
            return true;
        }
        // Takes the dimension-aware path when the first argument is a quantity and the arity
        // matches. Square, Power, SquareRoot and CubeRoot change the dimension; every other
        // quantity call falls through to the numeric check below and fails there.
        if (arguments.Count == expectedArity && arguments[0].ResolvedType.Kind == SemanticType.Quantity &&
            operation is MathOperation.Square or MathOperation.Power or
            MathOperation.SquareRoot or MathOperation.CubeRoot)
        {
            // An absolute temperature point has an offset, so squaring or taking a root of one has
            // no linear meaning and is rejected before any dimension is derived.
            if (arguments[0].ResolvedType.QuantityKind == QuantityKind.TemperaturePoint)
            {
                Report("SS3032", $"An absolute temperature point cannot be used with '{functionName}'.", arguments[0].Span);
                result = new BoundError(syntax.Span);
                return true;
            }
            // The exponent must be a literal known at bind time. Square gives 2, Power(x, 3) gives
            // 3, and Power(x, 2.0) gives 2 because 2.0 has no fraction. Power(x, 2.5) or a
            // variable exponent gives null, which is reported as SS3031 below.
            var exponent = operation == MathOperation.Square ? 2 :
                operation == MathOperation.Power && arguments[1] is BoundLiteral { Value: int power } ? power :
                operation == MathOperation.Power && arguments[1] is BoundLiteral { Value: double powerD } && powerD == Math.Truncate(powerD) && powerD >= int.MinValue && powerD <= int.MaxValue ? checked((int)powerD) :
                (int?)null;
            // Roots divide the dimension's exponents and powers multiply them. For example
            // SquareRoot of an area gives a length, and Power of a length by 3 gives a volume.
            var resultDimension = operation switch
            {
                MathOperation.SquareRoot => arguments[0].ResolvedType.Dimension.Root(2),
                MathOperation.CubeRoot => arguments[0].ResolvedType.Dimension.Root(3),
                _ when exponent is { } p => arguments[0].ResolvedType.Dimension.Power(p),
                _ => arguments[0].ResolvedType.Dimension
            };
            if (operation == MathOperation.Power && exponent is null)
            {
                Report("SS3031", "A dimensioned base requires a compile-time integral exponent.", syntax.Span);
                result = new BoundError(syntax.Span);
                return true;
            }
            var convertedArguments = arguments.Select((argument, index) =>
                operation != MathOperation.Power
                    ? argument
                    : index == 0 ? BindConversion(argument, argument.ResolvedType, argument.Span) : argument)
                .ToArray();
            // A result whose dimensions cancel out, such as Power(x, 0), becomes a plain double
            // instead of a quantity.
            var boundResultType = resultDimension == PhysicalDimension.Dimensionless ? TypeSymbol.Double : DerivedQuantity(resultDimension);
            result = new BoundMathCall(operation, convertedArguments, boundResultType, syntax.Span);
            return true;
        }
        // The final path takes only plain real scalars matching the arity. A quantity that reached
        // here, for example sin(length), is reported as SS3011.
        if (arguments.Count != expectedArity || arguments.Any(argument => argument.Type is not (SemanticType.Int or SemanticType.Long or SemanticType.Float or SemanticType.Double or SemanticType.Decimal)))
        {
            Report("SS3011", $"'{functionName}' expects {expectedArity} numeric argument(s).", syntax.Span);
            result = new BoundError(syntax.Span);
            return true;
        }
        var convertedMathArguments = arguments.Select(argument => argument).ToArray();
        // Classification checks give bool, GetExponent and ILogB give int, and everything else
        // gives double. The arguments keep their own types with no conversion.
        var resultTypeSymbol = operation is MathOperation.IsFinite or MathOperation.IsInfinity or MathOperation.IsNaN
            ? TypeSymbol.Bool
            : operation is MathOperation.GetExponent or MathOperation.ILogB ? TypeSymbol.Int : TypeSymbol.Double;
        result = new BoundMathCall(operation, convertedMathArguments, resultTypeSymbol, syntax.Span);
        return true;
    }

    /// <summary>
    /// Claims complex, real, imag, arg, conj and conjugate, whether called bare or through Math. It
    /// returns false for any other name; once a name is claimed it always returns true.
    /// expectedType only steers which complex width is chosen.
    /// </summary>
    private bool TryBindComplexCall(
        CallExpressionSyntax syntax,
        List<BoundExpression> arguments,
        TypeSymbol? expectedType,
        out BoundExpression result)
    {
        result = null!;
        string? functionName = syntax.Callee switch
        {
            NameExpressionSyntax { IdentifierToken.Text: { } name } => name,
            MemberAccessExpressionSyntax { Target: NameExpressionSyntax target, Name.Text: { } name } when NameEquals(target.IdentifierToken.Text, "Math") => name,
            _ => null
        };
        if (functionName is not ("complex" or "real" or "imag" or "arg" or "conj" or "conjugate"))
        {
            return false;
        }

        if (functionName == "complex")
        {
            // A wrong argument count reports and falls through to the shared return true at the
            // end of this branch.
            if (arguments.Count != 2)
            {
                Report("SS3072", "'complex' expects real and imaginary components.", syntax.Span);
                result = new BoundError(syntax.Span);
            }
            else if (arguments.All(argument => argument.Type == SemanticType.Quantity))
            {
                var real = arguments[0].ResolvedType;
                var imaginary = arguments[1].ResolvedType;
                // Both parts of a complex quantity must share dimension and quantity kind. Because
                // the kinds must match, checking the real part alone also rules out temperature
                // points in both.
                if (real.Dimension != imaginary.Dimension ||
                    real.QuantityKind != imaginary.QuantityKind ||
                    real.QuantityKind == QuantityKind.TemperaturePoint)
                {
                    Report("SS3072", "Complex quantity components require the same linear dimension and quantity kind; affine temperature points are not supported.", syntax.Span);
                    result = new BoundError(syntax.Span);
                    return true;
                }

                // Complex quantities default to complex double elements. Complex float is used
                // only when the target type is a quantity over complex float. The unit preferred
                // by the real part is kept.
                var componentFlavour = expectedType?.Kind == SemanticType.Quantity && expectedType.ElementType?.Kind == SemanticType.ComplexFloat
                    ? TypeSymbol.ComplexFloat
                    : TypeSymbol.ComplexDouble;
                var componentType = TypeSymbol.Quantity(real.Dimension, real.QuantityKind, real.PreferredUnit, componentFlavour);
                result = new BoundMathCall(MathOperation.ComplexConstruct, arguments, componentType, syntax.Span);
                return true;
            }
            else if (arguments.Any(argument => argument.Type == SemanticType.Quantity || !IsRealNumeric(argument.Type)))
            {
                Report("SS3072", "'complex' components must both be real numeric values or compatible quantities.", syntax.Span);
                result = new BoundError(syntax.Span);
            }
            else
            {
                // For example complex(1f, 2f) gives complex float, while complex(1, 2f) gives
                // complex double unless the target type asks for complex float. Both parts are
                // converted to the matching component type.
                var type = expectedType?.Kind == SemanticType.ComplexFloat || arguments.All(argument => argument.Type == SemanticType.Float)
                    ? TypeSymbol.ComplexFloat
                    : TypeSymbol.ComplexDouble;
                var component = type.Kind == SemanticType.ComplexFloat ? TypeSymbol.Float : TypeSymbol.Double;
                var converted = arguments.Select(argument => BindConversion(argument, component, argument.Span)).ToArray();
                result = new BoundMathCall(MathOperation.ComplexConstruct, converted, type, syntax.Span);
            }

            return true;
        }

        // The remaining functions take one argument, which must be complex or a quantity over a
        // complex element; a wrong count or a real value makes kind null.
        var kind = arguments.Count == 1 ? ComplexKind(arguments[0].ResolvedType) : null;
        if (kind is null)
        {
            Report("SS3072", $"'{functionName}' expects one complex scalar or complex quantity.", syntax.Span);
            result = new BoundError(syntax.Span);
            return true;
        }

        // Both conj and conjugate fall through to Conjugate.
        var operation = functionName switch
        {
            "real" => MathOperation.RealPart,
            "imag" => MathOperation.ImaginaryPart,
            "arg" => MathOperation.Argument,
            _ => MathOperation.Conjugate
        };
        var source = arguments[0].ResolvedType;
        var scalarType = kind == SemanticType.ComplexFloat ? TypeSymbol.Float : TypeSymbol.Double;
        // arg always gives a bare angle, even for a complex quantity. Conjugate keeps the source
        // type unchanged. real and imag keep the quantity's dimension, kind and unit, with a real
        // element of the matching width.
        var resultType = operation switch
        {
            MathOperation.Argument => scalarType,
            MathOperation.Conjugate => source,
            _ when source.Kind == SemanticType.Quantity => TypeSymbol.Quantity(source.Dimension, source.QuantityKind, source.PreferredUnit, scalarType),
            _ => scalarType
        };
        result = new BoundMathCall(operation, arguments, resultType, syntax.Span);
        return true;
    }

    /// <summary>
    /// Gives the complex width of a plain complex type, or of a quantity whose element is complex,
    /// and null for anything else. For example a quantity over complex float gives ComplexFloat.
    /// </summary>
    private static SemanticType? ComplexKind(TypeSymbol type)
        => type.Kind is SemanticType.ComplexFloat or SemanticType.ComplexDouble
            ? type.Kind
            : type.Kind == SemanticType.Quantity && type.ElementType?.Kind is SemanticType.ComplexFloat or SemanticType.ComplexDouble
                ? type.ElementType.Kind
                : null;

    private static bool IsRealNumeric(SemanticType type)
        => type is SemanticType.Int or SemanticType.Long or SemanticType.Float or SemanticType.Double or SemanticType.Decimal;

    /// <summary>
    /// The first argument must be written as a call and the second as a bare name; both are checked
    /// on the syntax before anything is bound.
    /// </summary>
    private BoundExpression BindJacobianCall(CallExpressionSyntax syntax)
    {
        if (syntax.Arguments.Count != 2 || syntax.Arguments[0] is not CallExpressionSyntax residualSyntax || syntax.Arguments[1] is not NameExpressionSyntax activeName)
        {
            Report("SS3033", "'jacobian' expects a function call and one active array variable, for example jacobian(residual(x), x).", syntax.Span);
            return new BoundError(syntax.Span);
        }
        // The residual is bound with no target type. A call that binds to a BoundError, for
        // example because of a wrong argument count, is not a BoundFunctionCall, so it is rejected
        // here.
        var residual = BindCall(residualSyntax, null) as BoundFunctionCall;
        if (residual is null || residual.Function.IsExternal || !residual.ResolvedType.Equals(TypeSymbol.ArrayOf(TypeSymbol.Double)))
        {
            Report("SS3033", "'jacobian' requires a non-external function returning double[].", residualSyntax.Span);
            return new BoundError(syntax.Span);
        }
        var active = -1;
        // Names are compared with NameEquals, so the match follows the same identifier comparison
        // as the rest of the binder. A second matching argument stops binding at once.
        for (var i = 0; i < residualSyntax.Arguments.Count; i++)
        {
            if (residualSyntax.Arguments[i] is NameExpressionSyntax argument && NameEquals(argument.IdentifierToken.Text, activeName.IdentifierToken.Text))
            {
                if (active >= 0) { Report("SS3033", "The active variable must occur exactly once in the differentiated call.", activeName.Span); return new BoundError(syntax.Span); }
                active = i;
            }
        }
        // The syntax index is reused on the bound arguments, which BindFunctionArguments keeps in
        // order. The bound argument at that index must be a variable of type double[], so a ref
        // argument or a conversion wrapper at that position fails.
        if (active < 0 || residual.Arguments[active] is not BoundVariable { } variable || !variable.ResolvedType.Equals(TypeSymbol.ArrayOf(TypeSymbol.Double)))
        {
            Report("SS3033", "The active variable must be a double[] argument of the differentiated call.", activeName.Span);
            return new BoundError(syntax.Span);
        }
        return new BoundJacobianCall(residual, active, syntax.Span);
    }

    private BoundExpression BindNonlinearSolveCall(CallExpressionSyntax syntax)
    {
        // The five positions are fixed: the residual call, the active name, the absolute
        // tolerance, the relative tolerance and the iteration limit. Only the first two are
        // checked on the syntax.
        if (syntax.Arguments.Count != 5 || syntax.Arguments[0] is not CallExpressionSyntax residualSyntax || syntax.Arguments[1] is not NameExpressionSyntax activeName)
        {
            Report("SS3034", "'solveNonlinear' expects a residual call, active double[] variable, absolute tolerance, relative tolerance, and iteration limit.", syntax.Span);
            return new BoundError(syntax.Span);
        }
        var residual = BindCall(residualSyntax, null) as BoundFunctionCall;
        if (residual is null || residual.Function.IsExternal || !residual.ResolvedType.Equals(TypeSymbol.ArrayOf(TypeSymbol.Double)))
        {
            Report("SS3034", "'solveNonlinear' requires a non-external function returning double[].", residualSyntax.Span);
            return new BoundError(syntax.Span);
        }
        var active = -1;
        // Records the index of the first argument whose name matches; a repeat after the first
        // match stores -2 instead.
        for (var i = 0; i < residualSyntax.Arguments.Count; i++)
        {
            if (residualSyntax.Arguments[i] is NameExpressionSyntax a && NameEquals(a.IdentifierToken.Text, activeName.IdentifierToken.Text))
                active = active < 0 ? i : -2;
        }
        if (active < 0 || residual.Arguments[active] is not BoundVariable { } variable || !variable.ResolvedType.Equals(TypeSymbol.ArrayOf(TypeSymbol.Double)))
        {
            Report("SS3034", "The active variable must occur exactly once as a double[] argument of the residual call.", activeName.Span);
            return new BoundError(syntax.Span);
        }

        // The tolerances and the limit are bound with no target type and then converted, so the
        // iteration limit becomes int even when written as a long or a double expression.
        var absoluteTolerance = BindConversion(BindExpression(syntax.Arguments[2], null), TypeSymbol.Double, syntax.Arguments[2].Span);
        var relativeTolerance = BindConversion(BindExpression(syntax.Arguments[3], null), TypeSymbol.Double, syntax.Arguments[3].Span);
        var maximumIterations = BindConversion(BindExpression(syntax.Arguments[4], null), TypeSymbol.Int, syntax.Arguments[4].Span);
        return new BoundNonlinearSolveCall(residual, active, absoluteTolerance, relativeTolerance, maximumIterations, syntax.Span);
    }

    /// <summary>
    /// Checks the arguments and converts them in place, so the caller's list is changed and reused
    /// as the call's argument list. Every argument position stays where it was.
    /// </summary>
    private BoundExpression BindFunctionArguments(FunctionSymbol function, List<BoundExpression> arguments, CallExpressionSyntax syntax)
    {
        if (arguments.Count != function.Parameters.Count)
        {
            Report("SS3018", $"Function '{function.Name}' expects {function.Parameters.Count} argument(s), but received {arguments.Count}.", syntax.Span);
            return new BoundError(syntax.Span);
        }

        // Type arguments build up from left to right. Each parameter is substituted using what has
        // been inferred so far, so an earlier argument can fix the type a later argument is
        // converted to.
        var typeArguments = new Dictionary<string, TypeSymbol>(options.IdentifierComparer);
        for (var i = 0; i < arguments.Count; i++)
        {
            InferTypeArguments(function.Parameters[i].ResolvedType, arguments[i].ResolvedType, typeArguments, arguments[i].Span);
            var parameterType = SubstituteType(function.Parameters[i].ResolvedType, typeArguments);
            var callMode = ParameterModeOf(syntax.ArgumentModes[i]);
            var parameterMode = function.Parameters[i].ParameterMode;
            // A mismatch of modes, such as passing by value to a ref parameter, is reported but
            // binding goes on. Mode problems never turn the call into a BoundError.
            if (!ParameterModesCompatible(parameterMode, callMode))
            {
                Report(
                    "SS3052",
                    $"Argument {i + 1} to '{function.Name}' must use '{ParameterModeText(parameterMode)}'.",
                    arguments[i].Span);
            }
            else if (parameterMode is ParameterMode.Ref or ParameterMode.Out)
            {
                // A ref or out argument must be a writable variable of exactly the parameter type
                // and gets no conversion. For example an int variable passed to a ref double
                // parameter is reported.
                if (arguments[i] is not BoundVariable variable || variable.Variable.IsReadOnly)
                {
                    Report(
                        "SS3052",
                        $"A '{ParameterModeText(parameterMode)}' argument must be a mutable variable.",
                        arguments[i].Span);
                }
                else if (!arguments[i].ResolvedType.Equals(parameterType))
                {
                    Report(
                        "SS3052",
                        $"A '{ParameterModeText(parameterMode)}' argument must exactly match parameter type {parameterType}.",
                        arguments[i].Span);
                }
            }
            else
            {
                // Value arguments are converted to the substituted parameter type and replace the
                // original entry in the list.
                arguments[i] = BindConversion(arguments[i], parameterType, arguments[i].Span);
            }
        }

        // A return type still marked Void is treated as not yet resolved, so the whole call binds
        // to a BoundError.
        if (function.ReturnType.Kind == SemanticType.Void)
        {
            Report("SS3018", $"Function '{function.Name}' does not yet have a resolved return type.", syntax.Callee.Span);
            return new BoundError(syntax.Span);
        }

        // Constraints are checked only after every argument has added its inferences. The return
        // type is then substituted using those same type arguments.
        ValidateGenericConstraints(function, typeArguments, syntax.Span);

        var returnType = SubstituteType(function.ReturnType, typeArguments);
        return new BoundFunctionCall(function, arguments.AsReadOnly(), syntax.Span, returnType);
    }
}
