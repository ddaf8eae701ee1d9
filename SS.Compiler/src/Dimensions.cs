/*
 * Tracks a quantity's physical dimension as seven rational exponents over the SI base units.
 * DimensionExponent reduces every value in its constructor to lowest terms with a positive
 * denominator, and each arithmetic operator builds its result through that constructor.
 * PhysicalDimension applies those operators unit by unit: products add exponents, quotients
 * subtract them, powers multiply numerators and roots multiply denominators. Both types are
 * immutable, so every operation returns a new value.
 */
using System.Text;

namespace SS.Compiler;

public readonly record struct DimensionExponent
{
    /// <summary>
    /// After construction tn is always positive, so only a default-initialized value has tn equal
    /// to zero.
    /// </summary>
    private readonly int tm;
    private readonly int tn;

    public DimensionExponent(int numerator, int denominator = 1)
    {
        if (denominator == 0)
        {
            throw new ArgumentOutOfRangeException(nameof(denominator));
        }

        // The sign is moved onto the numerator so it lives in one place, turning (2, -4) into (-2,
        // 4).
        if (denominator < 0)
        {
            numerator = -numerator;
            denominator = -denominator;
        }

        // Dividing by the gcd keeps values in lowest terms, so (-2, 4) becomes -1/2 and any zero
        // becomes 0/1, which lets record equality compare values directly.
        int greatestCommonDivisor = GreatestCommonDivisor(Math.Abs(numerator), denominator);
        tm = numerator / greatestCommonDivisor;
        tn = denominator / greatestCommonDivisor;
    }

    public int Numerator => tm;

    public int Denominator => tn;

    /// <summary>
    /// A default instance has denominator zero, and treating it as 1 makes it act as the exponent
    /// zero in arithmetic and printing.
    /// </summary>
    private int EffectiveDenominator => Denominator == 0 ? 1 : Denominator;

    /// <summary>
    /// Cross-multiplies, so 1/2 + 1/3 gives (3 + 2)/6 = 5/6, and checked makes overflow in the
    /// products throw OverflowException instead of wrapping.
    /// </summary>
    public static DimensionExponent operator +(DimensionExponent left, DimensionExponent right)
    {
        return checked(new DimensionExponent(
            (left.Numerator * right.EffectiveDenominator) + (right.Numerator * left.EffectiveDenominator),
            left.EffectiveDenominator * right.EffectiveDenominator));
    }

    public static DimensionExponent operator -(DimensionExponent left, DimensionExponent right)
    {
        return checked(new DimensionExponent(
            (left.Numerator * right.EffectiveDenominator) - (right.Numerator * left.EffectiveDenominator),
            left.EffectiveDenominator * right.EffectiveDenominator));
    }

    /// <summary>
    /// Only the numerator is scaled and the constructor reduces, so 1/2 * -4 gives -4/2 = -2.
    /// </summary>
    public static DimensionExponent operator *(DimensionExponent value, int power)
    {
        return new DimensionExponent(checked(value.Numerator * power), value.EffectiveDenominator);
    }

    /// <summary>
    /// Scales the denominator, so 2 divided by 4 is 2/4, reduced to 1/2, and a zero or negative
    /// divisor throws.
    /// </summary>
    public DimensionExponent DivideBy(int divisor)
    {
        if (divisor <= 0)
        {
            throw new ArgumentOutOfRangeException(nameof(divisor));
        }

        return new DimensionExponent(Numerator, checked(EffectiveDenominator * divisor));
    }

    public override string ToString()
    {
        return EffectiveDenominator == 1
            ? Numerator.ToString(System.Globalization.CultureInfo.InvariantCulture)
            : $"{Numerator}/{EffectiveDenominator}";
    }

    /// <summary>
    /// Euclid's algorithm, e.g. (4, 6) -&gt; (6, 4) -&gt; (4, 2) -&gt; (2, 0) gives 2, and it
    /// returns 1 when both inputs are zero so the result is never a zero divisor.
    /// </summary>
    private static int GreatestCommonDivisor(int left, int right)
    {
        while (right != 0)
        {
            int swap = right;
            right = left % right;
            left = swap;
        }

        return left == 0 ? 1 : left;
    }

    private bool PrintMembers(StringBuilder builder)
    {
        builder.Append("Numerator = ");
        builder.Append(Numerator);
        builder.Append(", Denominator = ");
        builder.Append(Denominator);
        return true;
    }
}

