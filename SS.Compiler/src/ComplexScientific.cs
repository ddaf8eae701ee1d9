/*
 * Encodes complex values as a fixed 8-byte header followed by raw IEEE bit patterns, or as JSON
 * that carries those bits as hex text, and decodes both forms while rejecting any header, schema
 * or length that differs from what the writers produce. ComplexQuantity wraps a Complex stored in
 * coherent units and converts through a unit's Scale on the way in and out. It refuses units that
 * have an offset or the TemperaturePoint kind. ComplexLinearAlgebra treats flat lists as row-major
 * matrices whose declared shape must match the element count exactly. ComplexDeviceSupport answers
 * every backend query with a rejection and an SS4525 reason string.
 */
using System.Buffers.Binary;
using System.Globalization;
using System.Numerics;
using System.Text.Json;

namespace SS.Compiler;

public static class ComplexSerialization
{
    private const uint Magic = 0x5843_5353; // "SSCX"
    private const byte Version = 1;

    /// <summary>
    /// Every binary writer here uses the same header: bytes 0–3 hold the magic value, byte 4 the
    /// version, byte 5 the precision in bits and byte 6 is set to 1. Byte 7 is zero for scalars and
    /// 1 for arrays, and the payload starts at byte 8. Validate and FromBytes64Array check each of
    /// these fields.
    /// </summary>
    public static byte[] ToBytes(Complex64 value)
    {
        // The value takes 24 bytes: 8 header + 8 real + 8 imaginary. Byte 7 stays zero because new
        // arrays are zero-filled, which is what Validate demands of a scalar.
        var bytes = new byte[24];
        BinaryPrimitives.WriteUInt32LittleEndian(bytes, Magic);
        bytes[4] = Version;
        bytes[5] = 64;
        bytes[6] = 1; // scalar
        // Writing the raw bit pattern rather than a formatted number keeps negative zero,
        // infinities and NaN payloads exact across a round trip.
        BinaryPrimitives.WriteInt64LittleEndian(bytes.AsSpan(8), BitConverter.DoubleToInt64Bits(value.Real));
        BinaryPrimitives.WriteInt64LittleEndian(bytes.AsSpan(16), BitConverter.DoubleToInt64Bits(value.Imaginary));
        return bytes;
    }

    public static byte[] ToBytes(Complex32 value)
    {
        // The value takes 16 bytes: 8 header + 4 real + 4 imaginary, with the same zero byte 7 as
        // the 64-bit scalar.
        var bytes = new byte[16];
        BinaryPrimitives.WriteUInt32LittleEndian(bytes, Magic);
        bytes[4] = Version;
        bytes[5] = 32;
        bytes[6] = 1;
        BinaryPrimitives.WriteInt32LittleEndian(bytes.AsSpan(8), BitConverter.SingleToInt32Bits(value.Real));
        BinaryPrimitives.WriteInt32LittleEndian(bytes.AsSpan(12), BitConverter.SingleToInt32Bits(value.Imaginary));
        return bytes;
    }

    public static Complex64 FromBytes64(ReadOnlySpan<byte> bytes)
    {
        // Validate requires the exact length, so a 32-bit value, an array or a buffer with
        // trailing bytes is rejected here rather than partly read.
        Validate(bytes, 64, 24);
        return new Complex64(
            BitConverter.Int64BitsToDouble(BinaryPrimitives.ReadInt64LittleEndian(bytes[8..])),
            BitConverter.Int64BitsToDouble(BinaryPrimitives.ReadInt64LittleEndian(bytes[16..])));
    }

    public static Complex32 FromBytes32(ReadOnlySpan<byte> bytes)
    {
        Validate(bytes, 32, 16);
        return new Complex32(
            BitConverter.Int32BitsToSingle(BinaryPrimitives.ReadInt32LittleEndian(bytes[8..])),
            BitConverter.Int32BitsToSingle(BinaryPrimitives.ReadInt32LittleEndian(bytes[12..])));
    }

