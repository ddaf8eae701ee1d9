/*
 * Plain record of a library parameter's name, type text and description.
 */
namespace SS.Compiler;

public sealed record StandardParameter(string Name, string Type, string Description);
