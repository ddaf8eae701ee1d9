/*
 * Scans the source string once, left to right, with a single cursor made of offset, line and
 * column, and fills private token and diagnostic lists that Lex finally wraps in a LexResult. The
 * Lex loop looks at the current character and hands off to one specialised scanner. That scanner
 * advances the cursor past its construct and adds at most one token through AddToken, which slices
 * the text from a recorded start offset to the cursor. Whitespace and comments produce no tokens,
 * but every line break becomes a NewLine token. Errors are recorded as diagnostics and scanning
 * continues, so a token stream ending in EndOfFile is always produced.
 */
using System.Globalization;
using System.Text;

namespace SS.Compiler;

/// <summary>
/// Converts SS source text into tokens while enforcing lexical safety rules.
/// </summary>
public sealed class Lexer
{
    private readonly string source;
    /// <summary>
    /// Filled during the single Lex call and handed out as read-only views; together with offset
    /// they also mark an instance that has already been used.
    /// </summary>
    private readonly List<SyntaxToken> tokens = new();
    private readonly List<Diagnostic> diagnostics = new();

    /// <summary>
    /// Cursor in UTF-16 code units. Line and column are 1-based, and column also counts code units,
    /// so a surrogate pair advances it by two and a tab by one.
    /// </summary>
    private int offset;
    private int line = 1;
    private int column = 1;
    /// <summary>
    /// True once anything other than whitespace has been seen on the current line, comments
    /// included; it decides whether '%' starts a comment, and LexNewLine clears it.
    /// </summary>
    private bool hasNonWhitespaceOnLine;

    public Lexer(string source)
    {
        this.source = source ?? throw new ArgumentNullException(nameof(source));
    }

    public LexResult Lex()
    {
        // Every earlier run leaves at least the EndOfFile token behind, so a second call is caught
        // even when the source was empty.
        if (tokens.Count > 0 || diagnostics.Count > 0 || offset != 0)
        {
            throw new InvalidOperationException("A lexer instance can tokenize its source only once.");
        }

        // A Unicode byte-order mark is useful file metadata. Keeping it out of
        // the token stream lets the parser operate directly on SS source text.
        if (Current == '\uFEFF')
        {
            // Only offset moves, not column, so the first real character still reports column 1.
            offset++;
        }

        while (!IsAtEnd)
        {
            // Checked before char.IsWhiteSpace, which also matches line breaks, so '\r' and '\n'
            // always become NewLine tokens instead of being skipped.
            if (Current is '\n' or '\r')
            {
                LexNewLine();
                continue;
            }

            if (char.IsWhiteSpace(Current))
            {
                AdvanceCharacter();
                continue;
            }

            if (Current == '/' && Peek(1) == '/')
            {
                LexLineComment(2);
                continue;
            }

            if (Current == '/' && Peek(1) == '*')
            {
                LexBlockComment();
                continue;
            }

            // `#` remains the v1 comment marker. `%` is accepted as an
            // additive comment-only alias at the start of a line so ordinary
            // arithmetic such as `a % b` is unaffected.
            if (Current == '#' || (Current == '%' && !hasNonWhitespaceOnLine))
            {
                LexLineComment(1);
                continue;
            }

            // ASCII digits are not identifier starts, so this test can run before the number test
            // without catching numeric literals.
            if (IsIdentifierStart(offset))
            {
                hasNonWhitespaceOnLine = true;
                LexIdentifierOrKeyword();
                continue;
            }

            if (char.IsAsciiDigit(Current))
            {
                hasNonWhitespaceOnLine = true;
                LexNumber();
                continue;
            }

            // A '$' without a following quote falls through to the operator scanner and is
            // reported there as an unexpected character.
            if (Current == '$' && Peek(1) == '"')
            {
                hasNonWhitespaceOnLine = true;
                LexInterpolatedString();
                continue;
            }

            if (Current == '"')
            {
                hasNonWhitespaceOnLine = true;
                LexString();
                continue;
            }

            // Everything left over goes to the operator scanner, which always consumes at least
            // one character, so the loop always makes progress.
            hasNonWhitespaceOnLine = true;
            LexOperatorOrPunctuation();
        }

        // The EndOfFile token has empty text, a zero-width span at the final position and no
        // value, so the stream always ends with this kind, even for empty input.
        SourcePosition endPosition = Position;
        tokens.Add(new SyntaxToken(
            TokenKind.EndOfFile,
            string.Empty,
            new SourceSpan(endPosition, endPosition),
            null));

        return new LexResult(tokens.AsReadOnly(), diagnostics.AsReadOnly());
    }