    /// <summary>
    /// The array form is the 8-byte header, then an unsigned 64-bit element count at byte 8, then
    /// 16 bytes per element. Three elements give 16 + 48 = 64 bytes, with element 2's real part at
    /// 16 + 2·16 = 48 and its imaginary part at 56.
    /// </summary>
    public static byte[] ToBytes64Array(IReadOnlyList<Complex64> values)
    {
        ArgumentNullException.ThrowIfNull(values);
        // checked makes a list too long for a byte array fail with OverflowException instead of
        // allocating a wrapped, too-small buffer. An empty list yields a 16-byte header with count
        // 0.
        var bytes = new byte[checked(16 + values.Count * 16)];
        BinaryPrimitives.WriteUInt32LittleEndian(bytes, Magic);
        bytes[4] = Version;
        bytes[5] = 64;
        bytes[6] = 1;
        bytes[7] = 1;
        BinaryPrimitives.WriteUInt64LittleEndian(bytes.AsSpan(8), (ulong)values.Count);
        for (int i = 0; i < values.Count; i++)
        {
            BinaryPrimitives.WriteInt64LittleEndian(bytes.AsSpan(16 + i * 16), BitConverter.DoubleToInt64Bits(values[i].Real));
            BinaryPrimitives.WriteInt64LittleEndian(bytes.AsSpan(24 + i * 16), BitConverter.DoubleToInt64Bits(values[i].Imaginary));
        }
        return bytes;
    }

    public static Complex64[] FromBytes64Array(ReadOnlySpan<byte> bytes)
    {
        if (bytes.Length < 16 || BinaryPrimitives.ReadUInt32LittleEndian(bytes) != Magic || bytes[4] != Version || bytes[5] != 64 || bytes[6] != 1 || bytes[7] != 1)
            throw new FormatException("Unsupported or malformed SS complex-array wire value.");
        ulong count = BinaryPrimitives.ReadUInt64LittleEndian(bytes[8..]);
        // The int.MaxValue test runs first, so the checked product that follows always fits in a
        // long. The length must match exactly, so both truncated payloads and extra trailing bytes
        // throw.
        if (count > int.MaxValue || bytes.Length != 16L + checked((long)count * 16L))
            throw new FormatException("Complex-array element count does not match its payload length.");
        var values = new Complex64[(int)count];
        for (int i = 0; i < values.Length; i++)
            values[i] = new Complex64(
                BitConverter.Int64BitsToDouble(BinaryPrimitives.ReadInt64LittleEndian(bytes[(16 + i * 16)..])),
                BitConverter.Int64BitsToDouble(BinaryPrimitives.ReadInt64LittleEndian(bytes[(24 + i * 16)..])));
        return values;
    }

    /// <summary>
    /// Each part is written as 16 uppercase hex digits of its bit pattern, so the JSON round trip
    /// is bit-exact like the binary form. For example, 1.0 becomes 3FF0000000000000.
    /// </summary>
    public static string ToJson(Complex64 value)
    {
        return JsonSerializer.Serialize(new WireJson(
            "ss.complex", Version, "f64", Bits(value.Real), Bits(value.Imaginary)));
    }

    public static Complex64 FromJson64(string json)
    {
        ArgumentNullException.ThrowIfNull(json);
        // Deserialize returns null for the JSON literal null, which is turned into a
        // FormatException. ToJson and this method both use default serializer options, so the
        // property names match on a round trip.
        var wire = JsonSerializer.Deserialize<WireJson>(json) ?? throw new FormatException("Complex JSON is empty.");
        if (wire.Schema != "ss.complex" || wire.Version != Version || wire.Precision != "f64")
            throw new FormatException("Unsupported complex JSON schema, version, or precision.");
        return new Complex64(ParseBits(wire.RealBits), ParseBits(wire.ImaginaryBits));
    }

    private static void Validate(ReadOnlySpan<byte> bytes, byte precision, int length)
    {
        if (bytes.Length != length || BinaryPrimitives.ReadUInt32LittleEndian(bytes) != Magic || bytes[4] != Version || bytes[5] != precision || bytes[6] != 1 || bytes[7] != 0)
            throw new FormatException("Unsupported or malformed SS complex wire value.");
    }

