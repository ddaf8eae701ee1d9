/*
 * Collects runs of triple-slash lines from the source and pairs each run with the first parsed
 * declaration that starts at or after the run's end. A run is kept only when nothing but
 * whitespace and at most one line break separates it from that declaration. Each kept block is
 * parsed as XML under a wrapper element, its includes are replaced through the caller's resolver,
 * and its param and typeparam names are checked against the declaration. The block is then stored
 * as serialized XML plus Markdown. After all blocks are handled, duplicate IDs are reported and
 * every entry is joined into one doc/members document. Problems become diagnostics and never stop
 * the run; a malformed block is skipped.
 */
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Linq;
using System.Xml.XPath;

namespace SS.Compiler;

public static partial class DocumentationCommentProcessor
{
    /// <summary>
    /// The includeResolver maps an include's file attribute to XML text; when it is null, every
    /// include fails with SS2012.
    /// </summary>
    public static DocumentationCommentResult Process(string source, Func<string, string>? includeResolver = null)
    {
        ArgumentNullException.ThrowIfNull(source);
        // Sorting by start offset lets the FirstOrDefault below find the nearest declaration that
        // follows a block.
        var declarations = Declarations(new Parser(new Lexer(source).Lex()).Parse().Root).OrderBy(item => item.Span.Start.Offset).ToList();
        var entries = new List<DocumentationCommentEntry>();
        var diagnostics = new List<Diagnostic>();
        foreach (var block in Blocks(source))
        {
            // A block after the last declaration gets null here and is dropped without a
            // diagnostic.
            var declaration = declarations.FirstOrDefault(item => item.Span.Start.Offset >= block.EndOffset);
            // Example: block, one blank line, declaration gives "\n\n" between them, two line
            // breaks, so the comment is ignored silently.
            if (declaration is null || !IsImmediatelyAssociated(source, block.EndOffset, declaration.Span.Start.Offset)) continue;
            XElement root;
            // The wrapper element allows several top-level elements and bare text; preserved
            // whitespace keeps the stored XML's spacing.
            try { root = XElement.Parse($"<documentation>{block.Content}</documentation>", LoadOptions.PreserveWhitespace); }
            catch (XmlException exception) { diagnostics.Add(new Diagnostic("SS2010", DiagnosticSeverity.Error, $"Malformed documentation XML: {exception.Message}", block.Span)); continue; }
            // Includes are expanded before validation, so param elements brought in by an include
            // are checked too.
            ExpandIncludes(root, includeResolver, block.Span, diagnostics);
            ValidateNames(root, "param", declaration.Parameters, declaration.Name, block.Span, diagnostics);
            ValidateNames(root, "typeparam", declaration.TypeParameters, declaration.Name, block.Span, diagnostics);
            // Only the children are serialized, without the wrapper, and they are wrapped again
            // for parsing when the members document is built.
            var sanitized = string.Concat(root.Nodes().Select(node => node.ToString(SaveOptions.DisableFormatting)));
            entries.Add(new(declaration.Id, declaration.Name, declaration.Kind, declaration.Span, sanitized, Markdown(root)));
        }
        var ids = new HashSet<string>();
        // ids.Add succeeds for the first entry with a given ID, so each later duplicate is
        // reported at its own declaration span; every entry still stays in the output.
        foreach (var entry in entries.Where(entry => !ids.Add(entry.Id))) diagnostics.Add(new Diagnostic("SS2013", DiagnosticSeverity.Error, $"Documentation ID '{entry.Id}' is not unique.", entry.DeclarationSpan));
        var members = new XElement("members", entries.Select(entry => new XElement("member", new XAttribute("name", entry.Id), XElement.Parse($"<documentation>{entry.Xml}</documentation>", LoadOptions.PreserveWhitespace).Nodes())));
        var xml = new XDocument(new XElement("doc", members)).ToString(SaveOptions.DisableFormatting);
        return new(entries.AsReadOnly(), diagnostics.AsReadOnly(), xml);
    }

