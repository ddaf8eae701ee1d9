/*
 * Enumerations shared by the scientific model and result contracts. Their member names travel as
 * text in the contract JSON and in the sealed release payload, so a member keeps its name once
 * written.
 */
namespace SS.Compiler;

/// <summary>Floating-point format of a value; NotApplicable for values that are not floating point.</summary>
public enum ScientificPrecision
{
    NotApplicable,
    Binary32,
    Binary64,
}

/// <summary>Outcome states a result reports; Converged and Nonconverged exclude each other.</summary>
public enum ScientificResultState
{
    Converged,
    Nonconverged,
}

/// <summary>Relationship a constraint contract asserts within its tolerance.</summary>
public enum ScientificConstraintKind
{
    Equality,
    Inequality,
    Bound,
}

/// <summary>Support status of one traced requirement in the release evidence.</summary>
public enum ScientificSupportStatus
{
    Supported,
    Partial,
    Unsupported,
    ExternalGap,
}
