/*
 * Turns a finished lexical result into a compilation-unit tree in one recursive-descent pass over
 * a token list. Every parse method moves one shared cursor, which is position plus an optional
 * pending split '>', through Peek, NextToken and MatchToken. Parse reads the module and import
 * directives, then ParseStatementList sends each statement through ParseStatement down to the
 * expression parsers. Newlines separate statements unless groupingDepth shows the cursor is inside
 * an expression delimiter. Mismatches never throw: they yield zero-width missing tokens plus
 * diagnostics. Class and extension methods, properties and indexers become module-level functions
 * with an explicit receiver parameter.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace SS.Compiler;

/// <summary>
/// Parsing consumes only the immutable lexical product. It commits the parts
/// of the grammar that are semantically settled: file directives, source-level
/// variable declarations, pattern-matching switch expressions, blocks, and the
/// control-flow constructs that own syntactic scopes. Other constructs are
/// recognized and rejected with a source-spanned diagnostic until the next
/// semantic pass exists; the only value later phases may use is the recovered
/// tree, never this phase's mutable cursor.
/// </summary>
public sealed partial class Parser
{
    /// <summary>
    /// Kept so Parse can merge the lexer's diagnostics with this parser's own; tokens are read
    /// through the separate list below.
    /// </summary>
    private readonly LexResult lexicalResult;
    private readonly IReadOnlyList<SyntaxToken> tokens;
    /// <summary>
    /// Holds only diagnostics raised by this parser; Parse combines them with the lexical ones and
    /// sorts the result by start offset.
    /// </summary>
    private readonly List<Diagnostic> diagnostics = [];
    /// <summary>
    /// Names that follow class, struct, record, interface or enum anywhere in the stream. They are
    /// collected in the constructor before parsing, so a cast to a type declared later in the file
    /// is still recognized. Comparison is ordinal, so case matters.
    /// </summary>
    private readonly HashSet<string> declaredTypeNames = new(StringComparer.Ordinal);
    /// <summary>
    /// Index of the next unread token; it never moves past the final token, so reads at the end
    /// keep returning that token.
    /// </summary>
    private int position;
    /// <summary>
    /// Second half of a '&gt;&gt;' or '&gt;&gt;&gt;' token split by MatchTypeArgumentClose. While
    /// set it is the current token and sits in front of position, which already points past the
    /// combined token.
    /// </summary>
    private SyntaxToken? splitGreater;
    /// <summary>
    /// Count of open expression delimiters the cursor is inside: parentheses, brackets,
    /// switch-expression and anonymous-object braces, and the for-loop header. While it is above
    /// zero, newlines are not statement separators and the expression parsers skip them.
    /// </summary>
    private int groupingDepth;
    /// <summary>
    /// Above zero while a query expression is parsed, so number-unit parsing does not take the
    /// clause words where, select, into and the rest as unit names.
    /// </summary>
    private int queryDepth;
    /// <summary>
    /// Parse mutates the cursor and the diagnostics list, so a second run would start at the end of
    /// the stream; this flag turns that into an exception.
    /// </summary>
    private bool hasParsed;

    /// <summary>
    /// Takes the token list as produced and pre-scans it for user type names. For 'class Money' the
    /// keyword-identifier pair adds Money, whether it comes before or after its uses. The loop
    /// stops one token short of the end because each check reads the token after the keyword.
    /// </summary>
    public Parser(LexResult lexicalResult)
    {
        this.lexicalResult = lexicalResult ?? throw new ArgumentNullException(nameof(lexicalResult));
        tokens = lexicalResult.Tokens;

        for (var index = 0; index + 1 < tokens.Count; index++)
            if (IsUserTypeKeyword(tokens[index].Kind) && tokens[index + 1].Kind == TokenKind.Identifier)
                declaredTypeNames.Add(tokens[index + 1].Text);
    }

    /// <summary>
    /// Runs the whole pass: leading separators, an optional module directive, any number of
    /// imports, then statements up to EndOfFile. Directives are recognized only at the top, so an
    /// import after the first statement is parsed as an ordinary statement. Returns the root plus
    /// every diagnostic from both phases, ordered by start offset.
    /// </summary>
    public ParseResult Parse()
    {
        if (hasParsed)
            throw new InvalidOperationException("A parser instance can parse its token stream only once.");

        hasParsed = true;
        // Blank lines and semicolons before the module directive are allowed.
        SkipStatementSeparators();

        ModuleDeclarationSyntax? moduleDeclaration = null;
        // At most one module directive is read. When the name is absent, the node is still built,
        // holding a missing name token.
        if (Current.Kind == TokenKind.ModuleKeyword)
        {
            var keyword = NextToken();
            var name = MatchToken(TokenKind.Identifier, "SS2002", "Expected a module name after 'module'.");
            moduleDeclaration = new ModuleDeclarationSyntax(keyword, name);
            RequireDirectiveSeparator();
        }

        var imports = new List<ImportDirectiveSyntax>();
        // Each import is 'import Name' or 'import Name as Alias' and must end its line or be
        // followed by a semicolon.
        while (Current.Kind == TokenKind.ImportKeyword)
        {
            var keyword = NextToken();
            var moduleName = MatchToken(
                TokenKind.Identifier,
                "SS2002",
                "Expected a module name after 'import'.");
            SyntaxToken? alias = null;
            SyntaxToken? aliasName = null;
            if (Current.Kind == TokenKind.AsKeyword)
            {
                alias = NextToken();
                aliasName = MatchToken(
                    TokenKind.Identifier,
                    "SS2002",
                    "Expected an alias name after 'as'.");
            }

            imports.Add(new ImportDirectiveSyntax(keyword, moduleName, alias, aliasName));
            RequireDirectiveSeparator();
        }

        var statements = ParseStatementList(TokenKind.EndOfFile);
        // ParseStatementList returns only when the current token is EndOfFile, so this captures
        // that token for the root.
        var endOfFile = MatchToken(TokenKind.EndOfFile, "SS2006", "Expected the end of the source file.");
        var root = new CompilationUnitSyntax(moduleDeclaration, imports.AsReadOnly(), statements, endOfFile);

        // LINQ OrderBy is stable, so diagnostics at the same offset keep lexer-first, then report
        // order.
        var diagnosticCollection = lexicalResult.Diagnostics
            .Concat(diagnostics)
            .OrderBy(diagnostic => diagnostic.Span.Start.Offset)
            .ToList()
            .AsReadOnly();
        return new ParseResult(root, diagnosticCollection);
    }

    /// <summary>
    /// Current token, with a pending split '&gt;' taking precedence over the token at position.
    /// </summary>
    private SyntaxToken Current => Peek(0);

    /// <summary>
    /// After a module or import directive the line must end with a newline, a semicolon or end of
    /// file. Anything else is reported but not consumed. The skip that follows removes only
    /// separators, so the stray tokens become the start of the next directive or statement.
    /// </summary>
    private void RequireDirectiveSeparator()
    {
        switch (Current.Kind)
        {
            case TokenKind.NewLine:
            case TokenKind.Semicolon:
            case TokenKind.EndOfFile:
                break;
            default:
                Report(
                    "SS2005",
                    "Expected a newline or semicolon after the file directive.",
                    Current.Span);
                break;
        }

        SkipStatementSeparators();
    }

    /// <summary>
    /// Looks ahead without consuming. With a split token pending, distance 0 is that token and
    /// distance n maps to tokens[position + n - 1]. Indices past the end clamp to the final token,
    /// so lookahead loops see that token repeated instead of failing on the index.
    /// </summary>
    private SyntaxToken Peek(int distance)
    {
        if (splitGreater is not null)
        {
            if (distance == 0)
                return splitGreater;

            distance--;
        }

        var index = Math.Min(position + distance, tokens.Count - 1);
        return tokens[index];
    }

    /// <summary>
    /// Consumes and returns the current token. Consuming a pending split token only clears it,
    /// since position already passed the combined token. At the final token position stays put, so
    /// that token can be consumed any number of times.
    /// </summary>
    private SyntaxToken NextToken()
    {
        var current = Current;
        if (splitGreater is not null)
        {
            splitGreater = null;
            return current;
        }
        if (position < tokens.Count - 1)
            position++;

        return current;
    }

    /// <summary>
    /// Parses statements until terminator, which is '}' for blocks and EndOfFile for the file,
    /// without consuming it. Statements must be separated by a newline or semicolon unless the
    /// previous statement ends in a body. A missing separator is reported and the rest of that line
    /// is discarded.
    /// </summary>
    private IReadOnlyList<StatementSyntax> ParseStatementList(TokenKind terminator)
    {
        var statements = new List<StatementSyntax>();
        SkipStatementSeparators();

        while (Current.Kind != terminator && Current.Kind is not TokenKind.EndOfFile)
        {
            // Records the cursor so a statement parser that consumed nothing can be detected
            // below.
            var startPosition = position;
            var statement = ParseStatement();
            statements.Add(statement);

            // Separators after a statement are consumed as a run, so blank lines and ';;' are
            // harmless.
            if (Current.Kind is TokenKind.NewLine or TokenKind.Semicolon)
            {
                SkipStatementSeparators();
                continue;
            }

            if (Current.Kind != terminator && Current.Kind is not TokenKind.EndOfFile)
            {
                // 'if x { } y = 1' on one line is accepted because the if ends in a block. 'a = 1
                // b = 2' is reported, and 'b = 2' is discarded up to the next separator.
                if (!CanOmitSeparatorAfter(statement))
                {
                    Report("SS2005", "Expected a newline or semicolon between statements.", Current.Span);
                    SynchronizeStatement(terminator);
                    SkipStatementSeparators();
                }
            }

            // Guards against an endless loop: if ParseStatement returned without moving the
            // cursor, one token is discarded.
            if (position == startPosition)
                NextToken();
        }

        return statements.AsReadOnly();
    }

    /// <summary>
    /// Statements that end in a brace-delimited body or a declaration body may be followed on the
    /// same line by another statement.
    /// </summary>
    private static bool CanOmitSeparatorAfter(StatementSyntax statement)
    {
        return statement is BlockStatementSyntax
            or FunctionDeclarationSyntax
            or ExtensionDeclarationSyntax
            or TypeDeclarationSyntax
            or IfStatementSyntax or WhileStatementSyntax
            or ForStatementSyntax or CStyleForStatementSyntax
            or SwitchStatementSyntax or TryStatementSyntax
            or ResourceScopeStatementSyntax or GpuStatementSyntax;
    }

    /// <summary>
    /// Chooses the statement form from the current token and short lookahead. The order of tests
    /// matters because several forms share a first token: 'unit m = ...' is always a unit
    /// declaration, and 'int f(' is a type-first function before 'int x =' is tried as a variable.
    /// Anything unmatched is parsed as an expression, which becomes an assignment statement when an
    /// assignment operator follows.
    /// </summary>
    private StatementSyntax ParseStatement()
    {
        // 'unit Name =' is claimed here before the type-keyword declaration path can read it as a
        // variable of type unit.
        if (Current.Kind == TokenKind.UnitKeyword &&
            Peek(1).Kind == TokenKind.Identifier &&
            Peek(2).Kind == TokenKind.Equals)
        {
            return ParseUnitDeclaration();
        }
        if (Current.Kind == TokenKind.OpenBrace)
            return ParseBlockStatement();
        // test is a contextual identifier: only test followed by '{' starts a test block, and the
        // word itself is dropped, leaving just the block in the tree.
        if (Current.Kind == TokenKind.Identifier &&
            Current.Text == "test" &&
            Peek(1).Kind == TokenKind.OpenBrace)
        {
            NextToken();
            return ParseRequiredBlock("test contract");
        }
        if (Current.Kind == TokenKind.FunctionKeyword)
            return ParseFunctionDeclaration(exportKeyword: null, externKeyword: null);

        // 'extension function f(...)' is a single extension function. A bare extension not
        // followed by function starts an extension block with a receiver.
        if (Current.Kind == TokenKind.Identifier &&
            Current.Text == "extension" &&
            Peek(1).Kind == TokenKind.FunctionKeyword)
        {
            var extensionKeyword = NextToken();
            return ParseFunctionDeclaration(null, null, null, extensionKeyword);
        }
        if (Current.Kind == TokenKind.Identifier && Current.Text == "extension")
            return ParseExtensionDeclaration();

        // async may precede function or a type-first declaration such as 'Task run()'. The keyword
        // is consumed first, so the error node for a stray async holds only that keyword.
        if (Current.Kind == TokenKind.AsyncKeyword)
        {
            var asyncKeyword = NextToken();
            if (Current.Kind == TokenKind.FunctionKeyword)
                return ParseFunctionDeclaration(null, null, asyncKeyword);
            if (IsTypeFirstFunctionDeclaration())
                return ParseTypeFirstFunctionDeclaration(asyncKeyword);

            Report("SS2006", "'async' must precede a function or method declaration.", asyncKeyword.Span);
            return new ExpressionStatementSyntax(new ErrorExpressionSyntax(asyncKeyword));
        }
        // Tested before the explicit-declaration check because both start with a type; only the
        // '(' after the name tells 'int f(...)' from 'int x = ...'.
        if (IsTypeFirstFunctionDeclaration())
            return ParseTypeFirstFunctionDeclaration();
        if (Current.Kind == TokenKind.ConstructorKeyword)
            return ParseConstructorDeclaration();
        // using takes a full variable declaration, initializer required, followed by the block the
        // resource is scoped to.
        if (Current.Kind == TokenKind.UsingKeyword)
        {
            var usingKeyword = NextToken();
            var declaration = ParseVariableDeclaration(null);
            return new ResourceScopeStatementSyntax(usingKeyword, declaration, ParseRequiredBlock("using resource scope"));
        }

        if (Current.Kind == TokenKind.TryKeyword)
            return ParseTryStatement();
        if (Current.Kind is TokenKind.ParallelKeyword or TokenKind.GpuKeyword or TokenKind.AccelerateKeyword)
            return ParseGpuStatement();
        // A bare throw, where the next token is a separator, '}' or end of file, has no operands.
        // Otherwise the form is 'throw code, message', and the message may start on the following
        // line after the comma.
        if (Current.Kind == TokenKind.ThrowKeyword)
        {
            var keyword = NextToken();
            if (Current.Kind is TokenKind.EndOfFile or TokenKind.NewLine or TokenKind.CloseBrace or TokenKind.Semicolon)
                return new ThrowStatementSyntax(keyword, null, null, null);

            var code = ParseExpression();
            var comma = MatchToken(TokenKind.Comma, "SS2003", "Expected ',' between the thrown error code and message.");
            SkipContinuationNewLines();
            var message = ParseExpression();
            return new ThrowStatementSyntax(keyword, code, comma, message);
        }

        if (IsUserTypeKeyword(Current.Kind))
            return ParseTypeDeclaration();
        // Modifiers such as public, partial or sealed are accepted at statement level only in
        // front of a user type; member modifiers are read inside type bodies.
        if (IsTypeDeclarationModifier(Current.Kind))
        {
            var declarationModifiers = ParseDeclarationModifiers();
            if (IsUserTypeKeyword(Current.Kind))
                return ParseTypeDeclaration(modifiers: declarationModifiers);

            Report(
                "SS2006",
                "Type modifiers must precede a class, struct, record, interface, or enum declaration.",
                declarationModifiers[0].Span);
            return new ExpressionStatementSyntax(new ErrorExpressionSyntax(declarationModifiers[0]));
        }
        // extern is valid only directly before function; the native library string is read later
        // in ParseFunctionDeclarationRest.
        if (Current.Kind == TokenKind.ExternKeyword)
        {
            var externKeyword = NextToken();
            if (Current.Kind != TokenKind.FunctionKeyword)
            {
                Report("SS2006", "'extern' must precede a function declaration.", externKeyword.Span);
                return new ExpressionStatementSyntax(new ErrorExpressionSyntax(externKeyword));
            }

            return ParseFunctionDeclaration(null, externKeyword);
        }
        // export may precede extension functions, extension blocks, functions, 'async function',
        // user types and variable declarations. Each form receives the export token so it is
        // stored on the node.
        if (Current.Kind == TokenKind.ExportKeyword)
        {
            var exportKeyword = NextToken();
            if (Current.Kind == TokenKind.Identifier &&
                Current.Text == "extension" &&
                Peek(1).Kind == TokenKind.FunctionKeyword)
            {
                var extensionKeyword = NextToken();
                return ParseFunctionDeclaration(exportKeyword, null, null, extensionKeyword);
            }
            if (Current.Kind == TokenKind.Identifier && Current.Text == "extension")
                return ParseExtensionDeclaration(exportKeyword);
            if (Current.Kind == TokenKind.FunctionKeyword)
                return ParseFunctionDeclaration(exportKeyword, null);
            if (Current.Kind == TokenKind.AsyncKeyword)
            {
                var asyncKeyword = NextToken();
                if (Current.Kind == TokenKind.FunctionKeyword)
                    return ParseFunctionDeclaration(exportKeyword, null, asyncKeyword);

                Report("SS2006", "'export async' must precede a function declaration.", asyncKeyword.Span);
                return new ExpressionStatementSyntax(new ErrorExpressionSyntax(asyncKeyword));
            }
            if (IsUserTypeKeyword(Current.Kind))
                return ParseTypeDeclaration(exportKeyword);
            if (Current.Kind is TokenKind.LetKeyword or TokenKind.VarKeyword or TokenKind.ConstKeyword or TokenKind.StaticKeyword ||
                IsExplicitDeclarationStart())
            {
                return ParseVariableDeclaration(exportKeyword);
            }

            Report(
                "SS2006",
                "'export' must precede a function, type, or variable declaration.",
                exportKeyword.Span);
            return new ExpressionStatementSyntax(new ErrorExpressionSyntax(exportKeyword));
        }
        if (Current.Kind == TokenKind.IfKeyword)
            return ParseIfStatement();
        if (Current.Kind == TokenKind.WhileKeyword)
            return ParseWhileStatement();
        if (Current.Kind == TokenKind.ForKeyword)
            return ParseForStatement();
        if (Current.Kind == TokenKind.SwitchKeyword)
            return ParseSwitchStatement();
        if (Current.Kind is TokenKind.BreakKeyword or TokenKind.ContinueKeyword)
            return new LoopControlStatementSyntax(NextToken());
        if (Current.Kind == TokenKind.ReturnKeyword)
            return ParseReturnStatement();

        // 'ref Type name' or 'ref readonly Type name' starts a reference declaration; the type
        // test looks past readonly when it is present.
        if (Current.Kind == TokenKind.RefKeyword &&
            IsTypeToken(Peek(Peek(1).Kind == TokenKind.ReadOnlyKeyword ? 2 : 1).Kind))
        {
            return ParseReferenceVariableDeclaration();
        }

        // let, var, const, static, a built-in type keyword, or an identifier type followed by a
        // name begin a declaration. 'let (' or 'var (' instead begins a tuple destructuring.
        if (Current.Kind is TokenKind.LetKeyword or TokenKind.VarKeyword or TokenKind.ConstKeyword or TokenKind.StaticKeyword ||
            IsExplicitDeclarationStart())
        {
            if (Current.Kind is TokenKind.LetKeyword or TokenKind.VarKeyword &&
                Peek(1).Kind == TokenKind.OpenParenthesis)
            {
                return ParseDestructuringDeclaration();
            }

            return ParseVariableDeclaration(null);
        }
        // '(a, b) = value' is recognized by scanning to the matching ')' before any parsing, since
        // the same start could be a tuple or a parenthesized expression.
        if (IsDestructuringAssignmentStart())
            return ParseDestructuringAssignment();
        // A stray '}' at statement level is consumed so the statement loop can progress. Inside a
        // block it would have ended ParseStatementList before reaching here.
        if (Current.Kind == TokenKind.CloseBrace)
        {
            var unexpectedBrace = NextToken();
            Report("SS2006", "Unexpected '}' without a matching opening brace.", unexpectedBrace.Span);
            return new ExpressionStatementSyntax(new ErrorExpressionSyntax(unexpectedBrace));
        }
        // Reached in practice by else and in, since every other keyword in that set is dispatched
        // by an earlier test. The keyword is consumed and replaced by an error node.
        if (IsUnsupportedStatementKeyword(Current.Kind))
        {
            var unsupportedToken = NextToken();
            Report(
                "SS2006",
                $"'{unsupportedToken.Text}' is not supported in the current parser subset.",
                unsupportedToken.Span);
            return new ExpressionStatementSyntax(new ErrorExpressionSyntax(unsupportedToken));
        }

        // Assignment is disabled inside the expression so the statement can build target-specific
        // nodes: a name, an index such as a[i], or a member such as p.X. Other targets, for
        // example 'f() = 1', are reported. The left expression is then returned as a statement and
        // the parsed value is not kept.
        var expression = ParseExpression(allowAssignment: false);
        if (IsAssignmentOperator(Current.Kind))
        {
            var assignmentOperator = NextToken();
            SkipContinuationNewLines();
            // 'x = ref y' rebinds a reference. The ref keyword is recognized only after a plain
            // '=', not after compound operators.
            var refKeyword = assignmentOperator.Kind == TokenKind.Equals && Current.Kind == TokenKind.RefKeyword
                ? NextToken() : null;
            var value = ParseExpression();
            if (expression is NameExpressionSyntax assignmentName)
                return new AssignmentStatementSyntax(assignmentName.IdentifierToken, assignmentOperator, value, refKeyword);
            if (expression is IndexExpressionSyntax indexTarget)
                return new IndexAssignmentStatementSyntax(indexTarget, assignmentOperator, value);
            if (expression is MemberAccessExpressionSyntax memberTarget)
                return new MemberAssignmentStatementSyntax(memberTarget, assignmentOperator, value);

            Report("SS2008", "The left side of an assignment must be a variable, field, or indexed element.", expression.Span);
        }
        return new ExpressionStatementSyntax(expression);
    }

    /// <summary>
    /// Parses 'extension&lt;T&gt;(Receiver r) { members }'. A member is a result type and name,
    /// then '(' for a method, '{' or '=&gt;' for a property, or 'this[' for an indexer. Every
    /// member is also lowered into a module-level function stored in methods. Instance methods get
    /// the receiver inserted as their first parameter, and the block's type parameters are
    /// prepended to each method's own.
    /// </summary>
    private ExtensionDeclarationSyntax ParseExtensionDeclaration(SyntaxToken? exportKeyword = null)
    {
        var extensionKeyword = NextToken();
        var typeParameters = ParseTypeParameterList();
        MatchToken(TokenKind.OpenParenthesis, "SS2004", "Expected '(' after 'extension'.");
        var receiverType = ParseType();
        // The receiver name is optional; static members work without it, while instance members
        // report its absence.
        var receiverName = Current.Kind == TokenKind.Identifier ? NextToken() : null;
        MatchToken(TokenKind.CloseParenthesis, "SS2004", "Expected ')' after the extension receiver.");
        MatchToken(TokenKind.OpenBrace, "SS2003", "Expected '{' before extension members.");

        var methods = new List<MethodDeclarationSyntax>();
        var properties = new List<PropertyDeclarationSyntax>();
        var indexers = new List<ExtensionIndexerDeclarationSyntax>();
        SkipStatementSeparators();
        while (Current.Kind is not TokenKind.CloseBrace and not TokenKind.EndOfFile)
        {
            var modifiers = ParseDeclarationModifiers(false);
            // The modifiers may include static, which decides below whether a method receives the
            // receiver parameter.
            if (!IsTypeToken(Current.Kind))
            {
                Report("SS2007", "Expected an extension member result type.", Current.Span);
                SynchronizeStatement(TokenKind.CloseBrace);
                SkipStatementSeparators();
                continue;
            }

            var type = ParseType();
            var name = MatchToken(TokenKind.Identifier, "SS2002", "Expected an extension member name.");
            var isStaticMember = modifiers.Any(
                token => token.Kind == TokenKind.StaticKeyword);
            // this arrives as an identifier, so 'Type this[' is detected by text. The indexer's
            // accessor functions are appended to methods.
            if (name.Text == "this" && Current.Kind == TokenKind.OpenBracket)
            {
                if (receiverName is null)
                    Report("SS2006", "An extension indexer requires a named receiver.", name.Span);

                indexers.Add(ParseExtensionIndexer(
                    extensionKeyword,
                    exportKeyword,
                    typeParameters,
                    receiverType,
                    receiverName,
                    modifiers,
                    type,
                    name,
                    methods));
                SkipStatementSeparators();
                continue;
            }

            // Properties always get the receiver parameter through ParsePropertyDeclaration, so a
            // static property is reported. The receiver type's name token becomes the prefix of
            // the accessor function names.
            if (Current.Kind is TokenKind.OpenBrace or TokenKind.FatArrow)
            {
                if (isStaticMember)
                    Report(
                        "SS2006",
                        "Static extension properties are not supported; declare a static extension method.",
                        name.Span);
                if (receiverName is null)
                    Report("SS2006", "An instance extension property requires a named receiver.", name.Span);

                properties.Add(ParsePropertyDeclaration(
                    receiverType.NameToken,
                    modifiers,
                    type,
                    name,
                    methods,
                    receiverType,
                    receiverName,
                    extensionKeyword,
                    exportKeyword,
                    typeParameters));
                SkipStatementSeparators();
                continue;
            }

            // The member is not consumed here; the next iteration reads modifiers and a type again
            // starting at the current token.
            if (Current.Kind != TokenKind.OpenParenthesis)
            {
                Report("SS2006", "Expected an extension property or method declaration.", Current.Span);
                SkipStatementSeparators();
                continue;
            }

            // The member's result type token stands in as the function keyword, and the name is
            // kept as written, without the receiver-type prefix that class methods get.
            var method = ParseFunctionDeclarationRest(exportKeyword, null, type.NameToken, name, type,
                                                      extensionKeyword: extensionKeyword);
            var receiverParameters = method.Parameters.ToList();
            if (!isStaticMember)
            {
                if (receiverName is null)
                    Report("SS2006", "An instance extension method requires a named receiver.", name.Span);
                else
                    receiverParameters.Insert(
                        0,
                        new ParameterSyntax(receiverType, receiverName, null));
            }

            // The rewritten function drops any extern token and takes the block's export and
            // extension tokens. For 'extension<T>(List<T> xs) { int count<U>() ... }' the
            // parameters become (List<T> xs) and the type parameters become T, U.
            var rewrittenMethod = new FunctionDeclarationSyntax(
                exportKeyword,
                null,
                method.Keyword,
                method.Identifier,
                typeParameters.Concat(method.TypeParameters).ToArray(),
                receiverParameters.AsReadOnly(),
                method.ReturnType,
                method.TupleReturnTypes,
                method.NativeLibrary,
                method.Body,
                method.ConstructorInitializer,
                method.AsyncKeyword,
                extensionKeyword);
            methods.Add(new MethodDeclarationSyntax(modifiers.AsReadOnly(), name, rewrittenMethod));
            SkipStatementSeparators();
        }

        // The span runs from export, when present, to the closing brace; a missing brace gives a
        // zero-width end at the current token.
        var closingBrace = MatchToken(TokenKind.CloseBrace, "SS2004", "Expected '}' after extension members.");
        return new ExtensionDeclarationSyntax(
            exportKeyword,
            extensionKeyword,
            typeParameters.AsReadOnly(),
            receiverType,
            receiverName,
            methods.AsReadOnly(),
            properties.AsReadOnly(),
            indexers.AsReadOnly(),
            new SourceSpan(
                (exportKeyword ?? extensionKeyword).Span.Start,
                closingBrace.Span.End));
    }

    /// <summary>
    /// Parses '[Type i, ...] { get {...} set {...} }' after 'this'. Each accessor becomes a
    /// function named Receiver_get_Item or Receiver_set_Item whose parameters are the receiver
    /// (when named), the index parameters and, for set, a trailing value; a setter returns void.
    /// For 'extension(Grid g) { int this[int r, int c] ... }' the setter is Grid_set_Item(Grid g,
    /// int r, int c, int value).
    /// </summary>
    private ExtensionIndexerDeclarationSyntax ParseExtensionIndexer(
        SyntaxToken extensionKeyword,
        SyntaxToken? exportKeyword,
        IReadOnlyList<TypeParameterSyntax> typeParameters,
        TypeSyntax receiverType,
        SyntaxToken? receiverName,
        List<SyntaxToken> modifiers,
        TypeSyntax valueType,
        SyntaxToken thisKeyword,
        List<MethodDeclarationSyntax> methods)
    {
        // Consumes the '[' that the caller already checked for.
        NextToken();
        var indexParameters = new List<ParameterSyntax>();
        while (Current.Kind is not TokenKind.CloseBracket and not TokenKind.EndOfFile)
        {
            var indexType = ParseType();
            var indexName = MatchToken(
                TokenKind.Identifier,
                "SS2002",
                "Expected an extension index parameter name.");
            indexParameters.Add(new ParameterSyntax(indexType, indexName, null));
            if (Current.Kind != TokenKind.Comma)
                break;
            NextToken();
        }

        MatchToken(TokenKind.CloseBracket, "SS2004", "Expected ']' after extension index parameters.");
        MatchToken(TokenKind.OpenBrace, "SS2003", "Expected '{' before extension indexer accessors.");
        PropertyAccessorSyntax? getter = null, setter = null;
        SkipStatementSeparators();
        while (Current.Kind is not TokenKind.CloseBrace and not TokenKind.EndOfFile)
        {
            var accessorStart = position;
            // get and set may arrive as keywords or as plain identifiers. Anything else is
            // reported and, through the missing get token, handled as a getter.
            var accessorKeyword = Current.Kind is TokenKind.SetKeyword or TokenKind.GetKeyword ||
                                  (Current.Kind == TokenKind.Identifier && Current.Text is "get" or "set")
                ? NextToken()
                : MatchToken(TokenKind.GetKeyword, "SS2006", "Expected a get or set accessor.");
            var isSetter = accessorKeyword.Kind == TokenKind.SetKeyword || accessorKeyword.Text == "set";
            // Indexer accessors require a block body; unlike properties, ';' is not accepted here.
            var body = ParseRequiredBlock(accessorKeyword.Text + " extension indexer accessor");
            var accessor = new PropertyAccessorSyntax([], accessorKeyword, body);
            // A later accessor of the same kind replaces the earlier one on the node, while each
            // still adds its own function to methods.
            if (isSetter) setter = accessor; else getter = accessor;

            var methodName = receiverType.NameToken.Text + "_" + (isSetter ? "set" : "get") + "_Item";
            var methodIdentifier = new SyntaxToken(
                TokenKind.Identifier,
                methodName,
                thisKeyword.Span);
            var parameters = new List<ParameterSyntax>();
            if (receiverName is not null)
                parameters.Add(new ParameterSyntax(receiverType, receiverName, null));
            parameters.AddRange(indexParameters);
            var returnType = valueType;
            if (isSetter)
            {
                parameters.Add(new ParameterSyntax(
                    valueType,
                    new SyntaxToken(TokenKind.Identifier, "value", thisKeyword.Span),
                    null));
                returnType = new TypeSyntax(
                    new SyntaxToken(TokenKind.VoidKeyword, "void", thisKeyword.Span),
                    [], [], [], null);
            }
            var method = new FunctionDeclarationSyntax(
                exportKeyword,
                null,
                returnType.NameToken,
                methodIdentifier,
                typeParameters,
                parameters.AsReadOnly(),
                returnType,
                [],
                null,
                body,
                extensionKeyword: extensionKeyword);
            methods.Add(new MethodDeclarationSyntax(modifiers.AsReadOnly(), thisKeyword, method));
            SkipStatementSeparators();
            // A token that starts no accessor is discarded, as the statement loop does.
            if (position == accessorStart)
                NextToken();
        }
        var closingBrace = MatchToken(TokenKind.CloseBrace, "SS2004", "Expected '}' after extension indexer accessors.");
        // A getter is required; when it is absent, a missing get token with no body keeps the
        // node's getter non-null.
        if (getter is null)
        {
            Report("SS2006", "An extension indexer requires a getter.", thisKeyword.Span);
            getter = new PropertyAccessorSyntax(
                [], new SyntaxToken(TokenKind.GetKeyword, "get", thisKeyword.Span, null, true), null);
        }
        return new ExtensionIndexerDeclarationSyntax(
            modifiers.AsReadOnly(),
            valueType,
            indexParameters.AsReadOnly(),
            getter,
            setter,
            new SourceSpan(
                modifiers.Count == 0 ? valueType.Span.Start : modifiers[0].Span.Start,
                closingBrace.Span.End));
    }

    /// <summary>
    /// Parses a class, struct, record, interface or enum after its keyword. What follows the name,
    /// type parameters and optional ': interfaces' picks the shape. An enum takes a comma list in
    /// braces, and an interface with a brace body takes function contracts. Any other brace body
    /// takes fields, events, properties, methods and constructors, and '(' takes
    /// primary-constructor fields. Methods, constructors and accessors are lowered to module-level
    /// functions with a leading this receiver.
    /// </summary>
    private TypeDeclarationSyntax ParseTypeDeclaration(SyntaxToken? exportKeyword = null, IReadOnlyList<SyntaxToken>? modifiers = null)
    {
        var keyword = NextToken();
        var name = MatchToken(TokenKind.Identifier, "SS2002", "Expected a type name.");
        var typeParameters = ParseTypeParameterList();
        var interfaces = new List<TypeSyntax>();
        var interfaceMembers = new List<InterfaceMemberSyntax>();
        var methods = new List<MethodDeclarationSyntax>();
        var properties = new List<PropertyDeclarationSyntax>();
        var events = new List<EventDeclarationSyntax>();
        var fields = new List<FieldDeclarationSyntax>();
        var enumerationMembers = new List<SyntaxToken>();
        var hasPrimaryConstructor = false;
        // Tracks the end of the declaration span; each shape overwrites it with the end of its
        // closing delimiter.
        var braceSpan =
            name.Span;
        var braceSpanEnd =
            braceSpan.End;

        // A base list may precede the body; brace-bodied and primary-constructor types also accept
        // one after it, and both are collected into interfaces.
        if (Current.Kind == TokenKind.Colon)
            ParseInterfaceList(interfaces);

        if (keyword.Kind == TokenKind.EnumKeyword)
        {
            MatchToken(
                TokenKind.OpenBrace,
                "SS2003",
                "Expected '{' after an enumeration name.");
            while (Current.Kind is not TokenKind.CloseBrace and not TokenKind.EndOfFile)
            {
                // Members may sit on separate lines with or without commas, and a trailing comma
                // before '}' is allowed.
                SkipNewLines();
                if (Current.Kind == TokenKind.CloseBrace)
                    break;

                var memberStart = position;
                enumerationMembers.Add(MatchToken(
                    TokenKind.Identifier,
                    "SS2002",
                    "Expected an enumeration member name."));
                if (Current.Kind == TokenKind.Comma)
                    NextToken();
                else if (Current.Kind != TokenKind.CloseBrace)
                    SkipStatementSeparators();
                // A token that is no member name is discarded, as the statement loop does.
                if (position == memberStart)
                    NextToken();
            }

            braceSpan = MatchToken(
                TokenKind.CloseBrace,
                "SS2004",
                "Expected '}' after enumeration members.").Span;
            braceSpanEnd =
                braceSpan.End;
        }
        else if (keyword.Kind == TokenKind.InterfaceKeyword && Current.Kind != TokenKind.OpenParenthesis)
        {
            // An interface with a body accepts only contracts of the form '[public|private]
            // function Name(params) -> Result', one per line. 'interface Name(...)' falls through
            // to the primary-constructor shape, where declaring fields is reported.
            ParseInterfaceList(interfaces);
            MatchToken(TokenKind.OpenBrace, "SS2003", "Expected '{' before interface member contracts.");
            SkipStatementSeparators();
            while (Current.Kind is not TokenKind.CloseBrace and not TokenKind.EndOfFile)
            {
                var interfaceModifier = Current.Kind is TokenKind.PublicKeyword or TokenKind.PrivateKeyword
                    ? NextToken()
                    : null;
                var contractKeyword = MatchToken(
                    TokenKind.FunctionKeyword,
                    "SS2006",
                    "Expected an interface function contract.");
                var contractName = MatchToken(
                    TokenKind.Identifier,
                    "SS2002",
                    "Expected an interface member name.");
                var contractParameters = ParseParameterList();
                MatchToken(
                    TokenKind.Arrow,
                    "SS2003",
                    "Expected '->' and a result type in an interface contract.");
                var contractResult = ParseType();
                interfaceMembers.Add(new InterfaceMemberSyntax(
                    interfaceModifier,
                    contractKeyword,
                    contractName,
                    contractParameters,
                    contractResult,
                    new SourceSpan(
                        (interfaceModifier ?? contractKeyword).Span.Start,
                        contractResult.Span.End)));
                SkipStatementSeparators();
            }

            braceSpan = MatchToken(TokenKind.CloseBrace, "SS2004", "Expected '}' after interface contracts.").Span;
            braceSpanEnd =
                braceSpan.End;
        }
        else if (Current.Kind == TokenKind.OpenBrace)
        {
            // In a brace body each member starts with modifiers, then either 'event Type Name' or
            // a type followed by the member's name.
            NextToken();
            SkipStatementSeparators();
            while (Current.Kind is not TokenKind.CloseBrace and not TokenKind.EndOfFile)
            {
                var memberModifiers = ParseDeclarationModifiers(allowTypeModifiers: false);
                if (Current.Kind == TokenKind.EventKeyword)
                {
                    var eventKeyword = NextToken();
                    var eventType = ParseType();
                    var eventName = MatchToken(TokenKind.Identifier, "SS2002", "Expected an event name.");
                    events.Add(new EventDeclarationSyntax(
                        memberModifiers.AsReadOnly(),
                        eventKeyword,
                        eventType,
                        eventName));
                    switch (Current.Kind)
                    {
                        case TokenKind.NewLine:
                        case TokenKind.Semicolon:
                        case TokenKind.CloseBrace:
                            break;
                        default:
                            Report("SS2005", "Expected a newline or semicolon after the event declaration.", Current.Span);
                            break;
                    }

                    SkipStatementSeparators();
                    continue;
                }
                if (!IsTypeToken(Current.Kind))
                {
                    Report("SS2007", "Expected a field type or member declaration.", Current.Span);
                    SynchronizeStatement(TokenKind.CloseBrace);
                    SkipStatementSeparators();
                    continue;
                }

                var memberType = ParseType();
                // A member whose type spelling equals the declaring type's name and is followed by
                // '(' is a constructor, such as 'Point(int x, int y) { }' inside class Point. A
                // synthetic constructor keyword lets ParseFunctionDeclarationRest accept ':
                // this(...)' or ': base(...)'.
                if (Current.Kind == TokenKind.OpenParenthesis &&
                    string.Equals(memberType.NameToken.Text, name.Text, StringComparison.Ordinal))
                {
                    var constructorKeyword = new SyntaxToken(TokenKind.ConstructorKeyword, name.Text, memberType.NameToken.Span);
                    var constructorDeclaration = ParseFunctionDeclarationRest(
                        null,
                        null,
                        constructorKeyword,
                        name,
                        null);
                    // The constructor function keeps the type's name and takes this of the
                    // declaring type first, so Point(int x) becomes Point(Point this, int x).
                    var instanceParameters = constructorDeclaration.Parameters.ToList();
                    var receiverType = new TypeSyntax(
                        new SyntaxToken(TokenKind.Identifier, name.Text, name.Span),
                        [], [], []);
                    var receiverName = new SyntaxToken(TokenKind.Identifier, "this", name.Span);
                    instanceParameters.Insert(
                        0,
                        new ParameterSyntax(receiverType, receiverName, null));
                    var rewrittenConstructor = new FunctionDeclarationSyntax(
                        null,
                        null,
                        constructorDeclaration.Keyword,
                        constructorDeclaration.Identifier,
                        constructorDeclaration.TypeParameters,
                        instanceParameters.AsReadOnly(),
                        constructorDeclaration.ReturnType,
                        constructorDeclaration.TupleReturnTypes,
                        constructorDeclaration.NativeLibrary,
                        constructorDeclaration.Body,
                        constructorDeclaration.ConstructorInitializer);
                    methods.Add(new MethodDeclarationSyntax(
                        memberModifiers.AsReadOnly(),
                        name,
                        rewrittenConstructor));
                    SkipStatementSeparators();
                    continue;
                }
                var memberName = MatchToken(TokenKind.Identifier, "SS2002", "Expected a field or method name.");

                var methodDeclared = false;
                // '{' or '=>' after the name marks a property; its accessor functions are appended
                // to methods under the names Type_get_Name and Type_set_Name.
                if (Current.Kind is TokenKind.OpenBrace or TokenKind.FatArrow)
                {
                    methodDeclared = true;
                    properties.Add(ParsePropertyDeclaration(
                        name,
                        memberModifiers,
                        memberType,
                        memberName,
                        methods));
                }
                else if (Current.Kind == TokenKind.OpenParenthesis)
                {
                    methodDeclared = true;
                    // Each method becomes a module-level function named
                    // Type_Member. Static members omit the receiver; instance
                    // members take a leading `this` of the declaring type.
                    var symbolIdentifier = new SyntaxToken(
                        TokenKind.Identifier,
                        name.Text + "_" + memberName.Text,
                        memberName.Span);
                    // async is accepted here as a member modifier; the first one found becomes the
                    // function's async keyword.
                    var asyncKeyword = memberModifiers.FirstOrDefault(token => token.Kind == TokenKind.AsyncKeyword);
                    var methodDeclaration = ParseFunctionDeclarationRest(
                        null,
                        null,
                        memberType.NameToken,
                        symbolIdentifier,
                        conventionalReturnType: memberType,
                        asyncKeyword: asyncKeyword);
                    var executableParameters = methodDeclaration.Parameters.ToList();
                    // static among the member modifiers removes the receiver: in class Shape,
                    // 'double area()' gives Shape_area(Shape this), while 'static Shape make()'
                    // gives Shape_make().
                    if (!memberModifiers.Any(token => token.Kind == TokenKind.StaticKeyword))
                    {
                        var receiverType = new TypeSyntax(
                            new SyntaxToken(TokenKind.Identifier, name.Text, name.Span),
                            [], [], []);
                        var receiverName = new SyntaxToken(TokenKind.Identifier, "this", memberName.Span);
                        executableParameters.Insert(
                            0,
                            new ParameterSyntax(receiverType, receiverName, null));
                    }

                    var rewrittenMethod = new FunctionDeclarationSyntax(
                        null,
                        null,
                        methodDeclaration.Keyword,
                        methodDeclaration.Identifier,
                        methodDeclaration.TypeParameters,
                        executableParameters.AsReadOnly(),
                        methodDeclaration.ReturnType,
                        methodDeclaration.TupleReturnTypes,
                        methodDeclaration.NativeLibrary,
                        methodDeclaration.Body,
                        methodDeclaration.ConstructorInitializer,
                        methodDeclaration.AsyncKeyword);
                    methods.Add(new MethodDeclarationSyntax(
                        memberModifiers.AsReadOnly(),
                        memberName,
                        rewrittenMethod));
                }
                else
                {
                    // A field is 'Type Name' with an optional '= value'; allowAssignment lets the
                    // initializer itself be an assignment expression.
                    ExpressionSyntax? memberInitializer = null;
                    if (Current.Kind == TokenKind.Equals)
                    {
                        NextToken();
                        memberInitializer = ParseExpression(allowAssignment: true);
                    }

                    fields.Add(new FieldDeclarationSyntax(memberModifiers.AsReadOnly(), memberType, memberName, memberInitializer));
                }

                // Only fields and events need a following newline, semicolon or '}'; methods and
                // properties already end in a body.
                if (!methodDeclared)
                    switch (Current.Kind)
                    {
                        case TokenKind.NewLine:
                        case TokenKind.Semicolon:
                        case TokenKind.CloseBrace:
                            break;
                        default:
                            Report(
                                "SS2005",
                                "Expected a newline or semicolon after the member declaration.",
                                Current.Span);
                            break;
                    }

                SkipStatementSeparators();
            }

            braceSpan = MatchToken(TokenKind.CloseBrace, "SS2004", "Expected '}' after type members.").Span;
            braceSpanEnd =
                braceSpan.End;
            // Interfaces may also be listed after the closing brace.
            ParseInterfaceList(interfaces);
        }
        else
        {
            // Without a brace body the type must have a primary constructor: 'record Point(int X,
            // int Y)' makes X and Y fields. The loop stops at the first item without a type, so a
            // malformed list cannot keep it spinning.
            hasPrimaryConstructor = true;
            MatchToken(TokenKind.OpenParenthesis, "SS2003", "Expected '(' and primary-constructor fields after the type name.");
            while (Current.Kind is not TokenKind.CloseParenthesis and not TokenKind.EndOfFile)
            {
                var fieldModifiers = ParseDeclarationModifiers(allowTypeModifiers: false);
                if (!IsTypeToken(Current.Kind))
                {
                    Report("SS2007", "Expected a field type.", Current.Span);
                    break;
                }

                var fieldType = ParseType();
                var fieldName = MatchToken(TokenKind.Identifier, "SS2002", "Expected a field name.");
                fields.Add(new FieldDeclarationSyntax(
                    fieldModifiers.AsReadOnly(),
                    fieldType,
                    fieldName));
                if (Current.Kind != TokenKind.Comma)
                    break;
                NextToken();
            }

            braceSpan = MatchToken(TokenKind.CloseParenthesis, "SS2004", "Expected ')' after primary-constructor fields.").Span;
            braceSpanEnd =
                braceSpan.End;
            // Interfaces can follow the closing parenthesis, as in 'record Point(int X) : IShape'.
            ParseInterfaceList(interfaces);

            if (keyword.Kind == TokenKind.InterfaceKeyword && fields.Count != 0)
                Report(
                    "SS2006",
                    "Interface primary constructors cannot declare storage fields.",
                    fields[0].Span);
        }

        // The span runs from export or the type keyword to the closing delimiter; modifiers passed
        // in from ParseStatement are stored but do not extend it.
        return new TypeDeclarationSyntax(
            exportKeyword,
            modifiers ?? [],
            keyword,
            name,
            typeParameters.AsReadOnly(),
            interfaces.AsReadOnly(),
            interfaceMembers.AsReadOnly(),
            methods.AsReadOnly(),
            properties.AsReadOnly(),
            events.AsReadOnly(),
            fields.AsReadOnly(),
            enumerationMembers.AsReadOnly(),
            hasPrimaryConstructor,
            new SourceSpan(
                (exportKeyword ?? keyword).Span.Start,
                braceSpanEnd));
    }

    /// <summary>
    /// Parses a property body after its name: '=&gt; expr' for a get-only property, or '{ get ...;
    /// set ... }' with optional access modifiers per accessor, then an optional '= initializer'.
    /// Every accessor with a body is lowered into a function added to methods; an accessor written
    /// with ';' produces none. For extensions the caller passes the receiver type and name, export
    /// token and type parameters, which replace the default this receiver.
    /// </summary>
    private PropertyDeclarationSyntax ParsePropertyDeclaration(
        SyntaxToken declaringType,
        List<SyntaxToken> modifiers,
        TypeSyntax type,
        SyntaxToken name,
        List<MethodDeclarationSyntax> methods,
        TypeSyntax? explicitReceiverType = null,
        SyntaxToken? explicitReceiverName = null,
        SyntaxToken? extensionKeyword = null,
        SyntaxToken? exportKeyword = null,
        IReadOnlyList<TypeParameterSyntax>? extensionTypeParameters = null)
    {
        // Builds DeclaringType_get_Name or DeclaringType_set_Name. The getter takes only the
        // receiver and returns the property type; the setter adds value of the property type and
        // returns void. So 'int Count' in class Bag gives Bag_get_Count(Bag this) returning int
        // and Bag_set_Count(Bag this, int value) returning void.
        void AddAccessorMethod(PropertyAccessorSyntax accessor, bool isSetter)
        {
            var methodIdentifier = new SyntaxToken(
                TokenKind.Identifier,
                $"{declaringType.Text}_{(isSetter ? "set" : "get")}_{name.Text}",
                name.Span);
            var receiverType = explicitReceiverType ?? new TypeSyntax(
                new SyntaxToken(TokenKind.Identifier, declaringType.Text, declaringType.Span),
                [], [], []);
            var receiverName = explicitReceiverName ?? new SyntaxToken(TokenKind.Identifier, "this", name.Span);
            List<ParameterSyntax> parameters =
                [new ParameterSyntax(receiverType, receiverName, null)];
            TypeSyntax returnType;
            if (isSetter)
            {
                parameters.Add(new ParameterSyntax(
                    type,
                    new SyntaxToken(TokenKind.Identifier, "value", name.Span),
                    null));
                returnType = new TypeSyntax(
                    new SyntaxToken(TokenKind.VoidKeyword, "void", name.Span),
                    [], [], []);
            }
            else returnType = type;
            var method = new FunctionDeclarationSyntax(
                exportKeyword,
                null,
                returnType.NameToken,
                methodIdentifier,
                extensionTypeParameters ?? [],
                parameters.AsReadOnly(),
                returnType,
                [],
                null,
                accessor.Body,
                extensionKeyword: extensionKeyword);
            methods.Add(new MethodDeclarationSyntax(modifiers.AsReadOnly(), name, method));
        }
        PropertyAccessorSyntax? getter = null;
        PropertyAccessorSyntax? setter = null;
        SourcePosition endPosition;
        // The expression-bodied form is wrapped in a block holding one return whose keyword is the
        // '=>' token, and gets a synthetic get keyword at the arrow's span.
        if (Current.Kind == TokenKind.FatArrow)
        {
            var arrow = NextToken();
            var expression = ParseExpression();
            var returnStatement = new ReturnStatementSyntax(arrow, [expression], []);
            var block = new BlockStatementSyntax(MissingToken(TokenKind.OpenBrace),
                                                 [returnStatement], MissingToken(TokenKind.CloseBrace));
            var getKeyword = new SyntaxToken(TokenKind.GetKeyword, "get", arrow.Span);
            getter = new PropertyAccessorSyntax([], getKeyword, block);
            AddAccessorMethod(getter, false);
            endPosition = expression.Span.End;
        }
        else
        {
            NextToken();
            SkipStatementSeparators();
            while (Current.Kind is not TokenKind.CloseBrace and not TokenKind.EndOfFile)
            {
                var accessorStart = position;
                var accessorModifiers = new List<SyntaxToken>();
                // Accessor-level access modifiers, as in 'private set', stay on the accessor node;
                // the generated function takes the property's modifiers.
                while (IsAccessModifier(Current.Kind))
                    accessorModifiers.Add(NextToken());

                SyntaxToken accessorKeyword;
                if (Current.Kind is TokenKind.SetKeyword or TokenKind.GetKeyword ||
                    (Current.Kind == TokenKind.Identifier && Current.Text is "get" or "set"))
                {
                    var raw = NextToken();
                    // Identifiers spelled get or set are rebuilt as keyword tokens, so the kind
                    // test below can tell getters from setters.
                    accessorKeyword = raw.Kind == TokenKind.Identifier
                        ? new SyntaxToken(raw.Text == "get" ? TokenKind.GetKeyword : TokenKind.SetKeyword,
                                          raw.Text, raw.Span)
                        : raw;
                }
                else accessorKeyword = MatchToken(TokenKind.GetKeyword, "SS2006", "Expected a get or set accessor.");
                BlockStatementSyntax? body = null;
                // 'get;' declares an accessor without a body, and a function is generated only
                // when a block is present.
                if (Current.Kind == TokenKind.Semicolon)
                    NextToken();
                else body = ParseRequiredBlock(accessorKeyword.Text + " accessor");
                var accessor = new PropertyAccessorSyntax(accessorModifiers.AsReadOnly(), accessorKeyword, body);
                if (accessorKeyword.Kind == TokenKind.GetKeyword)
                {
                    if (getter is not null)
                        Report("SS2006", "Property '" + name.Text + "' declares get more than once.", accessorKeyword.Span);
                    getter = accessor;
                    if (body is not null) AddAccessorMethod(accessor, false);
                }
                else
                {
                    if (setter is not null)
                        Report("SS2006", "Property '" + name.Text + "' declares set more than once.", accessorKeyword.Span);
                    setter = accessor;
                    if (body is not null) AddAccessorMethod(accessor, true);
                }

                SkipStatementSeparators();
                // A token that starts no accessor is discarded, as the statement loop does.
                if (position == accessorStart)
                    NextToken();
            }

            endPosition = MatchToken(TokenKind.CloseBrace, "SS2004", "Expected '}' after property accessors.").Span.End;
            if (getter is null)
                Report("SS2006", "Property '" + name.Text + "' requires a getter.", name.Span);
            // A property without a getter is reported and given a missing one, so the node always
            // has a getter.
            getter ??= new PropertyAccessorSyntax([], new SyntaxToken(TokenKind.GetKeyword, "get", name.Span, null, true), null);
        }

        // An initializer may follow either form, and the span then ends at the initializer.
        ExpressionSyntax? initializer = null;
        if (Current.Kind == TokenKind.Equals)
        {
            NextToken();
            initializer = ParseExpression(allowAssignment: true);
            endPosition = initializer.Span.End;
        }

        return new PropertyDeclarationSyntax(
            modifiers.AsReadOnly(), type, name, getter, setter, initializer,
            new SourceSpan(modifiers.Count == 0 ? type.Span.Start : modifiers[0].Span.Start, endPosition));
    }

    /// <summary>
    /// Collects modifier tokens in any order and count, with no duplicate check. Access modifiers,
    /// readonly, static and mutable are always accepted. With allowTypeModifiers true it also takes
    /// file, partial, abstract and sealed; with false, for member position, it takes abstract, virtual,
    /// override, required, unsafe and async.
    /// </summary>
    private List<SyntaxToken> ParseDeclarationModifiers(bool allowTypeModifiers = true)
    {
        var modifiers = new List<SyntaxToken>();
        while (IsAccessModifier(Current.Kind)
               || Current.Kind is TokenKind.ReadOnlyKeyword or TokenKind.StaticKeyword or TokenKind.MutableKeyword
                  || (!allowTypeModifiers && Current.Kind is TokenKind.AbstractKeyword or TokenKind.VirtualKeyword
                      or TokenKind.OverrideKeyword or TokenKind.RequiredKeyword or TokenKind.UnsafeKeyword
                      or TokenKind.AsyncKeyword)
                  || (allowTypeModifiers && Current.Kind is TokenKind.FileKeyword or TokenKind.PartialKeyword
                      or TokenKind.AbstractKeyword or TokenKind.SealedKeyword))
        {
            modifiers.Add(NextToken());
        }

        return modifiers;
    }

    private static bool IsAccessModifier(TokenKind kind)
    {
        return kind is TokenKind.PublicKeyword or TokenKind.PrivateKeyword or TokenKind.ProtectedKeyword or TokenKind.InternalKeyword;
    }

    private static bool IsTypeDeclarationModifier(TokenKind kind)
    {
        return IsAccessModifier(kind) ||
               kind is TokenKind.FileKeyword or TokenKind.PartialKeyword or TokenKind.AbstractKeyword or TokenKind.SealedKeyword;
    }

    /// <summary>
    /// Reads ': A, B&lt;T&gt;' into interfaces; does nothing when the current token is not a colon.
    /// </summary>
    private void ParseInterfaceList(List<TypeSyntax> interfaces)
    {
        if (Current.Kind != TokenKind.Colon)
            return;

        NextToken();
        do
        {
            interfaces.Add(ParseType());
            if (Current.Kind != TokenKind.Comma)
                break;

            NextToken();
        }
        while (Current.Kind is not TokenKind.EndOfFile);
    }

    /// <summary>
    /// Strict '(Type name, ...)' list used for interface contracts and statement-level
    /// constructors. Unlike function headers, it does not skip newlines between parameters.
    /// </summary>
    private IReadOnlyList<ParameterSyntax> ParseParameterList()
    {
        MatchToken(TokenKind.OpenParenthesis, "SS2004", "Expected '(' before parameters.");
        var parameters = new List<ParameterSyntax>();
        while (Current.Kind is not TokenKind.CloseParenthesis and not TokenKind.EndOfFile)
        {
            var parameterModifier = Current.Kind is TokenKind.InKeyword or TokenKind.OutKeyword or TokenKind.RefKeyword
                ? NextToken()
                : null;
            var type = ParseType();
            var name = MatchToken(TokenKind.Identifier, "SS2002", "Expected a parameter name after its type.");
            parameters.Add(new ParameterSyntax(type, name, parameterModifier));
            if (Current.Kind != TokenKind.Comma)
                break;

            NextToken();
        }

        MatchToken(TokenKind.CloseParenthesis, "SS2004", "Expected ')' after parameters.");
        return parameters.AsReadOnly();
    }

    /// <summary>
    /// Reads '&lt;T, U: category&gt;' after a type or extension name; a constraint is a single
    /// identifier after ':'. Returns an empty list when no '&lt;' follows, and the closing '&gt;'
    /// may be half of a '&gt;&gt;'.
    /// </summary>
    private List<TypeParameterSyntax> ParseTypeParameterList()
    {
        var typeParameters = new List<TypeParameterSyntax>();
        if (Current.Kind != TokenKind.Less)
            return typeParameters;

        NextToken();
        do
        {
            var name = MatchToken(TokenKind.Identifier, "SS2002", "Expected a generic type parameter name.");
            SyntaxToken? constraint = null;
            if (Current.Kind == TokenKind.Colon)
            {
                NextToken();
                constraint = MatchToken(TokenKind.Identifier, "SS2002", "Expected a generic constraint category.");
            }
            typeParameters.Add(new TypeParameterSyntax(name, constraint));

            if (Current.Kind != TokenKind.Comma)
                break;

            NextToken();
        }
        while (Current.Kind is not TokenKind.EndOfFile);

        MatchTypeArgumentClose("Expected '>' after generic type parameters.");
        return typeParameters;
    }

    /// <summary>
    /// 'unit Name = definition'. The definition is an ordinary expression and may start on the next
    /// line.
    /// </summary>
    private UnitDeclarationSyntax ParseUnitDeclaration()
    {
        var keyword = NextToken();
        var name = MatchToken(TokenKind.Identifier, "SS2002", "Expected a custom unit symbol after 'unit'.");
        var equals = MatchToken(TokenKind.Equals, "SS2003", "Expected '=' and a quantity definition in the unit declaration.");
        SkipContinuationNewLines();
        var definition = ParseExpression();
        return new UnitDeclarationSyntax(keyword, name, equals, definition);
    }

    /// <summary>
    /// Parses '[static|const] (let|var|Type) name = initializer'. An initializer is always
    /// required. const must name an explicit type, so 'const let x = 1' is reported but still
    /// parsed. When neither a keyword nor a type is present, a missing identifier type stands in
    /// and the name is still attempted.
    /// </summary>
    private VariableDeclarationSyntax ParseVariableDeclaration(SyntaxToken? exportKeyword)
    {
        SyntaxToken? staticKeyword = null;
        SyntaxToken? inferredKeyword = null;
        TypeSyntax? explicitType = null;

        if (Current.Kind is TokenKind.StaticKeyword or TokenKind.ConstKeyword)
            staticKeyword = NextToken();

        if (Current.Kind is TokenKind.LetKeyword or TokenKind.VarKeyword)
        {
            inferredKeyword = NextToken();
            if (staticKeyword?.Kind == TokenKind.ConstKeyword)
                Report(
                    "SS2007",
                    "A 'const' declaration requires an explicit type before its name.",
                    inferredKeyword.Span);
        }
        else if (IsTypeToken(Current.Kind))
        {
            explicitType = ParseType();
        }
        else
        {
            Report(
                "SS2007",
                staticKeyword is null
                    ? "Expected 'let', 'var', or a type to begin a declaration."
                    : $"Expected 'let', 'var', or an explicit type after '{staticKeyword.Text}'.",
                Current.Span);
            explicitType = new TypeSyntax(
                MissingToken(TokenKind.Identifier),
                [],
                [],
                []);
        }

        var identifier = MatchToken(
            TokenKind.Identifier,
            "SS2002",
            explicitType is null
                ? "Expected an identifier after the inferred declaration keyword."
                : "Expected an identifier after the declaration type.");
        var equals = MatchToken(TokenKind.Equals, "SS2003", "Expected '=' and an initializer in the declaration.");
        // The initializer may begin on the next line if that line starts like an expression.
        SkipContinuationNewLines();
        var initializer = ParseExpression();

        return new VariableDeclarationSyntax(
            exportKeyword, staticKeyword, inferredKeyword, explicitType, identifier, equals, initializer);
    }

    /// <summary>
    /// 'ref [readonly] Type name = ref target'; both ref tokens are required.
    /// </summary>
    private ReferenceVariableDeclarationSyntax ParseReferenceVariableDeclaration()
    {
        var refKeyword = NextToken();
        var readOnlyKeyword = Current.Kind == TokenKind.ReadOnlyKeyword ? NextToken() : null;
        var type = ParseType();
        var identifier = MatchToken(TokenKind.Identifier, "SS2002", "Expected an identifier in the ref declaration.");
        var equals = MatchToken(TokenKind.Equals, "SS2003", "Expected '=' in the ref declaration.");
        var targetRef = MatchToken(TokenKind.RefKeyword, "SS2003", "Expected 'ref' before the aliased variable.");
        var target = ParseExpression();
        return new ReferenceVariableDeclarationSyntax(
            refKeyword, readOnlyKeyword, type, identifier, equals, targetRef, target);
    }

    /// <summary>
    /// 'let (a, b, _) = value': bindings are plain identifiers, _ included, separated by commas
    /// that may end a line. No minimum count is checked here.
    /// </summary>
    private DestructuringDeclarationSyntax ParseDestructuringDeclaration()
    {
        var inferredKeyword = NextToken();
        var openParenthesis = MatchToken(
            TokenKind.OpenParenthesis,
            "SS2004",
            "Expected '(' after the inferred declaration keyword.");
        var identifiers = new List<SyntaxToken>();
        var commas = new List<SyntaxToken>();
        do
        {
            identifiers.Add(MatchToken(
                TokenKind.Identifier,
                "SS2002",
                "Expected a binding name or '_' in the destructuring pattern."));
            if (Current.Kind != TokenKind.Comma)
                break;

            commas.Add(NextToken());
            SkipContinuationNewLines();
        }
        while (Current.Kind is not TokenKind.EndOfFile);

        var closeParenthesis = MatchClosingToken(TokenKind.CloseParenthesis, ")");
        var equals = MatchToken(
            TokenKind.Equals,
            "SS2003",
            "Expected '=' and a tuple initializer after the destructuring pattern.");
        SkipContinuationNewLines();
        var initializer = ParseExpression();
        return new DestructuringDeclarationSyntax(
            inferredKeyword,
            openParenthesis,
            identifiers.AsReadOnly(),
            commas.AsReadOnly(),
            closeParenthesis,
            equals,
            initializer);
    }

    /// <summary>
    /// Scans from '(' to its matching ')', counting parentheses and brackets, and accepts only when
    /// a comma occurs at depth zero and '=' follows the close. '(a, b) = t' and '(xs[i], y) = t'
    /// qualify; '(a) = t' and '(a, b) + 1' do not.
    /// </summary>
    private bool IsDestructuringAssignmentStart()
    {
        if (Current.Kind != TokenKind.OpenParenthesis)
            return false;

        var distance = 1;
        var nested = 0;
        var comma = false;
        while (Peek(distance).Kind != TokenKind.EndOfFile)
        {
            var kind = Peek(distance).Kind;
            if (kind is TokenKind.OpenParenthesis or TokenKind.OpenBracket)
                nested++;
            else if (kind == TokenKind.CloseBracket)
                nested--;
            else if (kind == TokenKind.CloseParenthesis)
            {
                if (nested == 0)
                    break;

                nested--;
            }
            else if (kind == TokenKind.Comma && nested == 0)
                comma = true;

            distance++;
        }

        return comma &&
               Peek(distance).Kind == TokenKind.CloseParenthesis &&
               Peek(distance + 1).Kind == TokenKind.Equals;
    }

    /// <summary>
    /// Targets may be existing variables, new declarations or nested tuples, as in '(x, let y, (int
    /// a, b)) = value'.
    /// </summary>
    private DestructuringAssignmentSyntax ParseDestructuringAssignment()
    {
        var openParenthesis = NextToken();
        var targets = new List<ExpressionSyntax>();
        var commas = new List<SyntaxToken>();
        do
        {
            targets.Add(ParseDeconstructionTarget());
            if (Current.Kind != TokenKind.Comma)
                break;

            commas.Add(NextToken());
            SkipContinuationNewLines();
        }
        while (Current.Kind is not TokenKind.EndOfFile);

        var closeParenthesis = MatchClosingToken(TokenKind.CloseParenthesis, ")");
        var equals = MatchToken(
            TokenKind.Equals,
            "SS2003",
            "Expected '=' after the destructuring assignment target.");
        SkipContinuationNewLines();
        var value = ParseExpression();
        return new DestructuringAssignmentSyntax(
            openParenthesis,
            targets.AsReadOnly(),
            commas.AsReadOnly(),
            closeParenthesis,
            equals,
            value);
    }

    /// <summary>
    /// One slot: 'let name' or 'Type name' declares, '(' opens a nested tuple parsed recursively,
    /// and anything else is an ordinary expression target.
    /// </summary>
    private ExpressionSyntax ParseDeconstructionTarget()
    {
        if (Current.Kind is TokenKind.LetKeyword or TokenKind.VarKeyword)
        {
            var inferredKeyword = NextToken();
            var name = MatchToken(
                TokenKind.Identifier,
                "SS2002",
                "Expected a variable name in the deconstruction declaration.");
            return new DeclarationDeconstructionTargetSyntax(inferredKeyword, null, name);
        }

        if (IsExplicitDeconstructionDeclarationStart())
        {
            var type = ParseType();
            var name = MatchToken(
                TokenKind.Identifier,
                "SS2002",
                "Expected a variable name after the deconstruction type.");
            return new DeclarationDeconstructionTargetSyntax(null, type, name);
        }

        if (Current.Kind != TokenKind.OpenParenthesis)
            return ParseExpression();

        var open = NextToken();
        var nested = new List<ExpressionSyntax>();
        var commas = new List<SyntaxToken>();
        do
        {
            nested.Add(ParseDeconstructionTarget());
            if (Current.Kind != TokenKind.Comma)
                break;

            commas.Add(NextToken());
            SkipContinuationNewLines();
        }
        while (Current.Kind is not TokenKind.EndOfFile);

        var close = MatchClosingToken(TokenKind.CloseParenthesis, ")");
        if (commas.Count == 0)
            Report("SS2008", "A nested deconstruction target requires at least two slots.", open.Span);
        return new NestedDeconstructionTargetSyntax(
            open, nested.AsReadOnly(), commas.AsReadOnly(), close);
    }

    /// <summary>
    /// Returns true for a declaring slot. For 'List&lt;int&gt;[] xs' the scan passes '&lt;', 'int',
    /// '&gt;' and one '[]' pair and lands on xs. For 'xs[i]' the '[' is followed by i, not ']', so
    /// it stops at '[' and returns false.
    /// </summary>
    private bool IsExplicitDeconstructionDeclarationStart()
    {
        if (!IsTypeToken(Current.Kind))
            return false;

        if (Current.Kind != TokenKind.Identifier)
            return true;

        // A built-in type keyword is unambiguous; a user type spelling must be
        // followed by the target name after any generic or array suffix.
        if (Peek(1).Kind == TokenKind.Identifier)
            return true;

        var distance = 1;
        if (Peek(distance).Kind == TokenKind.Less)
        {
            var depth = 0;
            do
            {
                var kind = Peek(distance++).Kind;
                if (kind == TokenKind.Less)
                    depth++;
                else if (kind == TokenKind.Greater)
                    depth--;
                else if (kind == TokenKind.GreaterGreater)
                    depth -= 2;
                else if (kind == TokenKind.GreaterGreaterGreater)
                    depth -= 3;
                else if (kind == TokenKind.EndOfFile)
                    return false;
            }
            while (depth > 0);
        }

        while (Peek(distance).Kind == TokenKind.OpenBracket &&
               Peek(distance + 1).Kind == TokenKind.CloseBracket)
        {
            distance += 2;
        }

        return Peek(distance).Kind == TokenKind.Identifier;
    }

    /// <summary>
    /// Reads a type spelling: a tuple '(A, B)', or any single token as the name, then optional
    /// '&lt;args&gt;', any number of '[]' pairs and an optional '?'. The name token is consumed
    /// without a kind check, so callers test IsTypeToken first where it matters. For
    /// 'Map&lt;string, int[]&gt;[]?' the result has name Map, two arguments, one array suffix and a
    /// nullable marker.
    /// </summary>
    private TypeSyntax ParseType()
    {
        var typeArguments = new List<TypeSyntax>();
        SyntaxToken nameToken;
        if (Current.Kind == TokenKind.OpenParenthesis)
        {
            // A tuple type is spelled `(int, string)`; its name token keeps
            // the span of the open parenthesis.
            var open = NextToken();
            do
            {
                typeArguments.Add(ParseType());
                if (Current.Kind != TokenKind.Comma)
                    break;
                NextToken();
            }
            while (Current.Kind is not TokenKind.EndOfFile);

            MatchClosingToken(TokenKind.CloseParenthesis, ")");
            // A one-element tuple type is reported, but the node is still built.
            if (typeArguments.Count < 2)
                Report("SS2007", "A tuple type requires at least two element types.", open.Span);
            nameToken = new SyntaxToken(TokenKind.Identifier, "<tuple>", open.Span);
        }
        else
        {
            nameToken = NextToken();
            if (Current.Kind == TokenKind.Less)
            {
                NextToken();
                do
                {
                    typeArguments.Add(ParseType());
                    if (Current.Kind != TokenKind.Comma)
                        break;

                    NextToken();
                }
                while (Current.Kind is not TokenKind.EndOfFile);

                MatchTypeArgumentClose("Expected '>' after generic type arguments.");
            }
        }
        var arraySuffixes = new List<SyntaxToken>();
        var arrayCloses = new List<SyntaxToken>();
        // '[' forms an array suffix only when ']' follows directly, so 'T[n]' is left for other
        // parsers.
        while (Current.Kind == TokenKind.OpenBracket && Peek(1).Kind == TokenKind.CloseBracket)
        {
            arraySuffixes.Add(NextToken());
            arrayCloses.Add(NextToken());
        }

        var nullableSuffix = Current.Kind == TokenKind.QuestionMark ? NextToken() : null;
        return new TypeSyntax(nameToken, typeArguments.AsReadOnly(),
                              arraySuffixes.AsReadOnly(), arrayCloses.AsReadOnly(), nullableSuffix);
    }

    /// <summary>
    /// Builds an assignment from the next two tokens as identifier and operator without checking
    /// their kinds, then reads the value, which may begin on the next line and may be '= ref
    /// target'.
    /// </summary>
    private AssignmentStatementSyntax ParseAssignmentStatement()
    {
        var identifier = NextToken();
        var assignmentOperator = NextToken();
        SkipContinuationNewLines();
        var refKeyword = assignmentOperator.Kind == TokenKind.Equals && Current.Kind == TokenKind.RefKeyword
            ? NextToken() : null;
        var value = ParseExpression();
        return new AssignmentStatementSyntax(identifier, assignmentOperator, value, refKeyword);
    }

    /// <summary>
    /// The opening '{' is taken without a check, so callers enter only on '{'. Statements run until
    /// '}', and a missing close is reported at the current token.
    /// </summary>
    private BlockStatementSyntax ParseBlockStatement()
    {
        var openBrace = NextToken();
        var statements = ParseStatementList(TokenKind.CloseBrace);
        var closeBrace = MatchClosingToken(TokenKind.CloseBrace, "}");
        return new BlockStatementSyntax(openBrace, statements, closeBrace);
    }

    /// <summary>
    /// 'try { }' followed by an optional 'catch (code, message) { }' and an optional 'finally { }';
    /// at least one of them is required. The catch's first slot is either a variable name or a
    /// string literal exception code.
    /// </summary>
    private TryStatementSyntax ParseTryStatement()
    {
        var tryKeyword = NextToken();
        var tryBlock = ParseRequiredBlock("try");

        // Consume only the synthetic statement separators before a legitimate
        // `catch`; any other parser-level cleanup is intentionally left intact.
        var catchSearch = 0;
        while (Peek(catchSearch).Kind == TokenKind.NewLine)
            catchSearch++;
        if (Peek(catchSearch).Kind == TokenKind.CatchKeyword)
        {
            while (Current.Kind == TokenKind.NewLine)
                NextToken();
        }

        SyntaxToken? catchKeyword = null;
        SyntaxToken? errorCodeName = null;
        SyntaxToken? errorMessageName = null;
        SyntaxToken? errorCodeString = null;
        BlockStatementSyntax? catchBlock = null;
        if (Current.Kind == TokenKind.CatchKeyword)
        {
            catchKeyword = NextToken();
            MatchToken(TokenKind.OpenParenthesis, "SS2003", "Expected '(' after 'catch'.");
            if (Current.Kind == TokenKind.String)
            {
                errorCodeString = NextToken();
            }
            else
            {
                errorCodeName = MatchToken(TokenKind.Identifier, "SS2002", "Expected an error-code variable or literal exception code.");
            }
            MatchToken(TokenKind.Comma, "SS2003", "Expected ',' between catch variables.");
            errorMessageName = MatchToken(TokenKind.Identifier, "SS2002", "Expected an error-message variable.");
            MatchClosingToken(TokenKind.CloseParenthesis, ")");
            catchBlock = ParseRequiredBlock("catch");

            // The same look-past-newlines step is applied before finally after a catch block.
            var finallySearch = 0;
            while (Peek(finallySearch).Kind == TokenKind.NewLine)
                finallySearch++;
            if (Peek(finallySearch).Kind == TokenKind.FinallyKeyword)
            {
                while (Current.Kind == TokenKind.NewLine)
                    NextToken();
            }
        }

        SyntaxToken? finallyKeyword = null;
        BlockStatementSyntax? finallyBlock = null;
        if (Current.Kind == TokenKind.FinallyKeyword)
        {
            finallyKeyword = NextToken();
            finallyBlock = ParseRequiredBlock("finally");
        }

        // A try with neither block is reported but still returns a node.
        if (catchBlock is null && finallyBlock is null)
            Report("SS2006", "A try statement requires a catch or finally block.", tryBlock.Span);

        return new TryStatementSyntax(
            tryKeyword,
            tryBlock,
            catchKeyword,
            errorCodeName,
            errorCodeString,
            errorMessageName,
            catchBlock,
            finallyKeyword,
            finallyBlock);
    }

    /// <summary>
    /// gpu, parallel or accelerate, then an optional '(name = value, ...)' option list and a required block.
    /// Values may be identifiers, numbers, strings or one of the three keywords, and the keyword's
    /// own text names the block in a missing-brace message.
    /// </summary>
    private GpuStatementSyntax ParseGpuStatement()
    {
        var keyword = NextToken();
        var options = new List<GpuOptionSyntax>();
        if (Current.Kind == TokenKind.OpenParenthesis)
        {
            NextToken();
            while (Current.Kind is not TokenKind.EndOfFile and not TokenKind.CloseParenthesis)
            {
                var option = MatchToken(
                    TokenKind.Identifier,
                    "SS2015",
                    "Expected a GPU option name.");
                var equals = MatchToken(
                    TokenKind.Equals,
                    "SS2015",
                    "Expected '=' after the GPU option name.");
                var value = Current.Kind is TokenKind.Identifier
                    or TokenKind.Number
                    or TokenKind.String
                    or TokenKind.ParallelKeyword
                    or TokenKind.GpuKeyword
                    or TokenKind.AccelerateKeyword
                    ? NextToken()
                    : MatchToken(
                        TokenKind.Identifier,
                        "SS2015",
                        "Expected a GPU option value.");
                options.Add(new GpuOptionSyntax(option, equals, value));
                if (Current.Kind != TokenKind.Comma)
                    break;
                NextToken();
            }
            MatchToken(
                TokenKind.CloseParenthesis,
                "SS2015",
                "Expected ')' after GPU options.");
        }

        return new GpuStatementSyntax(
            keyword,
            options.AsReadOnly(),
            ParseRequiredBlock(keyword.Text));
    }

    /// <summary>
    /// The condition is a full expression with no required parentheses, and the then-branch must be
    /// a block. else if recurses, so 'else if a {} else {}' stores a second if statement as the
    /// else statement.
    /// </summary>
    private IfStatementSyntax ParseIfStatement()
    {
        var keyword = NextToken();
        var condition = ParseExpression();
        var thenBlock = ParseRequiredBlock("if");
        SyntaxToken? elseKeyword = null;
        StatementSyntax? elseStatement = null;

        // An `else` must remain associated with this `if`, including when it
        // appears on a following line. Look past only synthetic separators so
        // later statements do not inherit the dangling else.
        var elseSearch = 0;
        while (Peek(elseSearch).Kind == TokenKind.NewLine) elseSearch++;
        if (Peek(elseSearch).Kind == TokenKind.ElseKeyword)
        {
            while (elseSearch-- > 0) NextToken();
            elseKeyword = NextToken();
            elseStatement = Current.Kind == TokenKind.IfKeyword ? ParseIfStatement() : ParseRequiredBlock("else");
        }

        return new IfStatementSyntax(keyword, condition, thenBlock, elseKeyword, elseStatement);
    }

    /// <summary>
    /// A condition, then a required block; ParseRequiredBlock allows the '{' on a later line.
    /// </summary>
    private WhileStatementSyntax ParseWhileStatement()
    {
        var keyword = NextToken();
        var condition = ParseExpression();
        var body = ParseRequiredBlock("while");

        return new WhileStatementSyntax(keyword, condition, body);
    }

    /// <summary>
    /// Two forms. 'for (init; cond; step) { }' reads initializer and step with ParseStatement, so
    /// 'let i = 0', 'i += 1' and 'i++' work and every part may be empty. 'for x in source { }'
    /// iterates. groupingDepth is raised for the header so its parts may span lines.
    /// </summary>
    private StatementSyntax ParseForStatement()
    {
        var forKeyword = NextToken();
        if (Current.Kind == TokenKind.OpenParenthesis)
        {
            NextToken();
            groupingDepth++;
            SkipNewLines();
            // ParseStatement does not consume the ';' after the initializer, so it is matched here
            // rather than skipped as a separator.
            var initializer = Current.Kind == TokenKind.Semicolon ? null : ParseStatement();
            MatchToken(TokenKind.Semicolon, "SS2005", "Expected ';' after the for-loop initializer.");
            SkipNewLines();
            var condition = Current.Kind == TokenKind.Semicolon ? null : ParseExpression();
            MatchToken(TokenKind.Semicolon, "SS2005", "Expected ';' after the for-loop condition.");
            SkipNewLines();
            var increment = Current.Kind == TokenKind.CloseParenthesis ? null : ParseStatement();
            SkipNewLines();
            MatchClosingToken(TokenKind.CloseParenthesis, ")");
            groupingDepth--;
            // groupingDepth is back at its outer value before the body is read, so the body's
            // newlines separate statements again.
            return new CStyleForStatementSyntax(forKeyword, initializer, condition, increment, ParseRequiredBlock("for"));
        }
        var identifier = MatchToken(TokenKind.Identifier, "SS2002", "Expected an iteration variable after 'for'.");
        var inKeyword = MatchToken(TokenKind.InKeyword, "SS2006", "Expected 'in' after the iteration variable.");
        var source = ParseExpression();
        var body = ParseRequiredBlock("for");
        return new ForStatementSyntax(forKeyword, identifier, inKeyword, source, body);
    }

    /// <summary>
    /// 'switch subject { case expr: statements ... default: statements }'. Each arm collects
    /// statements until the next case, default or '}', so the parser requires no break, and a label
    /// stays a plain expression. An arm's span ends at its last statement, or at its keyword when
    /// it is empty.
    /// </summary>
    private SwitchStatementSyntax ParseSwitchStatement()
    {
        var keyword = NextToken();
        var subject = ParseExpression();
        MatchToken(TokenKind.OpenBrace, "SS2006", "Expected '{' to begin the switch body.");
        SkipStatementSeparators();

        var arms = new List<SwitchArmSyntax>();
        while (Current.Kind is not TokenKind.CloseBrace and not TokenKind.EndOfFile)
        {
            SyntaxToken armKeyword;
            ExpressionSyntax? labelExpression = null;
            if (Current.Kind == TokenKind.CaseKeyword)
            {
                armKeyword = NextToken();
                labelExpression = ParseExpression();
            }
            else if (Current.Kind == TokenKind.DefaultKeyword)
            {
                armKeyword = NextToken();
            }
            else
            {
                // A stray token is reported and consumed, one per iteration, until a label or '}'
                // appears.
                Report("SS2006", "Expected 'case' or 'default' in the switch body.", Current.Span);
                NextToken();
                SkipStatementSeparators();
                continue;
            }

            MatchToken(TokenKind.Colon, "SS2003", "Expected ':' after the switch label.");
            SkipStatementSeparators();
            var statements = new List<StatementSyntax>();
            while (Current.Kind is not TokenKind.CaseKeyword and not TokenKind.DefaultKeyword
                                  and not TokenKind.CloseBrace and not TokenKind.EndOfFile)
            {
                statements.Add(ParseStatement());
                if (Current.Kind is TokenKind.NewLine or TokenKind.Semicolon)
                {
                    SkipStatementSeparators();
                    continue;
                }

                if (Current.Kind is not TokenKind.CaseKeyword and not TokenKind.DefaultKeyword
                    and not TokenKind.CloseBrace)
                {
                    Report(
                        "SS2005",
                        "Expected a newline or semicolon between switch statements.",
                        Current.Span);
                    SynchronizeStatement(TokenKind.CloseBrace);
                    SkipStatementSeparators();
                }
            }

            var endPosition = statements.Count == 0 ? armKeyword.Span.End : statements[^1].Span.End;
            arms.Add(new SwitchArmSyntax(armKeyword, labelExpression, statements.AsReadOnly(), new SourceSpan(armKeyword.Span.Start, endPosition)));
        }

        var closeBrace = MatchClosingToken(TokenKind.CloseBrace, "}");
        return new SwitchStatementSyntax(keyword, subject, arms.AsReadOnly(), closeBrace);
    }

    /// <summary>
    /// A separator, '}' or end of file right after return gives no values; otherwise
    /// comma-separated values follow, so 'return a, b' yields two.
    /// </summary>
    private ReturnStatementSyntax ParseReturnStatement()
    {
        var keyword = NextToken();
        var values = new List<ExpressionSyntax>();
        var commas = new List<SyntaxToken>();
        switch (Current.Kind)
        {
            case TokenKind.NewLine:
            case TokenKind.Semicolon:
            case TokenKind.CloseBrace:
            case TokenKind.EndOfFile:
                break;
            default:
                values.Add(ParseExpression());
                while (Current.Kind == TokenKind.Comma)
                {
                    commas.Add(NextToken());
                    SkipContinuationNewLines();
                    values.Add(ParseExpression());
                }
                break;
        }

        return new ReturnStatementSyntax(keyword, values.AsReadOnly(), commas.AsReadOnly());
    }

    /// <summary>
    /// 'function name', then the shared header and body parser; the function keyword itself is
    /// stored as the node's keyword.
    /// </summary>
    private FunctionDeclarationSyntax ParseFunctionDeclaration(
        SyntaxToken? exportKeyword,
        SyntaxToken? externKeyword,
        SyntaxToken? asyncKeyword = null,
        SyntaxToken? extensionKeyword = null)
    {
        var keyword = NextToken();
        var identifier = MatchToken(TokenKind.Identifier, "SS2002", "Expected a function name.");

        return ParseFunctionDeclarationRest(exportKeyword, externKeyword, keyword, identifier, null, asyncKeyword: asyncKeyword, extensionKeyword: extensionKeyword);
    }

    /// <summary>
    /// The 'Type name(...)' form: the return type's name token doubles as the keyword, and the
    /// parsed type is passed as the conventional return type.
    /// </summary>
    private FunctionDeclarationSyntax ParseTypeFirstFunctionDeclaration(SyntaxToken? asyncKeyword = null)
    {
        var returnType = ParseType();
        var identifier = MatchToken(
            TokenKind.Identifier,
            "SS2002",
            "Expected a function name after its return type.");

        return ParseFunctionDeclarationRest(
            null,
            null,
            returnType.NameToken,
            identifier,
            returnType,
            asyncKeyword);
    }

    /// <summary>
    /// Shared tail for every function form: optional '&lt;T, U&gt;', a parameter list that may span
    /// lines, an optional constructor initializer, an optional '-&gt; result', any 'where T:
    /// category' clauses, then the body. A body is a block, '=&gt; expression', ';' for none, or,
    /// for extern, '= "library"'. Non-block bodies become a synthetic block with missing braces, so
    /// later passes see one shape.
    /// </summary>
    private FunctionDeclarationSyntax ParseFunctionDeclarationRest(
        SyntaxToken? exportKeyword,
        SyntaxToken? externKeyword,
        SyntaxToken keyword,
        SyntaxToken identifier,
        TypeSyntax? conventionalReturnType,
        SyntaxToken? asyncKeyword = null,
        SyntaxToken? extensionKeyword = null)
    {
        var typeParameterNames = new List<SyntaxToken>();
        // Parse generic function parameter names
        if (Current.Kind == TokenKind.Less)
        {
            NextToken();
            do
            {
                typeParameterNames.Add(MatchToken(TokenKind.Identifier, "SS2002", "Expected a generic type parameter name."));
                if (Current.Kind != TokenKind.Comma)
                    break;
                NextToken();
            }
            while (Current.Kind is not TokenKind.EndOfFile);
            MatchTypeArgumentClose("Expected '>' after generic type parameters.");
        }

        MatchToken(TokenKind.OpenParenthesis, "SS2004", "Expected '(' after the function name.");
        // Parameters are read inside a grouping, so newlines before and after commas are ignored.
        groupingDepth++;
        SkipNewLines();
        var parameters = new List<ParameterSyntax>();
        while (Current.Kind is not TokenKind.CloseParenthesis and not TokenKind.EndOfFile)
        {
            var parameterModifier = Current.Kind is TokenKind.InKeyword or TokenKind.OutKeyword or TokenKind.RefKeyword
                ? NextToken()
                : null;
            // An identifier or type keyword, or '(' for a tuple type, starts a parameter type;
            // otherwise a missing type is reported and the name is still attempted.
            var type = IsTypeToken(Current.Kind) || Current.Kind == TokenKind.OpenParenthesis
                ? ParseType()
                : new TypeSyntax(
                    MatchToken(TokenKind.Identifier, "SS2007", "Expected a parameter type."),
                    [],
                    [],
                    []);
            var name = MatchToken(TokenKind.Identifier, "SS2002", "Expected a parameter name after its type.");
            parameters.Add(new ParameterSyntax(type, name, parameterModifier));
            SkipCompletedExpressionNewLines();
            if (Current.Kind != TokenKind.Comma)
                break;

            NextToken();
            SkipNewLines();
        }

        MatchClosingToken(TokenKind.CloseParenthesis, ")");
        groupingDepth--;
        CallExpressionSyntax? constructorInitializer = null;
        // Only a keyword of kind ConstructorKeyword, real or synthesized by ParseTypeDeclaration,
        // accepts an initializer, and its target must be the identifier this or base.
        if (keyword.Kind == TokenKind.ConstructorKeyword && Current.Kind == TokenKind.Colon)
        {
            NextToken();
            var target = MatchToken(
                TokenKind.Identifier,
                "SS2002",
                "Expected 'this' or 'base' after constructor initializer ':'.");
            if (target.Text is not ("this" or "base"))
                Report("SS2006", "A constructor initializer must target this(...) or base(...).", target.Span);
            constructorInitializer = ParseCallExpression(new NameExpressionSyntax(target));
        }

        var returnType = conventionalReturnType;
        var tupleReturnTypes = new List<TypeSyntax>();
        // `->` introduces the result type. An arithmetic expression written
        // after it is reported and recovered as an expression body.
        ExpressionSyntax? expressionBody = null;
        SyntaxToken? expressionBodyReturnKeyword = null;
        if (Current.Kind == TokenKind.Arrow)
        {
            var resultArrow = NextToken();
            if (conventionalReturnType is not null)
                Report(
                    "SS2006",
                    "A type-first function already declares its result type; remove '-> type'.",
                    resultArrow.Span);

            // Recovery rule: an identifier or number followed by an arithmetic operator, as in '->
            // x * 2', is taken as an expression body. '-> int' and any other shape are parsed as a
            // type.
            if (Current.Kind is TokenKind.Identifier or TokenKind.Number &&
                Peek(1).Kind is TokenKind.Plus or TokenKind.Minus or
                    TokenKind.Star or TokenKind.Slash or TokenKind.Percent or
                    TokenKind.Caret)
            {
                Report(
                    "SS2006",
                    "'->' introduces a return type, not an expression body. Use '=> expression' or '-> type { return expression }'.",
                    resultArrow.Span);
                expressionBodyReturnKeyword = resultArrow;
                expressionBody = ParseExpression();
            }
            else if (Current.Kind == TokenKind.OpenParenthesis)
            {
                // A tuple result contract is written as `-> (int, Object)`.
                NextToken();
                do
                {
                    tupleReturnTypes.Add(ParseType());
                    if (Current.Kind != TokenKind.Comma)
                        break;
                    NextToken();
                }
                while (Current.Kind is not TokenKind.EndOfFile);
                MatchClosingToken(TokenKind.CloseParenthesis, ")");
            }
            else returnType = ParseType();
        }

        // where clauses are keyed by parameter name. A repeated name keeps the last category, and
        // a name that is not one of this function's type parameters is dropped when the list below
        // is built.
        var constraints = new Dictionary<string, SyntaxToken>(StringComparer.Ordinal);
        while (Current.Kind == TokenKind.Identifier && string.Equals(Current.Text, "where", StringComparison.Ordinal))
        {
            NextToken();
            var typeParameter = MatchToken(TokenKind.Identifier, "SS2002", "Expected a constrained type parameter name.");
            MatchToken(TokenKind.Colon, "SS2003", "Expected ':' before a generic constraint.");
            var category = MatchToken(TokenKind.Identifier, "SS2002", "Expected a generic constraint category.");
            constraints[typeParameter.Text] = category;
        }
        var typeParameters = typeParameterNames
            .Select(name => new TypeParameterSyntax(name, constraints.GetValueOrDefault(name.Text)))
            .ToList()
            .AsReadOnly();

        SyntaxToken? nativeLibrary = null;
        BlockStatementSyntax body;
        // extern wins over every other body form: the function has no source body, and a '=>' or
        // '{' after the library string is left for the statement loop.
        if (externKeyword is not null)
        {
            MatchToken(TokenKind.Equals, "SS2003", "Expected '=' before the native import-library path.");
            nativeLibrary = MatchToken(TokenKind.String, "SS2001", "Expected a native import-library string.");
            body = new BlockStatementSyntax(MissingToken(TokenKind.OpenBrace), [], MissingToken(TokenKind.CloseBrace));
        }
        else if (expressionBody is not null)
        {
            var returnStatement = new ReturnStatementSyntax(expressionBodyReturnKeyword!, [expressionBody], []);
            body = new BlockStatementSyntax(MissingToken(TokenKind.OpenBrace),
                                            [returnStatement], MissingToken(TokenKind.CloseBrace));
        }
        else if (Current.Kind == TokenKind.FatArrow)
        {
            var arrow = NextToken();
            var expression = ParseExpression();
            var returnStatement = new ReturnStatementSyntax(arrow, [expression], []);
            body = new BlockStatementSyntax(MissingToken(TokenKind.OpenBrace),
                                            [returnStatement], MissingToken(TokenKind.CloseBrace));
        }
        else if (Current.Kind == TokenKind.Semicolon)
        {
            NextToken();
            body = new BlockStatementSyntax(MissingToken(TokenKind.OpenBrace),
                                            [], MissingToken(TokenKind.CloseBrace));
        }
        else
        {
            body = ParseRequiredBlock("function");
        }

        return new FunctionDeclarationSyntax(
            exportKeyword,
            externKeyword,
            keyword,
            identifier,
            typeParameters,
            parameters.AsReadOnly(),
            returnType,
            tupleReturnTypes.AsReadOnly(),
            nativeLibrary,
            body,
            constructorInitializer,
            asyncKeyword,
            extensionKeyword);
    }

    /// <summary>
    /// 'constructor Name(params) { }' at statement level. The return type is the constructed name
    /// itself; unlike constructors inside a type body, no this receiver is added and no initializer
    /// or generics are read.
    /// </summary>
    private FunctionDeclarationSyntax ParseConstructorDeclaration()
    {
        var keyword = NextToken();
        var identifier = MatchToken(TokenKind.Identifier, "SS2002", "Expected the constructed type name.");
        var parameters = ParseParameterList();
        var returnType = new TypeSyntax(identifier, [], [], []);
        var body = ParseRequiredBlock("constructor");
        return new FunctionDeclarationSyntax(null, null, keyword, identifier,
            [], parameters, returnType, [], null, body, null);
    }

    /// <summary>
    /// The '{' may be on a following line. When it is absent, the construct name goes into the
    /// report and an empty block with missing braces is returned without consuming anything, so the
    /// caller resumes at the offending token.
    /// </summary>
    private BlockStatementSyntax ParseRequiredBlock(string construct)
    {
        if (Current.Kind == TokenKind.NewLine)
            SkipNewLines();
        if (Current.Kind == TokenKind.OpenBrace)
            return ParseBlockStatement();

        Report("SS2006", "Expected '{' to begin the " + construct + " body.", Current.Span);
        return new BlockStatementSyntax(MissingToken(TokenKind.OpenBrace), [], MissingToken(TokenKind.CloseBrace));
    }

    /// <summary>
    /// Parses a binary expression, then an optional 'cond ? a : b' whose branches recurse, so 'a ?
    /// b : c ? d : e' groups to the right. With allowAssignment, an assignment operator then
    /// produces an assignment expression whose value also recurses, making 'x = y = 0'
    /// right-associative; the target must be a plain name.
    /// </summary>
    private ExpressionSyntax ParseExpression(bool allowAssignment = true)
    {
        // Inside a grouping, leading blank lines are ignored.
        if (groupingDepth > 0)
            SkipNewLines();
        var condition = ParseBinaryExpression();
        var expression = condition;
        if (Current.Kind == TokenKind.QuestionMark)
        {
            var questionMark = NextToken();
            SkipContinuationNewLines();
            var whenTrue = ParseExpression();
            var colon = MatchToken(TokenKind.Colon, "SS2003", "Expected ':' in the conditional expression.");
            SkipContinuationNewLines();
            var whenFalse = ParseExpression();
            expression = new ConditionalExpressionSyntax(condition, questionMark, whenTrue, colon, whenFalse);
        }
        if (!allowAssignment || !IsAssignmentOperator(Current.Kind))
            return expression;

        // An `= ref` assignment is left to the enclosing statement.
        if (Current.Kind == TokenKind.Equals && Peek(1).Kind == TokenKind.RefKeyword)
            return expression;

        var operatorToken = NextToken();
        SkipContinuationNewLines();
        var value = ParseExpression();
        if (expression is not NameExpressionSyntax)
            Report(
                "SS2008",
                "A value-producing assignment currently requires a writable variable target.",
                expression.Span);
        return new AssignmentExpressionSyntax(expression, operatorToken, value);
    }

    /// <summary>
    /// Precedence climbing. Prefix operators (await, !, +, -, ~, ++, --) bind their operand at
    /// level 11, so '-x ^ 2' is -(x ^ 2) while '-a * b' is (-a) * b. A binary operator is taken
    /// only when its level is above parentPrecedence, which makes most operators left-associative:
    /// in 'a - b - c' the right operand is parsed at 10 and stops at the second '-'.
    /// </summary>
    private ExpressionSyntax ParseBinaryExpression(int parentPrecedence = 0)
    {
        if (groupingDepth > 0)
            SkipNewLines();
        ExpressionSyntax left;
        var unaryPrecedence = UnaryPrecedence(Current.Kind);

        // A prefix operator is allowed after a binary operator of at most its own level, so 'a *
        // -b' parses; the operand may start on the next line.
        if (unaryPrecedence != 0 && unaryPrecedence >= parentPrecedence)
        {
            var operatorToken = NextToken();
            SkipContinuationNewLines();
            var operand = ParseBinaryExpression(unaryPrecedence);
            left = operatorToken.Kind is TokenKind.PlusPlus or TokenKind.MinusMinus
                ? new IncrementExpressionSyntax(operand, operatorToken, true)
                : operatorToken.Kind == TokenKind.AwaitKeyword
                    ? new AwaitExpressionSyntax(operatorToken, operand)
                    : new UnaryExpressionSyntax(operatorToken, operand);
        }
        else
            left = ParsePostfixExpression();

        while (true)
        {
            if (groupingDepth > 0)
                SkipCompletedExpressionNewLines();
            var precedence = BinaryPrecedence(Current.Kind);
            if (precedence == 0 || precedence <= parentPrecedence)
                break;

            var operatorToken = NextToken();
            SkipContinuationNewLines();
            // is and as take a type, not an expression, on the right, and the loop continues, so
            // 'x is T && y' still combines.
            if (operatorToken.Kind is TokenKind.IsKeyword or TokenKind.AsKeyword)
            {
                var type = ParseType();
                left = operatorToken.Kind == TokenKind.IsKeyword
                    ? new TypeTestExpressionSyntax(left, operatorToken, type)
                    : new SafeCastExpressionSyntax(left, operatorToken, type);
                continue;
            }

            // ?? and ^ recurse one level lower, which makes them right-associative: 'a ?? b ?? c'
            // parses its right side at 0 and so takes 'b ?? c', and '2 ^ 3 ^ 2' parses its right
            // side at 11, which still admits the second ^ at 12.
            var nextPrecedence = operatorToken.Kind is TokenKind.QuestionQuestion or TokenKind.Caret
                ? precedence - 1
                : precedence;
            var right = ParseBinaryExpression(nextPrecedence);
            // '..' and '..=' build range nodes; everything else, comparisons included, builds a
            // plain binary node, so 'a < b < c' nests as (a < b) < c.
            left = operatorToken.Kind is TokenKind.DotDot or TokenKind.DotDotEquals
                ? new RangeExpressionSyntax(left, operatorToken, right)
                : new BinaryExpressionSyntax(left, operatorToken, right);
        }

        return left;
    }

    /// <summary>
    /// After a primary, applies postfix forms in a loop: indexing, '?[ ]', member access, '?.',
    /// calls, postfix ++ and --, the null assertion '!', and 'switch { }', which makes the whole
    /// expression so far the switch subject. Inside a grouping a newline is skipped only when the
    /// next line continues the expression.
    /// </summary>
    private ExpressionSyntax ParsePostfixExpression()
    {
        var expression = ParsePrimaryExpression();
        while (true)
        {
            if (groupingDepth > 0)
                SkipCompletedExpressionNewLines();
            if (Current.Kind == TokenKind.OpenBracket)
            {
                expression = ParseIndexExpression(expression);
            }
            else if (Current.Kind == TokenKind.SwitchKeyword)
            {
                expression = ParseSwitchExpression(expression);
            }
            else if (Current.Kind == TokenKind.QuestionMark && Peek(1).Kind == TokenKind.OpenBracket)
            {
                // Reached only when '[' follows '?' directly; the '?' is dropped and the index
                // node records the conditional flag instead. A '?' followed by neither '[' nor '.'
                // is left for the conditional operator.
                NextToken();
                expression = ParseIndexExpression(expression, isConditional: true);
            }
            else if (Current.Kind == TokenKind.Dot)
            {
                var operatorToken = NextToken();
                var name = MatchToken(TokenKind.Identifier, "SS2002", "Expected a member name after '.'.");
                expression = new MemberAccessExpressionSyntax(expression, operatorToken, name);
            }
            else if (Current.Kind == TokenKind.QuestionMark && Peek(1).Kind == TokenKind.Dot)
            {
                var operatorToken = NextToken();
                NextToken();
                var name = MatchToken(TokenKind.Identifier, "SS2002", "Expected a member name after '?.'.");
                expression = new MemberAccessExpressionSyntax(expression, operatorToken, name, isConditional: true);
            }
            else if (Current.Kind == TokenKind.OpenParenthesis)
            {
                expression = ParseCallExpression(expression);
            }
            else if (Current.Kind is TokenKind.PlusPlus or TokenKind.MinusMinus)
            {
                expression = new IncrementExpressionSyntax(expression, NextToken(), false);
            }
            else if (Current.Kind == TokenKind.Bang)
            {
                expression = new NullAssertionExpressionSyntax(expression, NextToken());
            }
            else
            {
                break;
            }
        }

        return expression;
    }

    /// <summary>
    /// Parses 'subject switch { pattern =&gt; result, ... }'. A pattern is a type pattern (type
    /// keyword, or identifier followed by an identifier, '(' or '{'), optionally positional
    /// 'Point(0, y)' or property 'Point { X: 0 }', optionally binding a name. It may also be the
    /// discard _, or an expression pattern with relational operators and and/or/not. The braces
    /// form a grouping, so arms may span lines.
    /// </summary>
    private SwitchExpressionSyntax ParseSwitchExpression(ExpressionSyntax subject)
    {
        var switchKeyword = NextToken();
        var openBrace = MatchToken(TokenKind.OpenBrace, "SS2003", "Expected '{' after switch expression subject.");
        groupingDepth++;
        SkipNewLines();
        var arms = new List<SwitchExpressionArmSyntax>();
        while (Current.Kind is not TokenKind.CloseBrace and not TokenKind.EndOfFile)
        {
            var armStart = position;
            SyntaxToken? relationalOperator = null, variableName = null;
            TypeSyntax? type = null;
            var hasPositionalPattern = false;
            var positionalArguments = new List<ExpressionSyntax>();
            var propertyPatterns = new List<SwitchPropertyPatternSyntax>();
            var expressionChoices = new List<IReadOnlyList<SwitchLogicalPatternTermSyntax>>();
            ExpressionSyntax? value;
            // An identifier alone before '=>' is not a type pattern, so 'Red => 1' compares with
            // Red while 'Circle c => ...' declares c.
            var typePattern = IsTypeKeyword(Current.Kind) ||
                              (Current.Kind == TokenKind.Identifier &&
                               Peek(1).Kind is TokenKind.Identifier or TokenKind.OpenParenthesis or TokenKind.OpenBrace);
            if (typePattern)
            {
                type = ParseType();
                if (Current.Kind == TokenKind.OpenParenthesis)
                {
                    hasPositionalPattern = true;
                    NextToken();
                    while (Current.Kind is not TokenKind.CloseParenthesis and not TokenKind.EndOfFile)
                    {
                        positionalArguments.Add(ParseExpression());
                        if (Current.Kind != TokenKind.Comma) break;
                        NextToken();
                    }
                    MatchClosingToken(TokenKind.CloseParenthesis, ")");
                    // After a positional or property pattern the binding name is optional; after a
                    // bare type it is required.
                    if (Current.Kind == TokenKind.Identifier) variableName = NextToken();
                }
                else if (Current.Kind == TokenKind.OpenBrace)
                {
                    propertyPatterns.AddRange(ParseSwitchPropertyPatterns());
                    if (Current.Kind == TokenKind.Identifier) variableName = NextToken();
                }
                else variableName = MatchToken(TokenKind.Identifier, "SS2002", "Expected a variable name after the declaration-pattern type.");
                value = null;
            }
            else if (Current.Kind == TokenKind.Identifier && Current.Text == "_")
            {
                // The discard leaves value, type and choices empty on the arm.
                value = ParseDiscardPattern();
            }
            else
            {
                var logical = false;
                var alternatives = ParseLogicalExpressionPatternAlternatives(ref logical);
                // Once a connective or parenthesis is seen, all alternatives are stored as
                // choices. Otherwise the single alternative holds one term, whose relational
                // operator and value move onto the arm directly: '> 0 => ...' keeps '>' and 0.
                if (logical)
                {
                    expressionChoices.AddRange(alternatives.Select(item => item.AsReadOnly()));
                    value = null;
                }
                else
                {
                    var term = alternatives[0][0];
                    relationalOperator = term.RelationalOperator;
                    value = term.Value;
                }
            }

            var arrow = MatchToken(TokenKind.FatArrow, "SS2003", "Expected '=>' after switch expression pattern.");
            var resultValue = ParseExpression();
            arms.Add(new SwitchExpressionArmSyntax(
                relationalOperator,
                value,
                type,
                hasPositionalPattern,
                positionalArguments.AsReadOnly(),
                propertyPatterns.AsReadOnly(),
                expressionChoices.AsReadOnly(),
                variableName,
                arrow,
                resultValue));
            // A comma after an arm is optional, so arms may be separated by newlines alone.
            if (Current.Kind == TokenKind.Comma)
                NextToken();
            SkipNewLines();
            // A token that starts no arm is discarded, as the statement loop does.
            if (position == armStart)
                NextToken();
        }
        var closeBrace = MatchClosingToken(TokenKind.CloseBrace, "}");
        groupingDepth--;
        return new SwitchExpressionSyntax(subject, switchKeyword, openBrace, arms.AsReadOnly(), closeBrace);
    }

    /// <summary>
    /// Reads '{ Field: pattern, ... }' with the '{' as the current token. A value that starts with
    /// '{' recurses, so 'Line { Start: { X: 0 } }' nests; any other value is an expression.
    /// </summary>
    private IReadOnlyList<SwitchPropertyPatternSyntax> ParseSwitchPropertyPatterns()
    {
        NextToken();
        var patterns = new List<SwitchPropertyPatternSyntax>();
        while (Current.Kind is not TokenKind.CloseBrace and not TokenKind.EndOfFile)
        {
            var member = MatchToken(TokenKind.Identifier, "SS2002", "Expected a field name in the property pattern.");
            var colon = MatchToken(TokenKind.Colon, "SS2003", "Expected ':' after the property-pattern field name.");
            var isNested = Current.Kind == TokenKind.OpenBrace;
            var nestedPatterns = isNested ? ParseSwitchPropertyPatterns() : [];
            var value = isNested ? null : ParseExpression();
            patterns.Add(new SwitchPropertyPatternSyntax(member, colon, value, nestedPatterns));
            if (Current.Kind != TokenKind.Comma)
                break;

            NextToken();
        }

        MatchClosingToken(TokenKind.CloseBrace, "}");
        return patterns.AsReadOnly();
    }

    /// <summary>
    /// Reads '[index]' after a target. A leading '^' sets the from-end flag and is not kept in the
    /// index, so 'a[^1]' stores 1 with isFromEnd. The brackets form a grouping, so the index may
    /// span lines.
    /// </summary>
    private IndexExpressionSyntax ParseIndexExpression(
        ExpressionSyntax target,
        bool isConditional = false)
    {
        var openBracket = NextToken();
        groupingDepth++;
        SkipNewLines();
        var isFromEnd = Current.Kind == TokenKind.Caret;
        if (isFromEnd)
            NextToken();
        var index = ParseExpression();
        SkipCompletedExpressionNewLines();
        var closeBracket = MatchClosingToken(TokenKind.CloseBracket, "]");
        groupingDepth--;
        return new IndexExpressionSyntax(
            target,
            openBracket,
            index,
            closeBracket,
            isConditional,
            isFromEnd);
    }

    /// <summary>
    /// Chooses the primary form from the current token and fixed lookahead. When nothing matches it
    /// reports and returns an error node. At a separator or closer no token is consumed, so the
    /// caller can still match that token; any other token is consumed so parsing keeps moving.
    /// </summary>
    private ExpressionSyntax ParsePrimaryExpression()
    {
        if (groupingDepth > 0)
            SkipNewLines();
        // A numeric literal followed on the same line by an identifier begins
        // a quantity, unless a query expression claims that identifier as one
        // of its clause keywords.
        if (Current.Kind == TokenKind.InterpolatedString)
        {
            var interpolatedToken = NextToken();
            return ParseInterpolatedString(interpolatedToken);
        }

        if (Current.Kind == TokenKind.Number)
        {
            var number = NextToken();
            // A number followed on the same line by the identifier i is an imaginary literal,
            // whether or not a space separates them; an i on the next line is a separate
            // expression.
            if (Current.Kind == TokenKind.Identifier && Current.Text == "i" &&
                Current.Span.Start.Line == number.Span.End.Line)
            {
                return new ImaginaryLiteralExpressionSyntax(number, NextToken());
            }

            var numberExpression = new LiteralExpressionSyntax(number);
            var startsQuantity = Current.Kind == TokenKind.Identifier &&
                                 Current.Span.Start.Line == numberExpression.Span.End.Line &&
                                 !(queryDepth != 0 &&
                                   Current.Text is "where" or "group" or "select" or "equals" or "from" or
                                       "join" or "into" or "let" or "on" or "by" or "orderby" or
                                       "ascending" or "descending");
            if (startsQuantity)
                return ParseQuantityExpression(numberExpression);

            return numberExpression;
        }

        if (Current.Kind is TokenKind.String or TokenKind.TrueKeyword or TokenKind.FalseKeyword or TokenKind.NullKeyword)
            return new LiteralExpressionSyntax(NextToken());

        if (Current.Kind == TokenKind.TypeOfKeyword)
        {
            var operatorToken = NextToken();
            var open = MatchToken(TokenKind.OpenParenthesis, "SS2003", "Expected '(' after 'typeof'.");
            var type = ParseType();
            var close = MatchClosingToken(TokenKind.CloseParenthesis, ")");
            return new TypeOfExpressionSyntax(operatorToken, open, type, close);
        }

        // checked(...) and unchecked(...) raise groupingDepth for their operand, so it may span
        // lines.
        if (Current.Kind is TokenKind.CheckedKeyword or TokenKind.UncheckedKeyword)
        {
            var operatorToken = NextToken();
            var open = MatchToken(TokenKind.OpenParenthesis, "SS2003", "Expected '(' after '" + operatorToken.Text + "'.");
            groupingDepth++;
            var operand = ParseExpression();
            SkipCompletedExpressionNewLines();
            var close = MatchClosingToken(TokenKind.CloseParenthesis, ")");
            groupingDepth--;
            return new OverflowContextExpressionSyntax(operatorToken, open, operand, close);
        }

        // default alone is a default-value literal; 'default(T)' names the type.
        if (Current.Kind == TokenKind.DefaultKeyword)
        {
            var operatorToken = NextToken();
            if (Current.Kind != TokenKind.OpenParenthesis)
                return new DefaultValueExpressionSyntax(operatorToken, null, null, null);

            var open = NextToken();
            var type = ParseType();
            var close = MatchClosingToken(TokenKind.CloseParenthesis, ")");
            return new DefaultValueExpressionSyntax(operatorToken, open, type, close);
        }

        // Throw expression: code and message are binary expressions, so a conditional or
        // assignment cannot appear unparenthesized in either.
        if (Current.Kind == TokenKind.ThrowKeyword)
        {
            var operatorToken = NextToken();
            var errorCode = ParseBinaryExpression();
            var comma = MatchToken(TokenKind.Comma, "SS2003", "Expected ',' between the thrown error code and message.");
            SkipContinuationNewLines();
            var message = ParseBinaryExpression();
            return new ThrowExpressionSyntax(operatorToken, errorCode, comma, message);
        }

        if (Current.Kind == TokenKind.Identifier)
        {
            // from starts a query only when followed by 'x in' or 'Type x in'; otherwise it stays
            // an ordinary name.
            if (Current.Text == "from" &&
                ((Peek(1).Kind == TokenKind.Identifier && Peek(2).Kind == TokenKind.InKeyword) ||
                 (IsTypeKeyword(Peek(1).Kind) || Peek(1).Kind == TokenKind.Identifier) &&
                 Peek(2).Kind == TokenKind.Identifier && Peek(3).Kind == TokenKind.InKeyword))
            {
                return ParseQueryExpression();
            }
            // A bare identifier followed by '=>' is a single-parameter lambda.
            if (Peek(1).Kind == TokenKind.FatArrow)
                return ParseSingleParameterLambda();
            return new NameExpressionSyntax(NextToken());
        }

        // A type keyword followed by '.' is read as a name, so 'int.Parse(...)' continues through
        // postfix member access.
        if (IsTypeKeyword(Current.Kind) && Peek(1).Kind == TokenKind.Dot)
            return new NameExpressionSyntax(NextToken());

        if (Current.Kind == TokenKind.NewKeyword)
        {
            var keyword = NextToken();
            // 'new { ... }' is an anonymous object.
            if (Current.Kind == TokenKind.OpenBrace)
                return ParseAnonymousObjectCreation(keyword);
            // Only the names Action and Func create delegates, each with one target expression, as
            // in 'new Action(run)'.
            if (Current.Kind == TokenKind.Identifier && Current.Text is "Action" or "Func")
            {
                var delegateType = ParseType();
                var delegateOpen = MatchToken(TokenKind.OpenParenthesis, "SS2003", "Expected '(' after the delegate type.");
                var target = ParseExpression();
                var delegateClose = MatchClosingToken(TokenKind.CloseParenthesis, ")");
                return new DelegateCreationExpressionSyntax(keyword, delegateType, delegateOpen, target, delegateClose);
            }
            // Array creation takes a single-token element type: 'new int[3]', 'new int[] { 1, 2 }'
            // or 'new int[2] { 1, 2 }'; the length may be omitted.
            if (IsTypeToken(Current.Kind) && Peek(1).Kind == TokenKind.OpenBracket)
            {
                var elementType = new TypeSyntax(NextToken(), [], [], []);
                var openBracket = NextToken();
                ExpressionSyntax? length = Current.Kind == TokenKind.CloseBracket ? null : ParseExpression();
                var closeBracket = MatchClosingToken(TokenKind.CloseBracket, "]");
                var initializers = new List<ExpressionSyntax>();
                SyntaxToken? initializerCloseBrace = null;
                if (Current.Kind == TokenKind.OpenBrace)
                {
                    NextToken(); SkipNewLines();
                    while (Current.Kind is not TokenKind.CloseBrace and not TokenKind.EndOfFile)
                    {
                        initializers.Add(ParseExpression());
                        SkipCompletedExpressionNewLines();
                        if (Current.Kind != TokenKind.Comma) break;
                        NextToken(); SkipNewLines();
                    }
                    initializerCloseBrace = MatchClosingToken(TokenKind.CloseBrace, "}");
                }
                return new NewArrayExpressionSyntax(keyword, elementType, openBracket, length,
                                                    closeBracket, initializers.AsReadOnly(), initializerCloseBrace);
            }

            // Any other new requires 'Name(args)', optionally followed by an initializer block.
            var constructorName = MatchToken(TokenKind.Identifier, "SS2002", "Expected a constructible type name after 'new'.");
            var constructor = ParseCallExpression(new NameExpressionSyntax(constructorName));
            if (Current.Kind != TokenKind.OpenBrace)
                return new NewExpressionSyntax(keyword, constructor);

            NextToken();
            var initializerMembers = new List<ObjectInitializerMemberSyntax>();
            var collectionElements = new List<ExpressionSyntax>();
            SkipNewLines();
            // The first entry decides the block's kind: 'X = value' makes every entry a member
            // initializer, anything else makes every entry a collection element, as in 'new Bag()
            // { 1, 2 }'.
            var memberInitializer = Current.Kind == TokenKind.Identifier && Peek(1).Kind == TokenKind.Equals;
            while (Current.Kind is not TokenKind.CloseBrace and not TokenKind.EndOfFile)
            {
                if (memberInitializer)
                {
                    var member = MatchToken(
                        TokenKind.Identifier,
                        "SS2002",
                        "Expected a field or property name in the object initializer.");
                    var equals = MatchToken(
                        TokenKind.Equals,
                        "SS2003",
                        "Expected '=' after the initialized member name.");
                    var value = ParseExpression();
                    initializerMembers.Add(new ObjectInitializerMemberSyntax(member, equals, value));
                }
                else
                    collectionElements.Add(ParseExpression());

                SkipCompletedExpressionNewLines();
                if (Current.Kind != TokenKind.Comma)
                    break;
                NextToken();
                SkipNewLines();
            }
            var closeBrace = MatchClosingToken(TokenKind.CloseBrace, "}");
            return new NewExpressionSyntax(
                keyword,
                constructor,
                initializerMembers.AsReadOnly(),
                collectionElements.AsReadOnly(),
                closeBrace);
        }

        // 'delegate (params) { }' is an anonymous method.
        if (Current.Kind == TokenKind.DelegateKeyword)
            return ParseAnonymousMethod();

        // '(' is tried as a lambda, then as a cast, then as a parenthesized or tuple expression;
        // both tests are pure lookahead.
        if (Current.Kind == TokenKind.OpenParenthesis)
        {
            if (IsParenthesizedLambda())
                return ParseParenthesizedLambda();
            if (IsCastTypeInParentheses())
                return ParseCastExpression();
            return ParseParenthesizedExpression();
        }
        if (Current.Kind == TokenKind.OpenBracket)
            return ParseBracketedExpression();

        SyntaxToken token;
        if (Current.Kind is TokenKind.EndOfFile or TokenKind.NewLine or TokenKind.CloseParenthesis or TokenKind.CloseBracket or TokenKind.CloseBrace or TokenKind.Comma or TokenKind.Semicolon)
        {
            token = MissingToken(TokenKind.Identifier);
        }
        else
        {
            token = NextToken();
        }

        Report("SS2001", "Expected an expression.", CurrentOrTokenSpan(token));
        return new ErrorExpressionSyntax(token);
    }

    /// <summary>
    /// Parses 'new { Name = value, p.Age, count }'. Explicit members take the written name. A
    /// projection takes its name from a simple name or from the last member of an access, so p.Age
    /// is named Age; other projections are reported and named with a missing token. A trailing
    /// comma before '}' is accepted.
    /// </summary>
    private AnonymousObjectCreationExpressionSyntax ParseAnonymousObjectCreation(SyntaxToken keyword)
    {
        var openBrace = NextToken();
        groupingDepth++;
        var members = new List<AnonymousObjectMemberSyntax>();
        SkipNewLines();
        while (Current.Kind is not TokenKind.CloseBrace and not TokenKind.EndOfFile)
        {
            if (Current.Kind == TokenKind.Identifier && Peek(1).Kind == TokenKind.Equals)
            {
                var name = NextToken(); var equals = NextToken();
                SkipContinuationNewLines();
                members.Add(new AnonymousObjectMemberSyntax(name, equals, ParseExpression(), false));
            }
            else
            {
                var value = ParseExpression();
                var inferred = value is NameExpressionSyntax name ? name.IdentifierToken :
                               value is MemberAccessExpressionSyntax member ? member.Name : null;
                if (inferred is null)
                {
                    Report(
                        "SS2008",
                        "An anonymous-object projection must be a name or member access; use 'Name = expression' for other values.",
                        value.Span);
                    inferred = MissingToken(TokenKind.Identifier);
                }
                members.Add(new AnonymousObjectMemberSyntax(inferred, null, value, true));
            }

            SkipCompletedExpressionNewLines();
            if (Current.Kind != TokenKind.Comma) break;
            NextToken(); SkipNewLines();
            if (Current.Kind == TokenKind.CloseBrace) break;
        }
        var close = MatchClosingToken(TokenKind.CloseBrace, "}"); groupingDepth--;
        return new AnonymousObjectCreationExpressionSyntax(keyword, openBrace, members.AsReadOnly(), close);
    }

    /// <summary>
    /// Splits the token's value text into literal pieces and holes; '{{' and '}}' are literal
    /// braces, and a lone '}' is reported and kept. Each hole is split into expression, alignment
    /// and format. The expression is then parsed by a fresh Parser as a synthetic let initializer,
    /// so nested strings, calls and lambdas use the full grammar. For value text a{x,5:F2}b the
    /// result is text a and b, expression x, alignment 5, format F2.
    /// </summary>
    private InterpolatedStringExpressionSyntax ParseInterpolatedString(SyntaxToken token)
    {
        var inner = token.ValueText ?? string.Empty;
        var text = new List<string>();
        var expressions = new List<ExpressionSyntax>();
        var alignments = new List<int?>();
        var formats = new List<string?>();
        var literal = new StringBuilder();
        var index = 0;
        while (index < inner.Length)
        {
            if (inner[index] == '{' && index + 1 < inner.Length && inner[index + 1] == '{')
            {
                literal.Append('{');
                index += 2;
                continue;
            }
            if (inner[index] == '}' && index + 1 < inner.Length && inner[index + 1] == '}')
            {
                literal.Append('}');
                index += 2;
                continue;
            }
            if (inner[index] == '}')
            {
                Report(
                    "SS2008",
                    "An interpolated string contains an unmatched closing brace; use '}}' for literal text.",
                    token.Span);
                literal.Append('}');
                index++;
                continue;
            }
            if (inner[index] != '{')
            {
                literal.Append(inner[index++]);
                continue;
            }

            text.Add(DecodeInterpolatedText(literal.ToString()));
            literal.Clear();
            // Brace depth is counted only outside quoted text, and a backslash skips the next
            // character, so escaped quotes do not flip the quote state. On reaching the closing
            // '}' the index stays on it, so start..index excludes it.
            var start = index = index + 1;
            var depth = 1;
            var quote = false;
            while (index < inner.Length && depth != 0)
            {
                var current = inner[index];
                if (current == '\\')
                    index += Math.Min(2, inner.Length - index);
                else if (current == '"')
                {
                    quote = !quote;
                    index++;
                }
                else
                {
                    if (!quote && current == '{') depth++;
                    else if (!quote && current == '}') depth--;
                    if (depth != 0) index++;
                }
            }
            // An unclosed hole ends the scan; the remaining text is dropped and the lists are
            // padded below.
            if (depth != 0)
            {
                Report("SS2008", "An interpolated string expression is missing its closing '}'.", token.Span);
                expressions.Add(new ErrorExpressionSyntax(token));
                break;
            }

            var item = inner[start..index].Trim();
            index++;
            if (item.Length == 0)
            {
                Report("SS2008", "An interpolation must contain an expression.", token.Span);
                expressions.Add(new ErrorExpressionSyntax(token));
                alignments.Add(null);
                formats.Add(null);
                continue;
            }
            SplitInterpolationItem(item, token, out var expressionText, out var alignment, out var format);
            // Positions in the sub-parse refer to the synthetic source, so any of its errors, or a
            // first statement that is not a declaration, is reported once at the string token's
            // span, carrying only the first message.
            var subLexer = new Lexer("let __interpolation=" + expressionText + "\n");
            var subLex = subLexer.Lex();
            var subParse = new Parser(subLex).Parse();
            if (subParse.Diagnostics.Count > 0 ||
                subParse.Root.Statements.FirstOrDefault() is not VariableDeclarationSyntax declaration)
            {
                var detail = subParse.Diagnostics.FirstOrDefault()?.Message ?? "Expected one expression.";
                Report("SS2008", "Invalid interpolation expression. " + detail, token.Span);
                expressions.Add(new ErrorExpressionSyntax(token));
            }
            else
            {
                expressions.Add(declaration.Initializer);
            }
            alignments.Add(alignment);
            formats.Add(format);
        }
        // The final literal piece is always added, so text has one more entry than expressions and
        // piece i precedes hole i; the padding loops restore that shape after an early break.
        text.Add(DecodeInterpolatedText(literal.ToString()));
        while (text.Count <= expressions.Count) text.Add(string.Empty);
        while (alignments.Count < expressions.Count) alignments.Add(null);
        while (formats.Count < expressions.Count) formats.Add(null);
        return new InterpolatedStringExpressionSyntax(token, text.AsReadOnly(),
                                                      expressions.AsReadOnly(), alignments.AsReadOnly(), formats.AsReadOnly());
    }

    /// <summary>
    /// Finds the first top-level comma (alignment) and colon (format), ignoring those inside
    /// parentheses, brackets, braces and string literals. A '?' not part of '??' or '?.' counts as
    /// a pending ternary, and the next top-level ':' pairs with it instead of starting a format.
    /// For 'flag ? a : b,10:N0' the expression is 'flag ? a : b', the alignment 10 and the format
    /// N0.
    /// </summary>
    private void SplitInterpolationItem(
        string item,
        SyntaxToken token,
        out string expression,
        out int? alignment,
        out string? format)
    {
        var comma = -1;
        var colon = -1;
        var depth = 0;
        var squareDepth = 0;
        var braceDepth = 0;
        var ternaryQuestions = 0;
        var inString = false;
        for (var index = 0; index < item.Length; index++)
        {
            var current = item[index];
            if (current == '\\') { index++; continue; }
            if (current == '"') { inString = !inString; continue; }
            if (inString) continue;
            if (current == '(') depth++;
            else if (current == ')') depth--;
            else if (current == '[') squareDepth++;
            else if (current == ']') squareDepth--;
            else if (current == '{') braceDepth++;
            else if (current == '}') braceDepth--;
            else if (depth == 0 && squareDepth == 0 && braceDepth == 0 && current == '?' &&
                     (index == 0 || item[index - 1] != '?') &&
                     (index + 1 >= item.Length || (item[index + 1] is not '.' and not '?')))
                ternaryQuestions++;
            else if (depth == 0 && squareDepth == 0 && braceDepth == 0 && current == ':')
            {
                // Scanning stops at the format colon, so commas and colons inside the format, as
                // in 0,0, stay part of the format text.
                if (ternaryQuestions != 0) { ternaryQuestions--; continue; }
                colon = index;
                break;
            }
            else if (depth == 0 && squareDepth == 0 && braceDepth == 0 &&
                     ternaryQuestions == 0 && current == ',' && comma < 0)
                comma = index;
        }

        var expressionEnd = comma >= 0 ? comma : colon >= 0 ? colon : item.Length;
        expression = item[..expressionEnd].Trim();
        alignment = null;
        if (comma >= 0)
        {
            var alignmentEnd = colon >= 0 ? colon : item.Length;
            // Underscores are removed before parsing, so -1_0 reads as -10. Only a leading sign
            // and digits are accepted; a bad value is reported and alignment stays null.
            var text = item[(comma + 1)..alignmentEnd].Trim().Replace("_", string.Empty, StringComparison.Ordinal);
            if (!int.TryParse(text,
                              NumberStyles.AllowLeadingSign,
                              CultureInfo.InvariantCulture,
                              out var parsedAlignment))
                Report(
                    "SS2008",
                    "Interpolation alignment must be a compile-time signed integer.",
                    token.Span);
            else
                alignment = parsedAlignment;
        }
        format = colon >= 0 ? item[(colon + 1)..].Trim() : null;
        if (format?.Length == 0)
            Report("SS2008", "Interpolation format specifier cannot be empty.", token.Span);
    }

    /// <summary>
    /// The raw text is wrapped in double quotes; if lexing yields no string token, the raw text is
    /// returned undecoded.
    /// </summary>
    private static string DecodeInterpolatedText(string raw)
    {
        // Delegate escape decoding to the regular lexer so interpolation does
        // not become another brittle copy of the string-literal grammar.
        var lexer = new Lexer("\"" + raw + "\"");
        var lexResult = lexer.Lex();
        return lexResult.Tokens.FirstOrDefault(item => item.Kind == TokenKind.String)?.ValueText ?? raw;
    }

    /// <summary>
    /// 'x =&gt; body': the parameter's type is a missing-token placeholder, and the span starts at
    /// the name.
    /// </summary>
    private LambdaExpressionSyntax ParseSingleParameterLambda()
    {
        var placeholderType = new TypeSyntax(MissingToken(TokenKind.Identifier), [], [], []);
        var name = NextToken();
        var parameter = new ParameterSyntax(
            placeholderType,
            name,
            null);
        var arrow = NextToken();
        return ParseLambdaBody([parameter], arrow, name.Span.Start);
    }

    /// <summary>
    /// delegate, an optional typed parameter list, then a required block. Without a block it
    /// reports and returns a lambda with an empty missing-brace body spanning only the keyword.
    /// IsParenthesized records whether a parameter list was written.
    /// </summary>
    private LambdaExpressionSyntax ParseAnonymousMethod()
    {
        var keyword = NextToken();
        var hasParameterList = Current.Kind == TokenKind.OpenParenthesis;
        var parameters = new List<ParameterSyntax>();
        if (hasParameterList)
        {
            NextToken();
            while (Current.Kind is not TokenKind.CloseParenthesis and not TokenKind.EndOfFile)
            {
                var modifier = Current.Kind is TokenKind.InKeyword or TokenKind.OutKeyword or TokenKind.RefKeyword
                    ? NextToken()
                    : null;
                var type = ParseType();
                var name = MatchToken(
                    TokenKind.Identifier,
                    "SS2002",
                    "Expected an anonymous-method parameter name.");
                parameters.Add(new ParameterSyntax(type, name, modifier));
                if (Current.Kind != TokenKind.Comma)
                    break;
                NextToken();
            }
            MatchClosingToken(TokenKind.CloseParenthesis, ")");
        }
        if (Current.Kind != TokenKind.OpenBrace)
        {
            Report("SS2003", "An anonymous method requires a block body.", Current.Span);
            var missingStart = MissingToken(TokenKind.OpenBrace);
            var missingEnd = MissingToken(TokenKind.CloseBrace);
            var missingBody = new BlockStatementSyntax(missingStart, [], missingEnd);
            return new LambdaExpressionSyntax(parameters.AsReadOnly(), keyword, null, missingBody,
                new SourceSpan(keyword.Span.Start, keyword.Span.End), hasExplicitParameterList: hasParameterList);
        }
        var block = ParseBlockStatement();
        return new LambdaExpressionSyntax(parameters.AsReadOnly(), keyword, null, block,
            new SourceSpan(keyword.Span.Start, block.Span.End), hasExplicitParameterList: hasParameterList);
    }

    /// <summary>
    /// 'from [Type] x in source' followed by the clauses in ParseQueryBody. queryDepth stays raised
    /// for the whole query and is restored in finally, so in 'from x in xs where x &gt; 5 select x'
    /// the '5 select' pair is not read as a quantity.
    /// </summary>
    private QueryExpressionSyntax ParseQueryExpression()
    {
        queryDepth++;
        try
        {
            var keyword = NextToken();
            // A range type is present when a type keyword follows, or when two identifiers come
            // before in, as in 'from Point p in'.
            var includesType = IsTypeKeyword(Current.Kind) ||
                Current.Kind == TokenKind.Identifier && Peek(1).Kind == TokenKind.Identifier &&
                Peek(2).Kind == TokenKind.InKeyword;
            var rangeType = includesType ? ParseType() : null;
            var range = MatchToken(TokenKind.Identifier, "SS2002", "Expected a query range-variable name.");
            var inKeyword = MatchToken(TokenKind.InKeyword, "SS2003", "Expected 'in' after the query range variable.");
            var source = ParseExpression();
            return ParseQueryBody(keyword, rangeType, range, inKeyword, source);
        }
        finally
        {
            queryDepth--;
        }
    }

    /// <summary>
    /// Clauses are read in a fixed order: any from or join clauses, then let clauses, at most one
    /// where, an optional orderby list, and a required select or 'group ... by'. A trailing 'into
    /// name' continues by recursion, feeding the completed query in as the source of a new body,
    /// with the into token serving as both its from and its in token.
    /// </summary>
    private QueryExpressionSyntax ParseQueryBody(
        SyntaxToken from,
        TypeSyntax? rangeType,
        SyntaxToken range,
        SyntaxToken inKeyword,
        ExpressionSyntax source)
    {
        var additionalFrom = new List<QueryFromSyntax>();
        while (Current.Kind == TokenKind.Identifier &&
               Current.Text is "from" or "join")
        {
            var joinLike = NextToken();
            var additionalType = IsTypeKeyword(Current.Kind) || Current.Kind == TokenKind.Identifier &&
                Peek(1).Kind == TokenKind.Identifier && Peek(2).Kind == TokenKind.InKeyword
                ? ParseType() : null;
            var additionalRange = MatchToken(TokenKind.Identifier, "SS2002", "Expected a query range-variable name.");
            var additionalIn = MatchToken(TokenKind.InKeyword, "SS2003", "Expected 'in' after the query range variable.");
            var additionalSource = ParseExpression();

            // 'join x in ys on a equals b [into g]'; on, equals and into are contextual
            // identifiers recognized by their text.
            if (joinLike.Text == "join")
            {
                var on = Current.Kind == TokenKind.Identifier && Current.Text == "on"
                    ? NextToken()
                    : MatchToken(TokenKind.Identifier, "SS2003", "Expected 'on' in a query join.");
                var outerKey = ParseExpression();
                var equals = Current.Kind == TokenKind.Identifier && Current.Text == "equals"
                    ? NextToken() : MatchToken(TokenKind.Identifier, "SS2003", "Expected 'equals' in a query join.");
                var innerKey = ParseExpression();
                SyntaxToken? into = null;
                SyntaxToken? groupRange = null;
                if (Current.Kind == TokenKind.Identifier && Current.Text == "into")
                {
                    into = NextToken();
                    groupRange = MatchToken(TokenKind.Identifier, "SS2002", "Expected a group variable after 'into'.");
                }
                additionalFrom.Add(new QueryFromSyntax(
                    joinLike, additionalType, additionalRange, additionalIn, additionalSource,
                    on, outerKey, equals, innerKey, into, groupRange));
            }
            else additionalFrom.Add(new QueryFromSyntax(
                joinLike, additionalType, additionalRange, additionalIn, additionalSource,
                null, null, null, null, null, null));
        }

        var lets = new List<QueryLetSyntax>();
        // let may arrive as the let keyword or as an identifier spelled let.
        while (Current.Kind == TokenKind.LetKeyword ||
               (Current.Kind == TokenKind.Identifier && Current.Text == "let"))
        {
            var keyword = NextToken();
            var name = MatchToken(
                TokenKind.Identifier,
                "SS2002",
                "Expected a query let-variable name.");
            var equals = MatchToken(
                TokenKind.Equals,
                "SS2003",
                "Expected '=' in a query let clause.");
            var value = ParseExpression();
            lets.Add(new QueryLetSyntax(keyword, name, equals, value));
        }

        SyntaxToken? whereKeyword = null;
        ExpressionSyntax? whereClause = null;
        if (Current.Kind == TokenKind.Identifier && Current.Text == "where")
        {
            whereKeyword = NextToken();
            whereClause = ParseExpression();
        }

        SyntaxToken? orderByKeyword = null;
        var orderings = new List<QueryOrderingSyntax>();
        if (Current.Kind == TokenKind.Identifier && Current.Text == "orderby")
        {
            orderByKeyword = NextToken();
            while (true)
            {
                var key = ParseExpression();
                // Each ordering key may be followed by ascending or descending, and commas
                // separate keys.
                SyntaxToken? direction = Current.Kind == TokenKind.Identifier && Current.Text is "ascending" or "descending"
                    ? NextToken()
                    : null;
                orderings.Add(new QueryOrderingSyntax(key, direction));
                if (Current.Kind != TokenKind.Comma)
                    break;
                NextToken();
            }
        }

        SyntaxToken selectKeyword;
        ExpressionSyntax query;
        if (Current.Kind == TokenKind.Identifier && Current.Text == "group")
        {
            selectKeyword = NextToken();
            var element = ParseExpression();
            var byKeyword = Current.Kind == TokenKind.Identifier && Current.Text == "by"
                ? NextToken() : MatchToken(TokenKind.Identifier, "SS2003", "Expected 'by' in a query grouping.");
            var key = ParseExpression();
            query = new QueryGroupingExpressionSyntax(selectKeyword, element, byKeyword, key);
        }
        else
        {
            selectKeyword = Current.Kind == TokenKind.Identifier && Current.Text == "select" ? NextToken()
                : MatchToken(TokenKind.Identifier, "SS2003", "A query expression must end with 'select' or 'group'.");
            query = ParseExpression();
        }

        var complete = new QueryExpressionSyntax(
            from, rangeType, range, inKeyword, source, whereKeyword, whereClause,
            additionalFrom.AsReadOnly(), lets.AsReadOnly(), orderByKeyword, orderings.AsReadOnly(), selectKeyword, query);
        if (Current.Kind == TokenKind.Identifier && Current.Text == "into")
        {
            var continuationKeyword = NextToken();
            var continuationRange = MatchToken(TokenKind.Identifier, "SS2002", "Expected a query continuation variable after 'into'.");
            return ParseQueryBody(continuationKeyword, null, continuationRange, continuationKeyword, complete);
        }
        return complete;
    }

    /// <summary>
    /// Pure lookahead from the '(' to its matching ')' by parenthesis depth; it is a lambda only
    /// when '=&gt;' comes right after. '(a, b) =&gt; a' and '(int x) =&gt; x' qualify, '(a + b)'
    /// does not, and end of file returns false.
    /// </summary>
    private bool IsParenthesizedLambda()
    {
        var depth = 0;
        var offset = 0;
        while (true)
        {
            var kind = Peek(offset).Kind;
            if (kind == TokenKind.OpenParenthesis)
                depth++;
            else if (kind == TokenKind.CloseParenthesis)
            {
                depth--;
                if (depth == 0)
                {
                    return Peek(offset + 1).Kind == TokenKind.FatArrow;
                }
            }
            else if (kind == TokenKind.EndOfFile)
                return false;

            offset++;
        }
    }

    /// <summary>
    /// Each parameter is either a bare name, when ',' or ')' follows, with a missing-type
    /// placeholder, or 'Type name'.
    /// </summary>
    private LambdaExpressionSyntax ParseParenthesizedLambda()
    {
        var openParenthesis = NextToken();
        var parameters = new List<ParameterSyntax>();
        while (Current.Kind is not TokenKind.CloseParenthesis and not TokenKind.EndOfFile)
        {
            if (Current.Kind == TokenKind.Identifier &&
                Peek(1).Kind is TokenKind.CloseParenthesis or TokenKind.Comma)
            {
                var placeholderType = new TypeSyntax(MissingToken(TokenKind.Identifier), [], [], []);
                parameters.Add(new ParameterSyntax(placeholderType, NextToken(), null));
            }
            else
            {
                var type = ParseType();
                var name = MatchToken(TokenKind.Identifier, "SS2002", "Expected a lambda parameter name.");
                parameters.Add(new ParameterSyntax(type, name, null));
            }

            if (Current.Kind != TokenKind.Comma)
                break;

            NextToken();
        }

        MatchClosingToken(TokenKind.CloseParenthesis, ")");
        var arrow = MatchToken(TokenKind.FatArrow, "SS2003", "Expected '=>' after lambda parameters.");
        return ParseLambdaBody(parameters.AsReadOnly(), arrow, openParenthesis.Span.Start);
    }

    /// <summary>
    /// '{' makes a block body; otherwise the body is one expression. The span starts at the given
    /// position and ends with the body.
    /// </summary>
    private LambdaExpressionSyntax ParseLambdaBody(
        IReadOnlyList<ParameterSyntax> parameters,
        SyntaxToken arrow,
        SourcePosition start)
    {
        if (Current.Kind == TokenKind.OpenBrace)
        {
            var body = ParseBlockStatement();
            return new LambdaExpressionSyntax(parameters, arrow, null, body,
                new SourceSpan(start, body.Span.End), hasExplicitParameterList: true);
        }

        var expression = ParseExpression();
        return new LambdaExpressionSyntax(parameters, arrow, expression, null,
            new SourceSpan(start, expression.Span.End), hasExplicitParameterList: true);
    }

    /// <summary>
    /// Associates unit identifiers with the immediately preceding numeric
    /// literal. Factors joined by <c>*</c> or <c>/</c>, such as <c>m/s</c>,
    /// are kept in order, each with an optional numeric exponent.
    /// </summary>
    private QuantityExpressionSyntax ParseQuantityExpression(
        LiteralExpressionSyntax number)
    {
        // Each factor records whether it divides, its unit name and an optional exponent; for '9.8
        // m/s^2' the factors are m, then s with divide set and exponent 2. A '*' or '/' followed
        // by an identifier is always taken as another factor, so '2 m * x' reads x as a unit. An
        // exponent is taken only when a number token directly follows '^'.
        var factors = new List<UnitTermSyntax>();
        var divideNext = false;

        while (Current.Kind == TokenKind.Identifier &&
               !(queryDepth != 0 &&
                 Current.Text is "where" or "group" or "select" or "equals" or "from" or
                     "join" or "into" or "let" or "on" or "by" or "orderby" or
                     "ascending" or "descending"))
        {
            var unit = NextToken();
            SyntaxToken? exponent = null;
            if (Current.Kind == TokenKind.Caret && Peek(1).Kind == TokenKind.Number)
            {
                NextToken();
                exponent = NextToken();
            }
            factors.Add(new UnitTermSyntax(divideNext, unit, exponent));

            if ((Current.Kind == TokenKind.Star || Current.Kind == TokenKind.Slash) &&
                Peek(1).Kind == TokenKind.Identifier)
            {
                divideNext = NextToken().Kind == TokenKind.Slash;
                continue;
            }

            break;
        }

        return new QuantityExpressionSyntax(number, factors.AsReadOnly());
    }

    /// <summary>
    /// One element gives a parenthesized expression; two or more, as in (1, 2), a tuple. The
    /// parentheses form a grouping, so elements may span lines.
    /// </summary>
    private ExpressionSyntax ParseParenthesizedExpression()
    {
        var openParenthesis = NextToken();
        groupingDepth++;
        SkipNewLines();
        var elements = new List<ExpressionSyntax>();
        var commas = new List<SyntaxToken>();
        elements.Add(ParseExpression());
        while (Current.Kind == TokenKind.Comma)
        {
            commas.Add(NextToken());
            SkipContinuationNewLines();
            elements.Add(ParseExpression());
            SkipCompletedExpressionNewLines();
        }
        SkipCompletedExpressionNewLines();
        var closeParenthesis = MatchClosingToken(TokenKind.CloseParenthesis, ")");
        groupingDepth--;
        if (elements.Count != 1)
            return new TupleExpressionSyntax(openParenthesis, elements.AsReadOnly(), commas.AsReadOnly(), closeParenthesis);

        return new ParenthesizedExpressionSyntax(openParenthesis, elements[0], closeParenthesis);
    }

    /// <summary>
    /// The operand is parsed at prefix level 11, so a cast binds tighter than most binary
    /// operators: '(Money)x * 2' casts x before multiplying, while '(Money)x ^ 2' casts 'x ^ 2'
    /// because ^ ranks above 11.
    /// </summary>
    private CastExpressionSyntax ParseCastExpression()
    {
        var openParenthesis = NextToken();
        var type = ParseType();
        var closeParenthesis = MatchClosingToken(TokenKind.CloseParenthesis, ")");
        var operand = ParseBinaryExpression(UnaryPrecedence(TokenKind.Minus));
        return new CastExpressionSyntax(openParenthesis, type, closeParenthesis, operand);
    }

    /// <summary>
    /// Recognizes the unambiguous prefix form `(identifier)`, where the
    /// identifier names a declared user type, from the ordinary parenthesized
    /// expression `(identifier)`. The lexer does not distinguish user type
    /// names from variables, so the set of declared type names must be known
    /// before a lookahead can decide.
    /// </summary>
    private bool IsCastTypeInParentheses()
    {
        // For '(Map<string, List<int>>)' the scan counts '>>' as two closes, so depth returns to
        // zero at the right token. After optional '[]' pairs and '?', a ')' must follow. '(x)'
        // with x not a declared type name is not a cast.
        var offset = 1;
        var typeKind = Peek(offset).Kind;
        if (!IsTypeToken(typeKind))
            return false;

        if (typeKind == TokenKind.Identifier && !declaredTypeNames.Contains(Peek(offset).Text))
            return false;

        offset++;
        if (Peek(offset).Kind == TokenKind.Less)
        {
            var depth = 0;
            do
            {
                var kind = Peek(offset++).Kind;
                if (kind == TokenKind.Less)
                    depth++;
                else if (kind == TokenKind.Greater)
                    depth--;
                else if (kind == TokenKind.GreaterGreater)
                    depth -= 2;
                else if (kind == TokenKind.GreaterGreaterGreater)
                    depth -= 3;
                else if (kind == TokenKind.EndOfFile)
                    return false;
            }
            while (depth > 0);
        }

        while (Peek(offset).Kind == TokenKind.OpenBracket &&
               Peek(offset + 1).Kind == TokenKind.CloseBracket)
        {
            offset += 2;
        }

        if (Peek(offset).Kind == TokenKind.QuestionMark)
            offset++;

        return Peek(offset).Kind == TokenKind.CloseParenthesis;
    }

    /// <summary>
    /// Reads '(args)' with the '(' as the current token. Each argument may carry in, out or ref,
    /// and argumentModifiers stays index-aligned with arguments, holding null where there is none.
    /// A trailing comma is accepted. Parsing stops early at a line that looks like a new statement,
    /// so 'print(a' followed by a line 'let b = 1' reports the missing ')' instead of taking in the
    /// next statement.
    /// </summary>
    private CallExpressionSyntax ParseCallExpression(ExpressionSyntax callee)
    {
        var openParenthesis = NextToken();
        groupingDepth++;
        var arguments = new List<ExpressionSyntax>();
        var argumentModifiers = new List<SyntaxToken?>();
        var commas = new List<SyntaxToken>();
        SkipNewLines();
        while (Current.Kind is not TokenKind.CloseParenthesis and not TokenKind.EndOfFile)
        {
            if (IsRecoveryStatementBoundary() || IsClosingDelimiter(Current.Kind))
                break;

            // Arguments keep their explicit in/out/ref call modifier.
            argumentModifiers.Add(Current.Kind is TokenKind.InKeyword or TokenKind.OutKeyword or TokenKind.RefKeyword
                ? NextToken()
                : null);
            arguments.Add(ParseExpression());
            SkipCompletedExpressionNewLines();

            if (IsRecoveryStatementBoundary() || (IsClosingDelimiter(Current.Kind) && Current.Kind != TokenKind.CloseParenthesis))
                break;

            if (Current.Kind == TokenKind.Comma)
            {
                commas.Add(NextToken());
                SkipNewLines();
                if (Current.Kind == TokenKind.CloseParenthesis)
                    break;
                continue;
            }

            // An unexpected token is reported, then tokens are skipped up to the next ',' or ')',
            // so the remaining arguments are still parsed.
            if (Current.Kind is not TokenKind.CloseParenthesis and not TokenKind.EndOfFile)
            {
                Report("SS2008", "Expected ',' or ')' after the function argument.", Current.Span);
                SynchronizeDelimitedList(TokenKind.CloseParenthesis);
                if (Current.Kind == TokenKind.Comma)
                {
                    commas.Add(NextToken());
                    SkipNewLines();
                }
            }
        }

        var closeParenthesis = MatchClosingToken(TokenKind.CloseParenthesis, ")");
        groupingDepth--;
        return new CallExpressionSyntax(
            callee,
            openParenthesis,
            arguments.AsReadOnly(),
            argumentModifiers.AsReadOnly(),
            commas.AsReadOnly(),
            closeParenthesis);
    }

    /// <summary>
    /// '[a, b, c]' with the same separator, trailing-comma and recovery rules as call arguments.
    /// </summary>
    private BracketedExpressionSyntax ParseBracketedExpression()
    {
        var openBracket = NextToken();
        groupingDepth++;
        var elements = new List<ExpressionSyntax>();
        var commas = new List<SyntaxToken>();
        SkipNewLines();
        while (Current.Kind is not TokenKind.CloseBracket and not TokenKind.EndOfFile)
        {
            if (IsRecoveryStatementBoundary() || IsClosingDelimiter(Current.Kind))
                break;

            elements.Add(ParseExpression());
            SkipCompletedExpressionNewLines();

            if (IsRecoveryStatementBoundary() || (IsClosingDelimiter(Current.Kind) && Current.Kind != TokenKind.CloseBracket))
                break;

            if (Current.Kind == TokenKind.Comma)
            {
                commas.Add(NextToken());
                SkipNewLines();
                if (Current.Kind == TokenKind.CloseBracket)
                    break;
                continue;
            }

            if (Current.Kind is not TokenKind.CloseBracket and not TokenKind.EndOfFile)
            {
                Report("SS2008", "Expected ',' or ']' after the bracketed element.", Current.Span);
                SynchronizeDelimitedList(TokenKind.CloseBracket);
                if (Current.Kind == TokenKind.Comma)
                {
                    commas.Add(NextToken());
                    SkipNewLines();
                }
            }
        }

        var closeBracket = MatchClosingToken(TokenKind.CloseBracket, "]");
        groupingDepth--;
        return new BracketedExpressionSyntax(openBracket, elements.AsReadOnly(), commas.AsReadOnly(), closeBracket);
    }

    /// <summary>
    /// Called after a token that needs more input, such as a binary operator, '=', ',' or '?'.
    /// Inside a grouping every newline goes. Outside, newlines are skipped only when the next line
    /// starts like an expression, so 'let x = 1 +' followed by '2' continues, while a line starting
    /// with '}' is left for the statement loop.
    /// </summary>
    private void SkipContinuationNewLines()
    {
        if (groupingDepth > 0)
        {
            SkipNewLines();
            return;
        }

        var offset = 0;
        while (Peek(offset).Kind == TokenKind.NewLine)
            offset++;

        if (offset > 0 && CanStartExpression(Peek(offset).Kind))
            SkipNewLines();
    }

    private void SkipNewLines()
    {
        while (Current.Kind == TokenKind.NewLine)
            NextToken();
    }

    /// <summary>
    /// Called after a complete operand. Newlines are skipped only when the next non-newline token
    /// continues or closes the construct: a binary operator, '(', ')', ']', ',' or end of file.
    /// Otherwise the newline stays for boundary checks, so inside parentheses 'a' then '+ b' on the
    /// next line join, but 'a' then 'let ...' do not.
    /// </summary>
    private void SkipCompletedExpressionNewLines()
    {
        var offset = 0;
        while (Peek(offset).Kind == TokenKind.NewLine)
            offset++;

        var nextKind = Peek(offset).Kind;
        if (offset > 0 &&
            (BinaryPrecedence(nextKind) != 0 || nextKind is
                TokenKind.EndOfFile or TokenKind.OpenParenthesis or TokenKind.CloseParenthesis or
                TokenKind.CloseBracket or TokenKind.Comma))
        {
            SkipNewLines();
        }
    }

    /// <summary>
    /// Consumes runs of newlines and semicolons where statements or members may be separated by
    /// either.
    /// </summary>
    private void SkipStatementSeparators()
    {
        while (Current.Kind is TokenKind.NewLine or TokenKind.Semicolon)
            NextToken();
    }

    /// <summary>
    /// Error recovery: discards tokens up to the next newline, semicolon, terminator or end of
    /// file, leaving that token unconsumed.
    /// </summary>
    private void SynchronizeStatement(TokenKind terminator)
    {
        while (Current.Kind is not TokenKind.NewLine and not TokenKind.Semicolon
               && Current.Kind != terminator && Current.Kind is not TokenKind.EndOfFile)
        {
            NextToken();
        }
    }

    /// <summary>
    /// Discards tokens up to a ',' or the given closer, consuming neither; unlike statement
    /// recovery it crosses newlines.
    /// </summary>
    private void SynchronizeDelimitedList(TokenKind closingKind)
    {
        while (Current.Kind is not TokenKind.Comma and not TokenKind.EndOfFile
               && Current.Kind != closingKind)
        {
            NextToken();
        }
    }

    /// <summary>
    /// Consumes and returns the current token when it has the expected kind. Otherwise it reports
    /// at the current token and returns a zero-width missing token without consuming anything, so
    /// callers continue and the tree keeps a slot for the absent token.
    /// </summary>
    private SyntaxToken MatchToken(TokenKind kind, string code, string message)
    {
        if (Current.Kind == kind)
            return NextToken();

        Report(code, message, Current.Span);
        return MissingToken(kind);
    }

    /// <summary>
    /// Closes a generic list. Shift tokens '&gt;&gt;' and '&gt;&gt;&gt;' arrive as one token, so
    /// the first '&gt;' is returned and the rest stored in splitGreater as the new current token.
    /// In 'List&lt;List&lt;int&gt;&gt;' the inner list returns '&gt;' from '&gt;&gt;' and the outer
    /// list matches the stored '&gt;'; '&gt;&gt;&gt;' leaves a '&gt;&gt;' that the next close
    /// splits again. The first half is given a width of one column.
    /// </summary>
    private SyntaxToken MatchTypeArgumentClose(string message)
    {
        if (Current.Kind is TokenKind.GreaterGreater or TokenKind.GreaterGreaterGreater)
        {
            var combined = NextToken();
            var firstEnd = new SourcePosition(
                combined.Span.Start.Offset + 1,
                combined.Span.Start.Line,
                combined.Span.Start.Column + 1);
            var first = new SyntaxToken(
                TokenKind.Greater,
                ">",
                new SourceSpan(combined.Span.Start, firstEnd));
            splitGreater = combined.Kind == TokenKind.GreaterGreaterGreater
                ? new SyntaxToken(
                    TokenKind.GreaterGreater,
                    ">>",
                    new SourceSpan(firstEnd, combined.Span.End))
                : new SyntaxToken(
                    TokenKind.Greater,
                    ">",
                    new SourceSpan(firstEnd, combined.Span.End));
            return first;
        }

        return MatchToken(TokenKind.Greater, "SS2004", message);
    }

    /// <summary>
    /// Gives every missing closer of '()', '[]' or '{}' the same message.
    /// </summary>
    private SyntaxToken MatchClosingToken(TokenKind kind, string text)
    {
        return MatchToken(kind, "SS2004", "Expected '" + text + "' to close the preceding delimiter.");
    }

    /// <summary>
    /// The missing token is empty, zero-width at the current token's start and flagged as missing.
    /// </summary>
    private SyntaxToken MissingToken(TokenKind kind)
    {
        var position = Current.Span.Start;
        return new SyntaxToken(kind, string.Empty, new SourceSpan(position, position), null, true);
    }

    /// <summary>
    /// Missing tokens have zero width, so errors about them point at the current token instead.
    /// </summary>
    private SourceSpan CurrentOrTokenSpan(SyntaxToken token)
    {
        return token.IsMissing ? Current.Span : token.Span;
    }

    /// <summary>
    /// Every parser diagnostic is reported as an error.
    /// </summary>
    private void Report(string code, string message, SourceSpan span)
    {
        diagnostics.Add(new Diagnostic(code, DiagnosticSeverity.Error, message, span));
    }

    /// <summary>
    /// All prefix operators share level 11, the same level as '*', '/' and '%'.
    /// </summary>
    private int UnaryPrecedence(TokenKind kind)
    {
        return kind is TokenKind.AwaitKeyword or TokenKind.Bang or TokenKind.Plus or TokenKind.Minus or
            TokenKind.Tilde or TokenKind.PlusPlus or TokenKind.MinusMinus ? 11 : 0;
    }

    /// <summary>
    /// Higher binds tighter, and 0 means not a binary operator, which ends a binary expression. ^
    /// ranks highest at 12, and relational operators share level 8 with is and as. '||' and the
    /// range operators share 2, so 'a .. b || c' groups left to right as (a .. b) || c.
    /// </summary>
    private int BinaryPrecedence(TokenKind kind)
    {
        return kind switch
        {
            TokenKind.Star or TokenKind.Slash or TokenKind.Percent => 11,
            TokenKind.Caret => 12,
            TokenKind.Plus or TokenKind.Minus => 10,
            TokenKind.LessLess or TokenKind.GreaterGreater or TokenKind.GreaterGreaterGreater => 9,
            TokenKind.Less or TokenKind.LessEquals or TokenKind.Greater or TokenKind.GreaterEquals or TokenKind.IsKeyword or TokenKind.AsKeyword => 8,
            TokenKind.QuestionQuestion => 1,
            TokenKind.PipePipe => 2,
            TokenKind.DotDot or TokenKind.DotDotEquals => 2,
            TokenKind.AmpersandAmpersand => 3,
            TokenKind.Pipe => 4,
            TokenKind.Ampersand => 6,
            TokenKind.EqualsEquals or TokenKind.BangEquals => 7,
            _ => 0
        };
    }

    /// <summary>
    /// Starts that let SkipContinuationNewLines join the next line; any other token, such as '}' or
    /// let, leaves the newline in place as a separator.
    /// </summary>
    private bool CanStartExpression(TokenKind kind)
    {
        return kind is TokenKind.Identifier or TokenKind.Number or TokenKind.String or
            TokenKind.TrueKeyword or TokenKind.FalseKeyword or TokenKind.CheckedKeyword or
            TokenKind.UncheckedKeyword or TokenKind.NewKeyword or TokenKind.OpenParenthesis or
            TokenKind.OpenBracket or TokenKind.Plus or TokenKind.PlusPlus or TokenKind.Minus or
            TokenKind.MinusMinus or TokenKind.Bang;
    }

    /// <summary>
    /// Operators that make a statement, or an expression where allowed, into an assignment: =, +=,
    /// -=, *=, /= and ??=.
    /// </summary>
    private bool IsAssignmentOperator(TokenKind kind)
    {
        return kind is TokenKind.Equals or TokenKind.PlusEquals or TokenKind.MinusEquals or TokenKind.StarEquals or TokenKind.SlashEquals or TokenKind.QuestionQuestionEquals;
    }

    /// <summary>
    /// Statement keywords that never start an expression. IsRecoveryStatementBoundary uses the set
    /// to stop list parsing at the next line, and ParseStatement reports those no earlier test
    /// claimed.
    /// </summary>
    private bool IsUnsupportedStatementKeyword(TokenKind kind)
    {
        return kind is TokenKind.FunctionKeyword or TokenKind.TryKeyword or TokenKind.ThrowKeyword or
            TokenKind.ExportKeyword or TokenKind.ExternKeyword or TokenKind.ReturnKeyword or
            TokenKind.IfKeyword or TokenKind.ElseKeyword or
            TokenKind.WhileKeyword or TokenKind.ForKeyword or TokenKind.InKeyword or
            TokenKind.BreakKeyword or TokenKind.ContinueKeyword;
    }

    /// <summary>
    /// True only at a newline whose next line looks like a new statement. That line begins with
    /// let, var, const, static, '{', a type keyword or a keyword from the set above, or with 'Name
    /// Name' (a declaration) or 'Name =' and the other assignment operators. Call and bracket lists
    /// stop there instead of reading the next statement as an element.
    /// </summary>
    private bool IsRecoveryStatementBoundary()
    {
        if (Current.Kind != TokenKind.NewLine)
            return false;

        var offset = 0;
        while (Peek(offset).Kind == TokenKind.NewLine)
            offset++;

        var nextKind = Peek(offset).Kind;
        if (nextKind is TokenKind.LetKeyword or TokenKind.VarKeyword or TokenKind.ConstKeyword or TokenKind.StaticKeyword or TokenKind.OpenBrace ||
            IsTypeKeyword(nextKind) ||
            (nextKind == TokenKind.Identifier && Peek(offset + 1).Kind == TokenKind.Identifier))
        {
            return true;
        }

        if (IsUnsupportedStatementKeyword(nextKind))
            return true;

        return nextKind == TokenKind.Identifier && IsAssignmentOperator(Peek(offset + 1).Kind);
    }

    private bool IsClosingDelimiter(TokenKind kind)
    {
        return kind is TokenKind.CloseParenthesis or TokenKind.CloseBracket or TokenKind.CloseBrace;
    }

    /// <summary>
    /// A built-in type keyword always starts a declaration. An identifier does so when the token
    /// after its type suffix is another identifier, so 'Point p = ...' and 'List&lt;int&gt;? xs =
    /// ...' qualify while 'p = 1' and 'f(x)' do not.
    /// </summary>
    private bool IsExplicitDeclarationStart()
    {
        if (IsTypeKeyword(Current.Kind))
            return true;

        if (Current.Kind != TokenKind.Identifier)
            return false;

        var suffixDistance = TypeSuffixDistance();
        return Peek(suffixDistance).Kind == TokenKind.Identifier;
    }

    /// <summary>
    /// Type-first function: a type, its suffix, a name, then '(', as in 'Vector&lt;int&gt; make('.
    /// </summary>
    private bool IsTypeFirstFunctionDeclaration()
    {
        if (!IsTypeToken(Current.Kind))
            return false;

        var suffixDistance = TypeSuffixDistance();
        return Peek(suffixDistance).Kind == TokenKind.Identifier &&
               Peek(suffixDistance + 1).Kind == TokenKind.OpenParenthesis;
    }

    /// <summary>
    /// Returns the lookahead distance of the token after a type that starts at the current token.
    /// It skips balanced '&lt;...&gt;', then '[]' pairs, then one '?'. For 'List&lt;int&gt; xs' it
    /// visits '&lt;', 'int', '&gt;' and returns 4, the distance of xs. Reaching end of file inside
    /// '&lt;' returns the distance reached, which peeks as the final token.
    /// </summary>
    private int TypeSuffixDistance()
    {
        var offset = 1;
        if (Peek(offset).Kind == TokenKind.Less)
        {
            var depth = 0;
            do
            {
                var kind = Peek(offset++).Kind;
                if (kind == TokenKind.Less)
                    depth++;
                else if (kind == TokenKind.Greater)
                    depth--;
                else if (kind == TokenKind.GreaterGreater)
                    depth -= 2;
                else if (kind == TokenKind.GreaterGreaterGreater)
                    depth -= 3;
                else if (kind == TokenKind.EndOfFile)
                    return offset;
            }
            while (depth > 0);
        }

        while (Peek(offset).Kind == TokenKind.OpenBracket &&
               Peek(offset + 1).Kind == TokenKind.CloseBracket)
        {
            offset += 2;
        }

        if (Peek(offset).Kind == TokenKind.QuestionMark)
            offset++;

        return offset;
    }

    /// <summary>
    /// Any identifier may name a type, so this test alone never separates a type from a variable;
    /// callers add lookahead.
    /// </summary>
    private bool IsTypeToken(TokenKind kind)
    {
        return kind == TokenKind.Identifier || IsTypeKeyword(kind);
    }

    /// <summary>
    /// Built-in type keywords, unit included.
    /// </summary>
    private bool IsTypeKeyword(TokenKind kind)
    {
        return kind is TokenKind.UnitKeyword or TokenKind.IntKeyword or TokenKind.LongKeyword or TokenKind.FloatKeyword or TokenKind.DoubleKeyword or
                       TokenKind.DecimalKeyword or TokenKind.StringKeyword or TokenKind.BoolKeyword or TokenKind.VoidKeyword;
    }

    /// <summary>
    /// Keywords that begin user type declarations, also used by the constructor's type-name
    /// pre-scan.
    /// </summary>
    private static bool IsUserTypeKeyword(TokenKind kind)
    {
        return kind is TokenKind.ClassKeyword or TokenKind.StructKeyword or TokenKind.RecordKeyword or TokenKind.InterfaceKeyword or TokenKind.EnumKeyword;
    }
}