    private static IEnumerable<DocumentationDeclaration> Declarations(CompilationUnitSyntax root)
    {
        if (root.ModuleDeclaration is { } module)
        {
            yield return new($"N:{module.Name.Text}", module.Name.Text, "Module", module.Span, Array.Empty<string>(), Array.Empty<string>());
        }

        foreach (var statement in root.Statements)
        {
            switch (statement)
            {
                case FunctionDeclarationSyntax function:
                    yield return Function(function.Identifier.Text, function, function.Span);
                    break;
                case TypeDeclarationSyntax type:
                    yield return new($"T:{type.Name.Text}", type.Name.Text, "Type", type.Span, Array.Empty<string>(), type.TypeParameters.Select(item => item.Name.Text).ToArray());
                    foreach (var field in type.Fields) yield return new($"F:{type.Name.Text}.{field.Name.Text}", field.Name.Text, "Field", field.Span, Array.Empty<string>(), Array.Empty<string>());
                    foreach (var property in type.Properties) yield return new($"P:{type.Name.Text}.{property.Name.Text}", property.Name.Text, "Property", property.Span, Array.Empty<string>(), Array.Empty<string>());
                    foreach (var method in type.Methods)
                    {
                        var function = method.Function;
                        // The function's first parameter is left out of both the ID and the valid
                        // param names, so a <param> naming it raises SS2011.
                        IReadOnlyList<ParameterSyntax> parameters = function.Parameters.Count == 0
                            ? Array.Empty<ParameterSyntax>()
                            : function.Parameters.Skip(1).ToArray();
                        var sourceTypes = string.Join(",", parameters.Select(parameter => TypeName(parameter.Type)));
                        // Example: SourceName m on type T with remaining parameters of types int
                        // and string gives M:T.m(int,string).
                        yield return new($"M:{type.Name.Text}.{method.SourceName.Text}({sourceTypes})", method.SourceName.Text, "Method", method.Span, parameters.Select(item => item.Identifier.Text).ToArray(), function.TypeParameters.Select(item => item.Name.Text).ToArray());
                    }
                    break;
                case VariableDeclarationSyntax variable:
                    // A variable is listed only when its span begins at its identifier token or it
                    // carries an export keyword.
                    if (variable.Span.Start.Offset == variable.Identifier.Span.Start.Offset || variable.ExportKeyword is not null)
                        yield return new($"V:{variable.Identifier.Text}", variable.Identifier.Text, "Variable", variable.Span, Array.Empty<string>(), Array.Empty<string>());
                    break;
            }
        }
    }

    private static DocumentationDeclaration Function(string name, FunctionDeclarationSyntax function, SourceSpan span)
    {
        // Example: function f taking int and List<int> gives F:f(int,List<int>).
        var parameters = string.Join(",", function.Parameters.Select(parameter => TypeName(parameter.Type)));
        return new($"F:{name}({parameters})", name, "Function", span, function.Parameters.Select(item => item.Identifier.Text).ToArray(), function.TypeParameters.Select(item => item.Name.Text).ToArray());
    }

    /// <summary>
    /// Example: name Map, arguments int and string, array rank 1, nullable gives
    /// "Map&lt;int,string&gt;[]?".
    /// </summary>
    private static string TypeName(TypeSyntax type) =>
        type.NameToken.Text
        + (type.TypeArguments.Count == 0 ? "" : $"<{string.Join(",", type.TypeArguments.Select(TypeName))}>")
        + string.Concat(Enumerable.Repeat("[]", type.ArrayRank))
        + (type.IsNullable ? "?" : "");

    private sealed record DocumentationDeclaration(string Id, string Name, string Kind, SourceSpan Span, IReadOnlyList<string> Parameters, IReadOnlyList<string> TypeParameters);
    /// <summary>
    /// Content joins the lines' captured text with '\n'; EndOffset is just past the last line's
    /// text, before its line break.
    /// </summary>
    private sealed record DocumentationBlock(string Content, int EndOffset, SourceSpan Span);

    private static IEnumerable<DocumentationBlock> Blocks(string source)
    {
        var matches = DocumentationLine().Matches(source);
        for (var index = 0; index < matches.Count;)
        {
            var first = matches[index];
            var last = first;
            var content = new System.Text.StringBuilder(first.Groups[1].Value);
            // Consecutive lines join only when whitespace with at most one line break lies between
            // them, so a blank line ends the block.
            while (++index < matches.Count && OnlyOneLineBreak(source, last.Index + last.Length, matches[index].Index))
            {
                last = matches[index];
                content.Append('\n').Append(last.Groups[1].Value);
            }
            // The span starts at the first match, including any indentation before the slashes.
            var start = Position(source, first.Index);
            var endOffset = last.Index + last.Length;
            yield return new(content.ToString(), endOffset, new(start, Position(source, endOffset)));
        }
    }

    private static bool OnlyOneLineBreak(string source, int start, int end)
    {
        var between = source[start..end];
        return between.Count(character => character == '\n') <= 1 && between.All(char.IsWhiteSpace);
    }

