/*
 * Declares a record pairing a feature name with a unit defaulting to "1".
 */
namespace SS.Compiler;
public sealed record FeatureSchema(string Name,string Unit="1");