    private bool IsAtEnd => offset >= source.Length;
    private char Current => Peek(0);

    private SourcePosition Position => new SourcePosition(offset, line, column);

    /// <summary>
    /// Inspects a character ahead of the current position without changing lexer state.
    /// </summary>
    private char Peek(int distance)
    {
        // Returns '\0' past the end, which lets callers compare ahead without their own bounds
        // checks.
        int position = offset + distance;
        return position >= source.Length ? '\0' : source[position];
    }

    private void LexNewLine()
    {
        SourcePosition start = Position;
        int startOffset = offset;

        // '\r\n' is consumed as one break and counts as one line; a lone '\r' or '\n' also counts
        // as one.
        if (Current == '\r')
        {
            offset++;
            if (Current == '\n')
            {
                offset++;
            }
        }
        else
        {
            offset++;
        }

        // Line and column are set directly rather than through AdvanceCharacter, so the NewLine
        // token's span ends at column 1 of the next line.
        line++;
        column = 1;
        hasNonWhitespaceOnLine = false;
        AddToken(TokenKind.NewLine, startOffset, start);
    }

    private void LexLineComment(int markerLength)
    {
        hasNonWhitespaceOnLine = true;
        for (int i = 0; i < markerLength; i++)
        {
            AdvanceCharacter();
        }

        // Stops before the line break so the main loop still emits its NewLine token and resets
        // the line state.
        while (!IsAtEnd && Current is not '\r' and not '\n')
        {
            AdvanceCharacter();
        }
    }

    private void LexBlockComment()
    {
        SourcePosition start = Position;
        hasNonWhitespaceOnLine = true;
        AdvanceCharacter();
        AdvanceCharacter();

        while (!IsAtEnd && !(Current == '*' && Peek(1) == '/'))
        {
            // Line breaks inside the comment go through LexNewLine, so they still emit NewLine
            // tokens and keep line numbers correct for later tokens.
            if (Current is '\r' or '\n')
            {
                LexNewLine();
            }
            else
            {
                AdvanceCharacter();
            }
        }

        if (IsAtEnd)
        {
            diagnostics.Add(new Diagnostic(
                "SS1005",
                DiagnosticSeverity.Error,
                "Unterminated block comment. Add '*/' to close the comment.",
                new SourceSpan(start, Position)));
            return;
        }

        AdvanceCharacter();
        AdvanceCharacter();
        hasNonWhitespaceOnLine = true;
    }

    private void LexIdentifierOrKeyword()
    {
        SourcePosition start = Position;
        int startOffset = offset;

        // IsIdentifierStart has already accepted the first scalar; a surrogate pair is consumed as
        // one scalar.
        AdvanceIdentifierScalar();
        while (IsIdentifierPart(offset))
        {
            AdvanceIdentifierScalar();
        }

        // Never accept raw C/C++-style memory syntax, even when the parser
        // would later recover.
        string text = source[startOffset..offset];
        // None of these words appears in KeywordKind, so the token is still added as an
        // Identifier; only the diagnostic marks it, and scanning continues.
        if (text is "unsafe" or "fixed" or "stackalloc" or "sizeof")
        {
            diagnostics.Add(new Diagnostic(
                "SS1006",
                DiagnosticSeverity.Error,
                $"Raw-memory construct '{text}' is not part of safe SS. Use an owned array, view(...), a scoped resource, or an explicit foreign interop binding.",
                new SourceSpan(start, Position)));
        }

        AddToken(KeywordKind(text), startOffset, start);
    }

