/*
 * Defines the serializable model document and builds it from a ScientificModel, checking that
 * every reference inside it resolves. The builder turns model values into variable contracts with
 * their domains attached, and turns relationships into equation contracts. The document
 * constructor then enforces the schema name and unique keys.
 */
using System.Text.Json.Serialization;

namespace SS.Compiler;

public sealed class ScientificDocument
{
    /// <summary>
    /// Runs for both deserialization and the builder, so a JSON document that breaks a rule fails
    /// to load instead of producing an invalid object.
    /// </summary>
    [JsonConstructor]
    public ScientificDocument(string schema, IReadOnlyList<ScientificVariableContract> variables,
        IReadOnlyList<ScientificEquationContract> equations, IReadOnlyList<ScientificConstraintContract> constraints)
    {
        if (schema != "ss-scientific-model-v1")
            throw new ArgumentException($"Unsupported scientific schema '{schema}'.", nameof(schema));
        ArgumentNullException.ThrowIfNull(variables);
        ArgumentNullException.ThrowIfNull(equations);
        ArgumentNullException.ThrowIfNull(constraints);
        // Names and ids are compared ordinally, so "T" and "t" count as different keys.
        if (variables.Select(item => item.Name).Distinct(StringComparer.Ordinal).Count() != variables.Count)
            throw new ArgumentException("Scientific variable names must be unique.", nameof(variables));
        if (equations.Select(item => item.Id).Distinct(StringComparer.Ordinal).Count() != equations.Count)
            throw new ArgumentException("Scientific equation ids must be unique.", nameof(equations));
        if (constraints.Select(item => item.Id).Distinct(StringComparer.Ordinal).Count() != constraints.Count)
            throw new ArgumentException("Scientific constraint ids must be unique.", nameof(constraints));
        // The lists are copied with ToArray, so later changes to the caller's lists do not reach
        // the document.
        Schema = schema; Variables = variables.ToArray(); Equations = equations.ToArray(); Constraints = constraints.ToArray();
    }

    public string Schema { get; }
    public IReadOnlyList<ScientificVariableContract> Variables { get; }
    public IReadOnlyList<ScientificEquationContract> Equations { get; }
    public IReadOnlyList<ScientificConstraintContract> Constraints { get; }
}

public sealed class ScientificDocumentBuilder
{
    public ScientificDocument Build(ScientificModel model, IReadOnlyList<ScientificDomainContract>? domains = null,
        IReadOnlyList<ScientificConstraintContract>? constraints = null)
    {
        ArgumentNullException.ThrowIfNull(model);
        // ToDictionary throws if two domains name the same variable, so each variable can have at
        // most one domain.
        var domainByVariable = (domains ?? Array.Empty<ScientificDomainContract>()).ToDictionary(item => item.Variable, StringComparer.Ordinal);
        var variables = model.Values.Select(value => new ScientificVariableContract(value.Name, value.Role,
            value.Type.ToString(), value.Precision, value.Shape, value.Type.PreferredUnit?.Symbol,
            domainByVariable.GetValueOrDefault(value.Name))).ToArray();
        // Each equation uses the relationship name as both its id and its relationship, so
        // equation ids are unique only if relationship names are.
        var equations = model.Relationships.Select(relationship => new ScientificEquationContract(
            relationship.Name, relationship.Name, relationship.Status, relationship.Reason)).ToArray();
        var usedConstraints = (constraints ?? Array.Empty<ScientificConstraintContract>()).ToArray();
        var relationships = model.Relationships.Select(item => item.Name).ToHashSet(StringComparer.Ordinal);
        if (usedConstraints.Any(item => !relationships.Contains(item.Relationship)))
            throw new ArgumentException("Every constraint must reference a model relationship.", nameof(constraints));
        // Domains are matched to variables before this check runs, so a domain that names no
        // variable would otherwise be silently dropped. The check rejects it instead.
        if (domainByVariable.Keys.Any(name => model.Values.All(item => !string.Equals(item.Name, name, StringComparison.Ordinal))))
            throw new ArgumentException("Every domain must reference a model variable.", nameof(domains));
        return new ScientificDocument(model.Schema, variables, equations, usedConstraints);
    }
}
