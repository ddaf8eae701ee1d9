/*
 * Builds the expression side of switch-expression patterns. Three methods form a precedence chain,
 * or over and over not, with parentheses. Every pattern comes back as an OR of AND lists of terms,
 * each term a possibly negated relational or plain expression. AndPatternAlternatives and
 * NotPatternAlternatives keep that shape while combining, and the caller's logical flag records
 * whether any connective or parenthesis appeared.
 */
namespace SS.Compiler;

public sealed partial class Parser
{
    /// <summary>
    /// Consumes the _ token; a discard carries no value, hence null.
    /// </summary>
    private ExpressionSyntax? ParseDiscardPattern()
    {
        NextToken();
        return null;
    }

    /// <summary>
    /// Conjunction of two OR-lists by cross product: '(a or b) and c' gives [a, c] and [b, c].
    /// Sizes multiply, so the result grows quickly with each two-way or.
    /// </summary>
    internal static System.Collections.Generic.List<System.Collections.Generic.List<SwitchLogicalPatternTermSyntax>> AndPatternAlternatives(
        System.Collections.Generic.List<System.Collections.Generic.List<SwitchLogicalPatternTermSyntax>> left,
        System.Collections.Generic.List<System.Collections.Generic.List<SwitchLogicalPatternTermSyntax>> right)
    {
        var result = new System.Collections.Generic.List<System.Collections.Generic.List<SwitchLogicalPatternTermSyntax>>();
        foreach (var leftItem in left)
            foreach (var rightItem in right)
                result.Add([.. leftItem, .. rightItem]);
        return result;
    }

    /// <summary>
    /// De Morgan: each alternative becomes an OR of its negated terms, and those are ANDed starting
    /// from [[]], a single empty conjunction. 'not (a or b)' gives one alternative, not a with not
    /// b; 'not (a and b)' gives two. An already negated term loses its negation, so a double not
    /// cancels.
    /// </summary>
    internal static System.Collections.Generic.List<System.Collections.Generic.List<SwitchLogicalPatternTermSyntax>> NotPatternAlternatives(
        System.Collections.Generic.List<System.Collections.Generic.List<SwitchLogicalPatternTermSyntax>> value,
        SyntaxToken negation)
    {
        System.Collections.Generic.List<System.Collections.Generic.List<SwitchLogicalPatternTermSyntax>> result = [[]];
        foreach (var alternative in value)
        {
            var negated = new System.Collections.Generic.List<System.Collections.Generic.List<SwitchLogicalPatternTermSyntax>>();
            foreach (var term in alternative)
                negated.Add([new SwitchLogicalPatternTermSyntax(
                    term.Negation is null ? negation : null, term.RelationalOperator, term.Value)]);
            result = AndPatternAlternatives(result, negated);
        }
        return result;
    }

    private System.Collections.Generic.List<System.Collections.Generic.List<SwitchLogicalPatternTermSyntax>> ParseLogicalExpressionPatternAlternatives(ref bool logical)
    {
        var result = ParseLogicalExpressionPatternConjunction(ref logical);
        while (Current.Kind == TokenKind.OrKeyword)
        {
            NextToken();
            logical = true;
            result.AddRange(ParseLogicalExpressionPatternConjunction(ref logical));
        }
        return result;
    }

    private System.Collections.Generic.List<System.Collections.Generic.List<SwitchLogicalPatternTermSyntax>> ParseLogicalExpressionPatternConjunction(ref bool logical)
    {
        var result = ParseLogicalExpressionPatternNegation(ref logical);
        while (Current.Kind == TokenKind.AndKeyword)
        {
            NextToken();
            logical = true;
            result = AndPatternAlternatives(result, ParseLogicalExpressionPatternNegation(ref logical));
        }
        return result;
    }

    /// <summary>
    /// Parentheses set logical even without a connective, so '(5)' is stored as choices rather than
    /// as a plain value.
    /// </summary>
    private System.Collections.Generic.List<System.Collections.Generic.List<SwitchLogicalPatternTermSyntax>> ParseLogicalExpressionPatternNegation(ref bool logical)
    {
        if (Current.Kind == TokenKind.NotKeyword)
        {
            var negation = NextToken();
            logical = true;
            return NotPatternAlternatives(
                ParseLogicalExpressionPatternNegation(ref logical), negation);
        }

        if (Current.Kind == TokenKind.OpenParenthesis)
        {
            NextToken();
            logical = true;
            var result = ParseLogicalExpressionPatternAlternatives(ref logical);
            MatchClosingToken(TokenKind.CloseParenthesis, ")");
            return result;
        }

        return
        [[
            ParseLogicalExpressionPatternTerm()
        ]];
    }

    /// <summary>
    /// An identifier directly before '=&gt;' is taken as a bare name, since ParseExpression would
    /// read it as a single-parameter lambda and consume the arm's result.
    /// </summary>
    private SwitchLogicalPatternTermSyntax ParseLogicalExpressionPatternTerm()
    {
        SyntaxToken? relational = Current.Kind is TokenKind.Less or TokenKind.LessEquals
                                  or TokenKind.Greater or TokenKind.GreaterEquals
            ? NextToken()
            : null;
        var expression = Current.Kind == TokenKind.Identifier
                         && Peek(1).Kind == TokenKind.FatArrow
            ? new NameExpressionSyntax(NextToken())
            : ParseExpression();
        return new SwitchLogicalPatternTermSyntax(null, relational, expression);
    }
}