    private void LexNumber()
    {
        SourcePosition start = Position;
        int startOffset = offset;
        // The first call always starts on a digit, so it fails only for misplaced underscores such
        // as '1__0' or a trailing '1_'.
        bool hadInvalidDigitSequence = !ConsumeDigitSequence();

        // A dot counts only when a digit follows, so '1..5' yields Number, DotDot, Number, and
        // '1.' leaves the dot as its own token.
        if (Current == '.' && char.IsAsciiDigit(Peek(1)))
        {
            AdvanceCharacter();
            hadInvalidDigitSequence |= !ConsumeDigitSequence();
        }

        // After 'e' or 'E' exponent digits are required, so '2e' or '3e+' still form a Number
        // token but also raise SS1004.
        if (Current is 'E' or 'e')
        {
            AdvanceCharacter();
            if (Current is '+' or '-')
            {
                AdvanceCharacter();
            }

            hadInvalidDigitSequence |= !ConsumeDigitSequence();
        }

        // The token is added even when malformed, and the diagnostic span covers the whole
        // literal, including any partial exponent.
        AddToken(TokenKind.Number, startOffset, start);
        if (hadInvalidDigitSequence)
        {
            diagnostics.Add(new Diagnostic(
                "SS1004",
                DiagnosticSeverity.Error,
                "Malformed numeric literal. Use underscores only between digits and provide digits after a decimal exponent.",
                new SourceSpan(start, Position)));
        }
    }

    /// <summary>
    /// Consumes decimal digits with optional single underscore digit separators.
    /// </summary>
    private bool ConsumeDigitSequence()
    {
        bool hasDigit = char.IsAsciiDigit(Current);
        bool previousWasDigit = false;

        while (char.IsAsciiDigit(Current) || Current == '_')
        {
            if (Current == '_')
            {
                // An underscore needs a digit on both sides: in '1_000' it passes, while '1__0',
                // '1_' and '1e_5' clear hasDigit.
                if (!previousWasDigit || !char.IsAsciiDigit(Peek(1)))
                {
                    hasDigit = false;
                }

                previousWasDigit = false;
            }
            else
            {
                previousWasDigit = true;
            }

            AdvanceCharacter();
        }

        // Requires at least one digit and a digit in last place, so an empty sequence returns
        // false.
        return hasDigit && previousWasDigit;
    }

    private void LexString()
    {
        SourcePosition start = Position;
        int startOffset = offset;
        // value collects the decoded text with escapes resolved, while the token text stays the
        // raw source including the quotes.
        var value = new StringBuilder();

        AdvanceCharacter();
        bool closed = false;

        // Stops before a line break without consuming it, so an unterminated string still leaves
        // the NewLine token to the main loop.
        while (!IsAtEnd && Current is not '\r' and not '\n')
        {
            if (Current == '"')
            {
                AdvanceCharacter();
                closed = true;
                break;
            }

            if (Current == '\\')
            {
                LexEscape(value);
                continue;
            }

            value.Append(Current);
            AdvanceCharacter();
        }

        if (!closed)
        {
            diagnostics.Add(new Diagnostic(
                "SS1002",
                DiagnosticSeverity.Error,
                "Unterminated string literal. Add a closing double quote before the end of the line.",
                new SourceSpan(start, Position)));
        }

        // The token is added even when unterminated, carrying whatever value was collected up to
        // the line end.
        AddToken(TokenKind.String, startOffset, start, value.ToString());
    }

