/*
 * Links one requirement to its implementation, test, evidence and support status.
 */
namespace SS.Compiler;

public sealed record ScientificTraceability(
    string Requirement,
    string Implementation,
    string Test,
    string Evidence,
    ScientificSupportStatus Status
);