    private static string Bits(double value) => ((ulong)BitConverter.DoubleToInt64Bits(value)).ToString("X16", CultureInfo.InvariantCulture);
    /// <summary>
    /// Text that is not valid hex makes ulong.Parse throw. The unsigned-to-signed cast reinterprets
    /// the bits, so patterns with the top bit set, such as negative numbers, decode correctly.
    /// </summary>
    private static double ParseBits(string text) => BitConverter.Int64BitsToDouble((long)ulong.Parse(text, NumberStyles.HexNumber, CultureInfo.InvariantCulture));

    /// <summary>
    /// Version is a byte, so a JSON version outside 0–255 fails during deserialization rather than
    /// at the version check.
    /// </summary>
    private sealed record WireJson(string Schema, byte Version, string Precision, string RealBits, string ImaginaryBits);
}

/// <summary>
/// A complex scientific quantity held in coherent units. Affine temperature
/// points are rejected; only linearly scaled display units are accepted.
/// </summary>
public sealed record ComplexQuantity
{
    public ComplexQuantity(Complex coherentValue, UnitDefinition displayUnit)
    {
        ArgumentNullException.ThrowIfNull(displayUnit);
        // Only a zero-offset, non-TemperaturePoint unit can be stored, which is what lets From and
        // In convert by scale alone.
        if (displayUnit.Kind == QuantityKind.TemperaturePoint || displayUnit.Offset != 0)
            throw new ArgumentException("Affine temperature points cannot carry complex values.", nameof(displayUnit));
        CoherentValue = coherentValue;
        DisplayUnit = displayUnit;
    }

    public Complex CoherentValue { get; }
    public UnitDefinition DisplayUnit { get; }

    /// <summary>
    /// Converts into coherent units by multiplying by Scale: 2+1i in a unit with Scale 1000 is
    /// stored as 2000+1000i. The constructor still applies the unit checks to the result.
    /// </summary>
    public static ComplexQuantity From(Complex value, UnitDefinition unit) =>
        new(value * unit.Scale, unit);

    public Complex In(UnitDefinition unit)
    {
        ArgumentNullException.ThrowIfNull(unit);
        // Matching dimension and kind is enough because values are already coherent. The offset
        // check covers the requested unit, since only the stored unit was checked at construction.
        // Continuing the example, asking for a unit with Scale 1 returns 2000+1000i.
        if (unit.Dimension != DisplayUnit.Dimension || unit.Kind != DisplayUnit.Kind || unit.Offset != 0)
            throw new ArgumentException("The requested unit is dimensionally or affinely incompatible.", nameof(unit));
        return CoherentValue / unit.Scale;
    }

    public ComplexQuantity Add(ComplexQuantity other)
    {
        RequireCompatible(other);
        // The result keeps this instance's display unit. The other operand's scale does not matter
        // because both values are already coherent.
        return new ComplexQuantity(CoherentValue + other.CoherentValue, DisplayUnit);
    }

    public ComplexQuantity Subtract(ComplexQuantity other)
    {
        RequireCompatible(other);
        return new ComplexQuantity(CoherentValue - other.CoherentValue, DisplayUnit);
    }

    private void RequireCompatible(ComplexQuantity other)
    {
        ArgumentNullException.ThrowIfNull(other);
        // Scale is not compared, so quantities entered in different units of the same dimension
        // and kind can be combined.
        if (DisplayUnit.Dimension != other.DisplayUnit.Dimension || DisplayUnit.Kind != other.DisplayUnit.Kind)
            throw new ArgumentException("Complex quantities have incompatible dimensions.", nameof(other));
    }
}

/// <summary>Portable complex linear algebra on row-major storage.</summary>
public static class ComplexLinearAlgebra
{
    /// <summary>
    /// Conjugates the left operand, so HermitianDot(v, v) is the squared norm with zero imaginary
    /// part. For left = [i] and right = [i] the sum is (−i)(i) = 1. Empty vectors give zero.
    /// </summary>
    public static Complex HermitianDot(IReadOnlyList<Complex> left, IReadOnlyList<Complex> right)
    {
        RequireSameCount(left, right);
        Complex sum = Complex.Zero;
        for (int i = 0; i < left.Count; i++) sum += Complex.Conjugate(left[i]) * right[i];
        return sum;
    }