    private void LexInterpolatedString()
    {
        SourcePosition start = Position;
        int startOffset = offset;
        AdvanceCharacter(); // $
        AdvanceCharacter(); // "

        // contentStart and contentEnd bracket the text between the quotes; the token value is that
        // raw slice, with escapes and braces undecoded.
        int contentStart = offset;
        int contentEnd = offset;
        // expressionDepth counts open '{' holes; inExpressionString tracks a plain string inside a
        // hole so its braces are not counted.
        int expressionDepth = 0;
        bool inExpressionString = false;
        bool closed = false;

        while (!IsAtEnd && Current is not '\r' and not '\n')
        {
            // A backslash skips the next character whatever it is, so an escaped quote or brace
            // never closes the string or opens a hole; escapes are not validated here.
            if (Current == '\\')
            {
                AdvanceCharacter();
                if (!IsAtEnd && Current is not '\r' and not '\n')
                {
                    AdvanceCharacter();
                }
                continue;
            }

            // Example $"a{f("}")}b": '{' makes depth 1, the first inner quote turns
            // inExpressionString on so '}' is ignored, the next quote turns it off, then '}'
            // returns to depth 0 and the final quote closes the string.
            if (expressionDepth > 0 && Current == '"')
            {
                inExpressionString = !inExpressionString;
                AdvanceCharacter();
                continue;
            }

            if (!inExpressionString && Current == '{')
            {
                // A doubled brace is a literal only outside holes; inside a hole each '{' opens
                // another level.
                if (expressionDepth == 0 && Peek(1) == '{')
                {
                    AdvanceCharacter();
                    AdvanceCharacter();
                    continue;
                }

                expressionDepth++;
                AdvanceCharacter();
                continue;
            }

            if (!inExpressionString && Current == '}')
            {
                if (expressionDepth == 0 && Peek(1) == '}')
                {
                    AdvanceCharacter();
                    AdvanceCharacter();
                    continue;
                }

                if (expressionDepth == 0)
                {
                    // This diagnostic spans only the stray brace, one character wide.
                    diagnostics.Add(new Diagnostic(
                        "SS1007",
                        DiagnosticSeverity.Error,
                        "An interpolated string contains an unmatched closing brace. Escape a literal brace as '}}'.",
                        new SourceSpan(Position, new SourcePosition(offset + 1, line, column + 1))));
                }
                else
                {
                    expressionDepth--;
                }

                AdvanceCharacter();
                continue;
            }

            // At depth 0 a quote ends the string; inside a hole the quote case above has already
            // handled it.
            if (expressionDepth == 0 && Current == '"')
            {
                contentEnd = offset;
                AdvanceCharacter();
                closed = true;
                break;
            }

            AdvanceCharacter();
        }

        if (!closed)
        {
            // The cursor stopped before the line break or at the end, so the content runs up to
            // there.
            contentEnd = offset;
            diagnostics.Add(new Diagnostic(
                "SS1002",
                DiagnosticSeverity.Error,
                "Unterminated interpolated string literal. Add a closing double quote before the end of the line.",
                new SourceSpan(start, Position)));
        }

        // Checked separately from closure, so an unclosed hole on an unterminated line produces
        // two diagnostics.
        if (expressionDepth > 0)
        {
            diagnostics.Add(new Diagnostic(
                "SS1007",
                DiagnosticSeverity.Error,
                "An interpolated string contains an unclosed expression. Add the matching '}'.",
                new SourceSpan(start, Position)));
        }

        AddToken(
            TokenKind.InterpolatedString,
            startOffset,
            start,
            source[contentStart..contentEnd]);
    }

    private void LexEscape(StringBuilder value)
    {
        SourcePosition escapeStart = Position;
        AdvanceCharacter(); // backslash

        // A backslash at the end of a line or file reports only the backslash and leaves the line
        // break to the caller's loop.
        if (IsAtEnd || Current is '\r' or '\n')
        {
            ReportInvalidEscape(escapeStart);
            return;
        }

        // The escape character is consumed before the switch, so Unicode handling starts at the
        // first hex digit.
        char escapeCharacter = Current;
        AdvanceCharacter();

        switch (escapeCharacter)
        {
            case '\"':
                value.Append('\"');
                break;
            case '\\':
                value.Append('\\');
                break;
            case 'n':
                value.Append('\n');
                break;
            case 'r':
                value.Append('\r');
                break;
            case 't':
                value.Append('\t');
                break;
            case '0':
                value.Append('\0');
                break;
            case 'u':
                LexUnicodeEscape(value, escapeStart);
                break;
            default:
                // Unknown escapes keep the character itself, so '\q' contributes 'q' and the value
                // stays usable despite the error.
                value.Append(escapeCharacter);
                ReportInvalidEscape(escapeStart);
                break;
        }
    }

    private void LexUnicodeEscape(StringBuilder value, SourcePosition escapeStart)
    {
        int sequenceStart = offset;
        int digitCount = 0;

        // At most four hex digits are taken, so a fifth is ordinary text; at the end Current
        // returns '\0', which is not a hex digit, so the loop stops.
        while (digitCount < 4 && Uri.IsHexDigit(Current))
        {
            AdvanceCharacter();
            digitCount++;
        }

        // With fewer than four digits, the ones consumed are dropped and nothing is appended.
        if (digitCount != 4)
        {
            ReportInvalidEscape(escapeStart);
            return;
        }

        string sequence = source[sequenceStart..offset];
        // Four hex digits never exceed 0xFFFF, so the value always fits a char; a surrogate value
        // is appended as a single code unit.
        value.Append((char)int.Parse(sequence, NumberStyles.HexNumber, CultureInfo.InvariantCulture));
    }