public sealed record PhysicalDimension(
    DimensionExponent Length,
    DimensionExponent Mass,
    DimensionExponent Time,
    DimensionExponent ElectricCurrent,
    DimensionExponent Temperature,
    DimensionExponent Amount,
    DimensionExponent LuminousIntensity)
{
    /// <summary>
    /// Must stay above the static properties, because static initializers run in textual order and
    /// Dimensionless and Base read Zero.
    /// </summary>
    private static readonly DimensionExponent Zero = new(0);

    public static PhysicalDimension Dimensionless { get; } = new(Zero, Zero, Zero, Zero, Zero, Zero, Zero);

    public static PhysicalDimension LengthDimension { get; } = Base(0);

    public static PhysicalDimension MassDimension { get; } = Base(1);

    public static PhysicalDimension TimeDimension { get; } = Base(2);

    public static PhysicalDimension ElectricCurrentDimension { get; } = Base(3);

    public static PhysicalDimension TemperatureDimension { get; } = Base(4);

    public static PhysicalDimension AmountDimension { get; } = Base(5);

    public static PhysicalDimension LuminousIntensityDimension { get; } = Base(6);

    public PhysicalDimension Multiply(PhysicalDimension other)
    {
        return Combine(other, add: true);
    }

    public PhysicalDimension Divide(PhysicalDimension other)
    {
        return Combine(other, add: false);
    }

    /// <summary>
    /// Scales every exponent, so (m^1/2)^4 is m^2.
    /// </summary>
    public PhysicalDimension Power(int exponent)
    {
        return new PhysicalDimension(
            Length * exponent,
            Mass * exponent,
            Time * exponent,
            ElectricCurrent * exponent,
            Temperature * exponent,
            Amount * exponent,
            LuminousIntensity * exponent);
    }

    /// <summary>
    /// Divides every exponent, so the square root of m*s^-2 is m^1/2*s^-1.
    /// </summary>
    public PhysicalDimension Root(int degree)
    {
        return new PhysicalDimension(
            Length.DivideBy(degree),
            Mass.DivideBy(degree),
            Time.DivideBy(degree),
            ElectricCurrent.DivideBy(degree),
            Temperature.DivideBy(degree),
            Amount.DivideBy(degree),
            LuminousIntensity.DivideBy(degree));
    }

    public override string ToString()
    {
        string[] symbols = ["m", "kg", "s", "A", "K", "mol", "cd"];
        DimensionExponent[] exponents =
        [
            Length,
            Mass,
            Time,
            ElectricCurrent,
            Temperature,
            Amount,
            LuminousIntensity
        ];

        // Zero exponents are dropped and an exponent of exactly 1 prints as the bare symbol, so
        // acceleration prints as m*s^-2 and a dimensionless value as 1.
        string[] terms = symbols
            .Zip(exponents)
            .Where(pair => pair.Second.Numerator != 0)
            .Select(pair => pair.Second == new DimensionExponent(1) ? pair.First : $"{pair.First}^{pair.Second}")
            .ToArray();

        return terms.Length == 0 ? "1" : string.Join('*', terms);
    }

    /// <summary>
    /// Multiply passes add and Divide passes subtract, so m divided by s gives m*s^-1.
    /// </summary>
    private PhysicalDimension Combine(PhysicalDimension other, bool add)
    {
        return new PhysicalDimension(
            add ? Length + other.Length : Length - other.Length,
            add ? Mass + other.Mass : Mass - other.Mass,
            add ? Time + other.Time : Time - other.Time,
            add ? ElectricCurrent + other.ElectricCurrent : ElectricCurrent - other.ElectricCurrent,
            add ? Temperature + other.Temperature : Temperature - other.Temperature,
            add ? Amount + other.Amount : Amount - other.Amount,
            add ? LuminousIntensity + other.LuminousIntensity : LuminousIntensity - other.LuminousIntensity);
    }

    /// <summary>
    /// index picks the base unit in constructor order, 0 for Length through 6 for
    /// LuminousIntensity.
    /// </summary>
    private static PhysicalDimension Base(int index)
    {
        DimensionExponent one = new(1);
        return new PhysicalDimension(
            index == 0 ? one : Zero,
            index == 1 ? one : Zero,
            index == 2 ? one : Zero,
            index == 3 ? one : Zero,
            index == 4 ? one : Zero,
            index == 5 ? one : Zero,
            index == 6 ? one : Zero);
    }
}
