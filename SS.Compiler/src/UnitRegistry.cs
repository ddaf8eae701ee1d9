/*
 * Maps unit symbols to definitions that convert values to and from a coherent base with a scale
 * factor plus an offset. The constructor fills the map with base units, mechanical and electrical
 * units derived from base dimensions, the two absolute temperature scales and their difference
 * units. TryAdd can later append linear or difference units but never absolute temperature points,
 * and TryGet looks symbols up with the comparer fixed at construction.
 */
using System;
using System.Collections.Generic;

namespace SS.Compiler;

public sealed record UnitDefinition(
    string Symbol,
    PhysicalDimension Dimension,
    double Scale,
    double Offset,
    QuantityKind Kind)
{
    /// <summary>
    /// Scale is applied before the offset: 20 degC gives 20 * 1 + 273.15 = 293.15, and 2.5 km gives
    /// 2500 with a zero offset.
    /// </summary>
    public double ToCoherent(double value)   => value * Scale + Offset;
    /// <summary>
    /// Inverts ToCoherent by removing the offset before dividing: 293.15 with degC gives (293.15 -
    /// 273.15) / 1 = 20. Definitions made by this registry always have a positive scale, so this
    /// division never sees zero for them.
    /// </summary>
    public double FromCoherent(double value) => (value - Offset) / Scale;
}

/// <summary>Registry of canonical and extended units.</summary>
public sealed class UnitRegistry
{
    private readonly Dictionary<string, UnitDefinition> units;

    public UnitRegistry(StringComparer? comparer = null)
    {
        // By default, ordinal matching treats symbols that differ only in case as distinct, while
        // a case-insensitive comparer would let "KPA" find kPa. The built-in symbols do not
        // collide even when case is ignored, so the throwing Add calls cannot fail here.
        units = new Dictionary<string, UnitDefinition>(comparer ?? StringComparer.Ordinal);
        AddBuiltIns();
    }

    /// <summary>
    /// For an unknown symbol this returns false and leaves definition null.
    /// </summary>
    public bool TryGet(string symbol, out UnitDefinition definition) =>
        units.TryGetValue(symbol, out definition!);

    public bool TryAdd(
        string symbol,
        PhysicalDimension dimension,
        double scale,
        QuantityKind kind = QuantityKind.Linear)
    {
        // NaN fails the "scale <= 0" test, so it needs its own check, and a zero scale would make
        // FromCoherent divide by zero.
        if (string.IsNullOrWhiteSpace(symbol) || scale <= 0 ||
            double.IsNaN(scale) || double.IsInfinity(scale)) return false;

        // K, °C cannot be added via scale (offsets only apply to absolute points).
        if (kind == QuantityKind.TemperaturePoint) return false;

        // Added units always get a zero offset, and an existing symbol, built-in or not, makes the
        // call return false instead of replacing it.
        return units.TryAdd(symbol, new(symbol, dimension, scale, 0, kind));
    }

    private void AddBuiltIns()
    {
        var length = PhysicalDimension.LengthDimension;
        var mass = PhysicalDimension.MassDimension;
        var time = PhysicalDimension.TimeDimension;
        var currentDim = PhysicalDimension.ElectricCurrentDimension;
        var temperatureDim = PhysicalDimension.TemperatureDimension;
        var amountDim = PhysicalDimension.AmountDimension;
        var luminousDim = PhysicalDimension.LuminousIntensityDimension;
        // Derived dimensions are composed from the base ones: kg·m/s² for force, then force per
        // area, force times length, energy per time, power per current and voltage per current.
        var newton = mass.Multiply(length).Divide(time.Power(2));
        var pascal = newton.Divide(length.Power(2));
        var joule = newton.Multiply(length);
        var watt = joule.Divide(time);
        var volt = watt.Divide(currentDim);
        var ohm = volt.Divide(currentDim);

        Add("m", length, 1); Add("mm", length, .001); Add("cm", length, .01); Add("km", length, 1000);
        Add("kg", mass, 1); Add("g", mass, .001);
        Add("s", time, 1); Add("ms", time, .001); Add("min", time, 60); Add("h", time, 3600);
        Add("A", currentDim, 1); Add("mol", amountDim, 1); Add("cd", luminousDim, 1);
        Add("N", newton, 1); Add("kN", newton, 1000); Add("MN", newton, 1_000_000);
        Add("Pa", pascal, 1); Add("kPa", pascal, 1000); Add("MPa", pascal, 1_000_000);
        Add("GPa", pascal, 1_000_000_000);
        Add("J", joule, 1); Add("kJ", joule, 1000);
        Add("W", watt, 1); Add("kW", watt, 1000);
        Add("V", volt, 1); Add("mV", volt, .001); Add("kV", volt, 1000);
        Add("ohm", ohm, 1); Add("kohm", ohm, 1000);
        Add("rad", PhysicalDimension.Dimensionless, 1);

        // Temperature points (absolute, with offset)
        units.Add("K", new("K", temperatureDim, 1, 0, QuantityKind.TemperaturePoint));
        // The offset 273.15 places 0 degC at 273.15 on the coherent scale that K uses directly, so
        // degC and K points convert into each other through it.
        units.Add("degC", new("degC", temperatureDim, 1, 273.15, QuantityKind.TemperaturePoint));
        // Temperature differences (ΔK vs Δ°C share scale, no offset)
        units.Add("deltaK", new("deltaK", temperatureDim, 1, 0, QuantityKind.TemperatureDifference));
        // Both difference units use offset 0, so a span of 5 deltaC converts to 5, not 278.15.
        // Only QuantityKind separates them from the K point, which has the same dimension, scale
        // and offset.
        units.Add("deltaC", new("deltaC", temperatureDim, 1, 0, QuantityKind.TemperatureDifference));
    }

    /// <summary>
    /// Uses the throwing Dictionary.Add, so a repeated built-in symbol fails at construction
    /// instead of being skipped as it is in TryAdd.
    /// </summary>
    private void Add(string symbol, PhysicalDimension dimension, double scale) =>
        units.Add(symbol, new(symbol, dimension, scale, 0, QuantityKind.Linear));
}