    private void ReportInvalidEscape(SourcePosition start)
    {
        diagnostics.Add(new Diagnostic(
            "SS1003",
            DiagnosticSeverity.Error,
            "Invalid string escape. Use \", \\\\, \\n, \\r, \\t, \\0, or a four-digit \\u escape.",
            new SourceSpan(start, Position)));
    }

    private void LexOperatorOrPunctuation()
    {
        SourcePosition start = Position;
        int startOffset = offset;
        char current = Current;
        // The first character is always consumed, even when unrecognised, which guarantees
        // progress in the main loop.
        AdvanceCharacter();

        // Match consumes the next character only when it fits, so the longest form wins: '>>>' is
        // GreaterGreaterGreater, '->' Arrow, '=>' FatArrow, '..=' DotDotEquals. A single '&' gives
        // null unless the previous token can end an expression.
        TokenKind? kind = current switch
        {
            '(' => TokenKind.OpenParenthesis,
            ')' => TokenKind.CloseParenthesis,
            '[' => TokenKind.OpenBracket,
            ']' => TokenKind.CloseBracket,
            '{' => TokenKind.OpenBrace,
            '}' => TokenKind.CloseBrace,
            ',' => TokenKind.Comma,
            '.' => Match('.') ? Match('=') ? TokenKind.DotDotEquals : TokenKind.DotDot : TokenKind.Dot,
            ':' => TokenKind.Colon,
            ';' => TokenKind.Semicolon,
            '?' => Match('?') ? Match('=') ? TokenKind.QuestionQuestionEquals : TokenKind.QuestionQuestion : TokenKind.QuestionMark,
            '+' => Match('+') ? TokenKind.PlusPlus : Match('=') ? TokenKind.PlusEquals : TokenKind.Plus,
            '-' => Match('-') ? TokenKind.MinusMinus : Match('=') ? TokenKind.MinusEquals : Match('>') ? TokenKind.Arrow : TokenKind.Minus,
            '*' => Match('=') ? TokenKind.StarEquals : TokenKind.Star,
            '/' => Match('=') ? TokenKind.SlashEquals : TokenKind.Slash,
            '%' => Match('=') ? TokenKind.PercentEquals : TokenKind.Percent,
            '^' => TokenKind.Caret,
            '&' => Match('&') ? TokenKind.AmpersandAmpersand : CanEndExpression() ? TokenKind.Ampersand : null,
            '=' => Match('=') ? TokenKind.EqualsEquals : Match('>') ? TokenKind.FatArrow : TokenKind.Equals,
            '!' => Match('=') ? TokenKind.BangEquals : TokenKind.Bang,
            '~' => TokenKind.Tilde,
            '<' => Match('<') ? TokenKind.LessLess : Match('=') ? TokenKind.LessEquals : TokenKind.Less,
            '>' => Match('>') ? (Match('>') ? TokenKind.GreaterGreaterGreater : TokenKind.GreaterGreater) : Match('=') ? TokenKind.GreaterEquals : TokenKind.Greater,
            '|' => Match('|') ? TokenKind.PipePipe : TokenKind.Pipe,
            _ => null
        };

        if (kind is { } operatorKind)
        {
            AddToken(operatorKind, startOffset, start);
            return;
        }

        string text;
        // No token is added for the rejected '&', so the stream simply omits it.
        if (current == '&')
        {
            // A stray `&` that cannot be a binary operator is rejected here;
            // it can never become an address token.
            diagnostics.Add(new Diagnostic(
                "SS1006",
                DiagnosticSeverity.Error,
                "Raw address-of is not part of safe SS. Use view(...) or an explicit foreign interop binding.",
                new SourceSpan(start, Position)));
            return;
        }
        // A valid high/low pair is consumed whole and reported once by its scalar value, so
        // TryCreate succeeds here.
        if (char.IsHighSurrogate(current) && char.IsLowSurrogate(Current))
        {
            _ = Rune.TryCreate(current, Current, out Rune scalar);
            AdvanceCharacter();
            text = $"U+{scalar.Value:X4}";
        }
        else
        {
            // Control characters and lone surrogates are shown as U+ codes because quoting them
            // would print nothing readable.
            text = char.IsControl(current) || char.IsSurrogate(current)
                ? $"U+{(int)current:X4}"
                : $"'{current}'";
        }

        diagnostics.Add(new Diagnostic(
            "SS1001",
            DiagnosticSeverity.Error,
            $"Unexpected character {text}. Remove it or replace it with a valid SS token.",
            new SourceSpan(start, Position)));
    }