    public static Complex[] ConjugateTranspose(IReadOnlyList<Complex> matrix, int rows, int columns)
    {
        ValidateShape(matrix, rows, columns, nameof(matrix));
        var result = new Complex[matrix.Count];
        for (int row = 0; row < rows; row++)
            for (int column = 0; column < columns; column++)
                result[column * rows + row] = Complex.Conjugate(matrix[row * columns + column]);
        return result;
    }

    public static Complex[] MatrixMultiply(IReadOnlyList<Complex> left, int rows, int shared, IReadOnlyList<Complex> right, int columns)
    {
        ValidateShape(left, rows, shared, nameof(left));
        ValidateShape(right, shared, columns, nameof(right));
        // The result array starts at zero, so the inner loop can accumulate with +=. When shared
        // is 0 the product is an all-zero rows × columns matrix. checked turns an overflowing
        // result size into OverflowException.
        var result = new Complex[checked(rows * columns)];
        for (int r = 0; r < rows; r++)
            for (int c = 0; c < columns; c++)
                for (int k = 0; k < shared; k++)
                    result[r * columns + c] += left[r * shared + k] * right[k * columns + c];
        return result;
    }

    public static bool IsHermitian(IReadOnlyList<Complex> matrix, int size, double tolerance = 0)
    {
        if (tolerance < 0 || double.IsNaN(tolerance)) throw new ArgumentOutOfRangeException(nameof(tolerance));
        ValidateShape(matrix, size, size, nameof(matrix));
        // Starting c at r visits each mirrored pair once, including the diagonal. There the
        // difference is twice the imaginary part, so diagonal entries need an imaginary part
        // within half the tolerance. A size of 0 returns true.
        for (int r = 0; r < size; r++)
            for (int c = r; c < size; c++)
            {
                Complex difference = matrix[r * size + c] - Complex.Conjugate(matrix[c * size + r]);
                // Tolerance is an absolute bound applied to the real and imaginary parts
                // separately. The default of 0 demands exact equality.
                if (Math.Abs(difference.Real) > tolerance || Math.Abs(difference.Imaginary) > tolerance)
                    return false;
            }
        return true;
    }

    private static void RequireSameCount(IReadOnlyList<Complex> left, IReadOnlyList<Complex> right)
    {
        ArgumentNullException.ThrowIfNull(left);
        ArgumentNullException.ThrowIfNull(right);
        if (left.Count != right.Count) throw new ArgumentException("Complex vectors must have identical lengths.", nameof(right));
    }

    private static void ValidateShape(IReadOnlyList<Complex> values, int rows, int columns, string name)
    {
        ArgumentNullException.ThrowIfNull(values);
        // The long product avoids int overflow, so a huge declared shape is reported as a mismatch
        // instead of wrapping to match a small list.
        if (rows < 0 || columns < 0 || (long)rows * columns != values.Count)
            throw new ArgumentException("Complex matrix storage does not match its declared shape.", name);
    }
}

/// <summary>Device capability check for SS complex64/complex128 values.</summary>
public static class ComplexDeviceSupport
{
    /// <summary>
    /// Leads the reason text produced by IsSupported.
    /// </summary>
    public const string UnsupportedDiagnostic = "SS4525";

    /// <summary>
    /// Always returns false. A null, empty or whitespace backend name throws before reason is set.
    /// </summary>
    public static bool IsSupported(string backend, out string reason)
    {
        ArgumentException.ThrowIfNullOrWhiteSpace(backend);
        // No backend supports complex lowering, so every backend is rejected
        // with SS4525 and no precision demotion is offered.
        reason = UnsupportedDiagnostic + ": " + backend + " complex lowering is unavailable; no precision demotion is permitted.";
        return false;
    }
}