    private static bool IsImmediatelyAssociated(string source, int end, int declarationStart)
    {
        // This guard stops the range below from throwing when the declaration starts before the
        // block ends.
        if (declarationStart < end) return false;
        var between = source[end..declarationStart];
        return between.All(char.IsWhiteSpace) && between.Count(character => character == '\n') <= 1;
    }

    private static void ValidateNames(XElement root, string elementName, IReadOnlyCollection<string> validNames, string declarationName, SourceSpan span, List<Diagnostic> diagnostics)
    {
        // Descendants checks matching elements at any depth. A missing name attribute is reported
        // with an empty name, and repeated valid names are not reported.
        foreach (var element in root.Descendants(elementName))
        {
            var name = (string?)element.Attribute("name");
            if (name is not null && validNames.Contains(name, StringComparer.Ordinal)) continue;
            diagnostics.Add(new("SS2011", DiagnosticSeverity.Error, $"Documentation <{elementName}> name '{name ?? string.Empty}' does not match a parameter on '{declarationName}'.", span));
        }
    }

    private static void ExpandIncludes(XElement root, Func<string, string>? resolver, SourceSpan span, List<Diagnostic> diagnostics)
    {
        // The snapshot is needed because ReplaceWith and Remove change the tree during the loop;
        // includes inside included content are not expanded.
        foreach (var element in root.Descendants("include").ToArray())
        {
            var file = (string?)element.Attribute("file");
            var path = (string?)element.Attribute("path");
            // A missing file attribute, a null resolver or a null result leaves resolved null,
            // which leads to the throw below.
            var resolved = file is null ? null : resolver?.Invoke(file);
            try
            {
                // The path is evaluated as XPath against the resolved document, and only the first
                // matching element is used.
                var included = resolved is null || path is null ? null : XDocument.Parse(resolved).XPathSelectElement(path);
                if (included is null) throw new InvalidOperationException("The include file or path did not resolve.");
                // Constructing a new XElement from the match copies it into the documentation
                // tree.
                element.ReplaceWith(new XElement(included));
            }
            catch (Exception exception) when (exception is XmlException or InvalidOperationException or XPathException)
            {
                diagnostics.Add(new("SS2012", DiagnosticSeverity.Error, $"Documentation include could not be resolved: {exception.Message}", span));
                // The failed include element is removed so it does not appear in the stored XML.
                element.Remove();
            }
        }
    }

    private static string Markdown(XElement root)
    {
        var sections = new List<string>();
        void Add(string name, string? heading)
        {
            // Only the first direct child with this name is used, and its text loses all markup.
            var element = root.Element(name); if (element is null) return;
            var text = Normalize(element.Value); sections.Add(heading is null ? text : $"**{heading}:** {text}");
        }
        // Sections always follow this fixed order, whatever order the source XML uses.
        Add("summary", null); Add("remarks", "Remarks"); Add("returns", "Returns"); Add("value", "Value"); Add("example", "Example");
        foreach (var item in root.Elements("param")) sections.Add($"**Parameter `{(string?)item.Attribute("name")}`:** {Normalize(item.Value)}");
        foreach (var item in root.Elements("typeparam")) sections.Add($"**Type parameter `{(string?)item.Attribute("name")}`:** {Normalize(item.Value)}");
        foreach (var item in root.Elements("exception")) sections.Add($"**Throws `{(string?)item.Attribute("cref")}`:** {Normalize(item.Value)}");
        foreach (var item in root.Elements("permission")) sections.Add($"**Requires `{(string?)item.Attribute("cref")}`:** {Normalize(item.Value)}");
        // Only an empty summary can produce an empty section, because every other section has a
        // heading.
        return string.Join("\n\n", sections.Where(section => section.Length > 0));
    }
    /// <summary>
    /// Splitting on null separators splits on any whitespace, so runs of spaces and line breaks
    /// collapse to single spaces.
    /// </summary>
    private static string Normalize(string text) => string.Join(" ", text.Split((char[]?)null, StringSplitOptions.RemoveEmptyEntries));
    /// <summary>
    /// Line and column are 1-based, and each UTF-16 character, including '\r', advances the column;
    /// every call rescans the source from its start.
    /// </summary>
    private static SourcePosition Position(string source, int offset) { var line = 1; var column = 1; for (var index = 0; index < offset; index++) if (source[index] == '\n') { line++; column = 1; } else column++; return new(offset, line, column); }
    /// <summary>
    /// Matches a line that starts with optional spaces or tabs and then ///. One following space is
    /// dropped, and the lazy capture stops before an optional trailing '\r'.
    /// </summary>
    [GeneratedRegex(@"(?m)^[ \t]*///[ ]?(.*?)(?:\r)?$")] private static partial Regex DocumentationLine();
}