    /// <summary>
    /// Looks only at the last emitted token: after 'a', ')' or 'x++' a '&amp;' is binary, while
    /// after '(' or ',' it is rejected, and a preceding NewLine token also counts as not ending an
    /// expression.
    /// </summary>
    private bool CanEndExpression() =>
        tokens.Count > 0 &&
        tokens[^1].Kind is TokenKind.Identifier or TokenKind.Number or TokenKind.String or TokenKind.TrueKeyword or TokenKind.FalseKeyword or TokenKind.NullKeyword or TokenKind.CloseParenthesis or TokenKind.CloseBracket or TokenKind.CloseBrace or TokenKind.PlusPlus or TokenKind.MinusMinus;

    private bool Match(char expected)
    {
        if (Current != expected)
        {
            return false;
        }

        AdvanceCharacter();
        return true;
    }

    /// <summary>
    /// Token text is always the raw slice from startOffset to the cursor, so callers record
    /// startOffset and start before advancing.
    /// </summary>
    private void AddToken(TokenKind kind, int startOffset, SourcePosition start, string? valueText = null)
    {
        tokens.Add(new SyntaxToken(
            kind,
            source[startOffset..offset],
            new SourceSpan(start, Position),
            valueText));
    }

    /// <summary>
    /// Never starts a new line itself; only LexNewLine does, which is why every scanner stops at or
    /// routes '\r' and '\n' before calling this.
    /// </summary>
    private void AdvanceCharacter()
    {
        offset++;
        column++;
    }

    /// <summary>
    /// Matching is exact and case-sensitive; any other word, including the rejected raw-memory
    /// words, becomes an Identifier.
    /// </summary>
    private TokenKind KeywordKind(string text) => text switch
    {
        "let" => TokenKind.LetKeyword,
        "var" => TokenKind.VarKeyword,
        "const" => TokenKind.ConstKeyword,
        "readonly" => TokenKind.ReadOnlyKeyword,
        "function" => TokenKind.FunctionKeyword,
        "delegate" => TokenKind.DelegateKeyword,
        "constructor" => TokenKind.ConstructorKeyword,
        "using" => TokenKind.UsingKeyword,
        "try" => TokenKind.TryKeyword,
        "catch" => TokenKind.CatchKeyword,
        "finally" => TokenKind.FinallyKeyword,
        "throw" => TokenKind.ThrowKeyword,
        "gpu" => TokenKind.GpuKeyword,
        "abstract" => TokenKind.AbstractKeyword,
        "virtual" => TokenKind.VirtualKeyword,
        "override" => TokenKind.OverrideKeyword,
        "sealed" => TokenKind.SealedKeyword,
        "new" => TokenKind.NewKeyword,
        "event" => TokenKind.EventKeyword,
        "parallel" => TokenKind.ParallelKeyword,
        "accelerate" => TokenKind.AccelerateKeyword,
        "export" => TokenKind.ExportKeyword,
        "extern" => TokenKind.ExternKeyword,
        "module" => TokenKind.ModuleKeyword,
        "import" => TokenKind.ImportKeyword,
        "as" => TokenKind.AsKeyword,
        "is" => TokenKind.IsKeyword,
        "not" => TokenKind.NotKeyword,
        "and" => TokenKind.AndKeyword,
        "or" => TokenKind.OrKeyword,
        "return" => TokenKind.ReturnKeyword,
        "if" => TokenKind.IfKeyword,
        "else" => TokenKind.ElseKeyword,
        "while" => TokenKind.WhileKeyword,
        "for" => TokenKind.ForKeyword,
        "in" => TokenKind.InKeyword,
        "ref" => TokenKind.RefKeyword,
        "out" => TokenKind.OutKeyword,
        "true" => TokenKind.TrueKeyword,
        "false" => TokenKind.FalseKeyword,
        "null" => TokenKind.NullKeyword,
        "break" => TokenKind.BreakKeyword,
        "continue" => TokenKind.ContinueKeyword,
        "switch" => TokenKind.SwitchKeyword,
        "case" => TokenKind.CaseKeyword,
        "default" => TokenKind.DefaultKeyword,
        "typeof" => TokenKind.TypeOfKeyword,
        "checked" => TokenKind.CheckedKeyword,
        "unchecked" => TokenKind.UncheckedKeyword,
        "unit" => TokenKind.UnitKeyword,
        "record" => TokenKind.RecordKeyword,
        "struct" => TokenKind.StructKeyword,
        "class" => TokenKind.ClassKeyword,
        "interface" => TokenKind.InterfaceKeyword,
        "enum" => TokenKind.EnumKeyword,
        "public" => TokenKind.PublicKeyword,
        "private" => TokenKind.PrivateKeyword,
        "internal" => TokenKind.InternalKeyword,
        "protected" => TokenKind.ProtectedKeyword,
        "static" => TokenKind.StaticKeyword,
        "partial" => TokenKind.PartialKeyword,
        "async" => TokenKind.AsyncKeyword,
        "await" => TokenKind.AwaitKeyword,
        "mutable" => TokenKind.MutableKeyword,
        "double" => TokenKind.DoubleKeyword,
        "int" => TokenKind.IntKeyword,
        "long" => TokenKind.LongKeyword,
        "float" => TokenKind.FloatKeyword,
        "decimal" => TokenKind.DecimalKeyword,
        "void" => TokenKind.VoidKeyword,
        _ => TokenKind.Identifier
    };

    /// <summary>
    /// Determines whether the scalar at the supplied offset may begin an identifier.
    /// </summary>
    private bool IsIdentifierStart(int index)
    {
        if (!TryIdentifierRune(index, out Rune scalar))
        {
            return false;
        }

        UnicodeCategory category = Rune.GetUnicodeCategory(scalar);
        // Digits and combining marks are excluded here, so they can only continue an identifier,
        // never start one.
        return scalar.Value == '_' ||
            category is UnicodeCategory.UppercaseLetter or
                UnicodeCategory.LowercaseLetter or
                UnicodeCategory.TitlecaseLetter or
                UnicodeCategory.ModifierLetter or
                UnicodeCategory.OtherLetter or
                UnicodeCategory.LetterNumber;
    }

    /// <summary>
    /// Determines whether the scalar at the supplied offset may continue an identifier.
    /// </summary>
    private bool IsIdentifierPart(int index)
    {
        if (IsIdentifierStart(index))
        {
            return true;
        }

        if (!TryIdentifierRune(index, out Rune scalar))
        {
            return false;
        }

        UnicodeCategory category = Rune.GetUnicodeCategory(scalar);
        // Adds combining marks, decimal digits of any script, format characters and connector
        // punctuation to the start set.
        return category is UnicodeCategory.NonSpacingMark or
            UnicodeCategory.SpacingCombiningMark or
            UnicodeCategory.DecimalDigitNumber or
            UnicodeCategory.Format or
            UnicodeCategory.ConnectorPunctuation;
    }

    /// <summary>
    /// Decodes an identifier scalar without combining unpaired surrogate code units.
    /// </summary>
    private bool TryIdentifierRune(int index, out Rune value)
    {
        value = default;
        if (index >= source.Length)
        {
            return false;
        }

        char first = source[index];
        // Surrogates are checked first because the Rune constructor throws on a lone surrogate;
        // returning false sends such a code unit on to the unexpected-character report.
        if (char.IsHighSurrogate(first))
        {
            if (index + 1 < source.Length && char.IsLowSurrogate(source[index + 1]))
            {
                value = new Rune(first, source[index + 1]);
                return true;
            }

            return false;
        }

        if (char.IsLowSurrogate(first))
        {
            return false;
        }

        value = new Rune(first);
        return true;
    }

    /// <summary>
    /// Advances across one Unicode scalar, which may span two UTF-16 code units.
    /// </summary>
    private void AdvanceIdentifierScalar()
    {
        // Called only where an identifier test accepted the position, and those tests accept a
        // high surrogate only when it is paired.
        bool surrogatePair = char.IsHighSurrogate(Current) && char.IsLowSurrogate(Peek(1));
        AdvanceCharacter();
        if (surrogatePair)
        {
            AdvanceCharacter();
        }
    }
}
