/*
 * Holds a fixed, sorted catalogue of named constants and answers lookups against it. The dimension
 * fields are built from base dimensions, and the private factory helpers build each entry with its
 * exactness, uncertainty and source. The list is then sorted into All, which both lookup methods
 * scan. Static initializers run in textual order, so the dimension fields must stay above the
 * list, and the list above All, or they would still be null when read.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SS.Compiler;

public static class StandardConstants
{
    /// <summary>
    /// Scans All linearly, using case-sensitive ordinal equality on both namespace and name. With
    /// no match the out value is null and the result is false. Because OrderBy sorts stably, a
    /// duplicated pair would resolve to whichever entry appears first in values.
    /// </summary>
    public static bool TryGet(string namespaceName, string name, out StandardConstant constant)
    {
        constant = All.FirstOrDefault(value => value.Namespace == namespaceName && value.Name == name);
        return constant is not null;
    }

    /// <summary>
    /// Resolves an unqualified name against the Math namespace only, so asking for c fails here
    /// even though Physics defines it; other namespaces need TryGet.
    /// </summary>
    public static bool TryGetPrelude(string name, out StandardConstant constant)
    {
        constant = All.FirstOrDefault(value => value.Namespace == "Math" && value.Name == name);
        return constant is not null;
    }

    /// <summary>
    /// Base dimensions are aliased to one letter so the derived dimensions and entries below read
    /// as formulas.
    /// </summary>
    private static readonly PhysicalDimension L = PhysicalDimension.LengthDimension;
    private static readonly PhysicalDimension M = PhysicalDimension.MassDimension;
    private static readonly PhysicalDimension T = PhysicalDimension.TimeDimension;
    private static readonly PhysicalDimension I = PhysicalDimension.ElectricCurrentDimension;
    private static readonly PhysicalDimension K = PhysicalDimension.TemperatureDimension;
    private static readonly PhysicalDimension N = PhysicalDimension.AmountDimension;
    private static readonly PhysicalDimension Speed = L.Divide(T);
    private static readonly PhysicalDimension Acceleration = Speed.Divide(T);
    /// <summary>
    /// Derived dimensions reuse earlier fields: Energy is M times L squared over T squared, and
    /// Action below is that times T.
    /// </summary>
    private static readonly PhysicalDimension Energy = M.Multiply(L.Power(2)).Divide(T.Power(2));
    private static readonly PhysicalDimension Action = Energy.Multiply(T);
    private static readonly PhysicalDimension Charge = I.Multiply(T);
    private static readonly PhysicalDimension Pressure = M.Divide(L).Divide(T.Power(2));

    /// <summary>
    /// Entries are grouped by domain, but callers never see this order because All re-sorts them.
    /// Per-length and per-amount dimensions, as for the Rydberg and Avogadro constants, are formed
    /// by dividing Dimensionless. Only tau, phi, invPi and the square roots are computed; the other
    /// values are literals.
    /// </summary>
    private static readonly IReadOnlyList<StandardConstant> values =
    [
        Math("pi", System.Math.PI),
        Math("e", System.Math.E),
        Math("tau", 2 * System.Math.PI),
        Math("phi", (1 + System.Math.Sqrt(5)) / 2),
        Math("sqrt2", System.Math.Sqrt(2)),
        Math("sqrt3", System.Math.Sqrt(3)),
        Math("sqrt5", System.Math.Sqrt(5)),
        Math("ln2", 0.6931471805599453),
        Math("ln10", 2.302585092994046),
        Math("log2e", 1.4426950408889634),
        Math("log10e", 0.4342944819032518),
        Math("invPi", 1 / System.Math.PI),
        Math("eulerGamma", 0.5772156649015329),
        Math("catalan", 0.9159655941772190),
        Math("apery", 1.2020569031595942),

        Exact("Physics", "c", 299_792_458, Speed),
        Exact("Physics", "h", 6.62607015e-34, Action),
        Exact("Physics", "hbar", 1.0545718176461565e-34, Action),
        Exact("Physics", "elementaryCharge", 1.602176634e-19, Charge),
        Measured("Physics", "G", 6.6743e-11, L.Power(3).Divide(M).Divide(T.Power(2)), 1.5e-15),
        Exact("Mechanics", "standardGravity", 9.80665, Acceleration),
        Exact("Mechanics", "standardAtmosphere", 101_325, Pressure),

        Measured("Electromagnetism", "vacuumPermeability", 1.25663706127e-6, M.Multiply(L).Divide(I.Power(2)).Divide(T.Power(2)), 2.0e-16),
        Measured("Electromagnetism", "vacuumPermittivity", 8.8541878188e-12, I.Power(2).Multiply(T.Power(4)).Divide(M).Divide(L.Power(3)), 1.4e-21),
        Measured("Electromagnetism", "CoulombConstant", 8.9875517862e9, M.Multiply(L.Power(3)).Divide(I.Power(2)).Divide(T.Power(4)), 1.4),
        Measured("Electromagnetism", "vacuumImpedance", 376.730313412, M.Multiply(L.Power(2)).Divide(I.Power(2)).Divide(T.Power(3)), 5.9e-8),
        Exact("Electromagnetism", "JosephsonConstant", 483597848416984.0, I.Multiply(T.Power(2)).Divide(M).Divide(L.Power(2))),
        Exact("Electromagnetism", "vonKlitzingConstant", 25812.8074593045, M.Multiply(L.Power(2)).Divide(I.Power(2)).Divide(T.Power(3))),

        Exact("Thermodynamics", "BoltzmannConstant", 1.380649e-23, Energy.Divide(K)),
        Exact("Thermodynamics", "molarGasConstant", 8.31446261815324, Energy.Divide(K).Divide(N)),
        Exact("Thermodynamics", "StefanBoltzmannConstant", 5.670374419184429e-8, M.Divide(T.Power(3)).Divide(K.Power(4))),
        Exact("Thermodynamics", "standardTemperature", 273.15, K),

        Measured("Atomic", "electronMass", 9.1093837139e-31, M, 2.8e-40),
        Measured("Atomic", "protonMass", 1.67262192595e-27, M, 5.2e-37),
        Measured("Atomic", "neutronMass", 1.67492750056e-27, M, 8.5e-37),
        Measured("Atomic", "atomicMassConstant", 1.66053906892e-27, M, 5.2e-37),
        Measured("Atomic", "BohrRadius", 5.29177210544e-11, L, 8.2e-21),
        Measured("Atomic", "RydbergConstant", 10_973_731.568157, PhysicalDimension.Dimensionless.Divide(L), 1.2e-5),
        Measured("Atomic", "fineStructureConstant", 0.0072973525643, PhysicalDimension.Dimensionless, 1.1e-12),
        Exact("Atomic", "electronVolt", 1.602176634e-19, Energy),

        Exact("Chemistry", "AvogadroConstant", 6.02214076e23, PhysicalDimension.Dimensionless.Divide(N)),
        Exact("Chemistry", "FaradayConstant", 96_485.33212331, Charge.Divide(N)),
        Exact("Chemistry", "molarVolumeIdealGas", 0.022413969545014, L.Power(3).Divide(N)),

        Exact("Astronomy", "astronomicalUnit", 149_597_870_700, L, source: "IAU 2012 Resolution B2"),
        Exact("Astronomy", "lightYear", 9.4607304725808e15, L, source: "IAU SI definitions"),
        Exact("Astronomy", "parsec", 3.085677581491367e16, L, source: "IAU 2015 Resolution B2"),
        Exact("Astronomy", "JulianYear", 31_557_600, T, source: "IAU definition"),
        Measured("Astronomy", "solarMass", 1.98840987069805e30, M, 4.46880542685686e25, "IAU 2015 Resolution B3 nominal GM / CODATA 2022 G"),
        Measured("Astronomy", "earthMass", 5.97216786779138e24, M, 1.34220095016512e20, "IAU 2015 Resolution B3 nominal GM / CODATA 2022 G"),
        Exact("Astronomy", "nominalSolarRadius", 6.957e8, L, source: "IAU 2015 Resolution B3"),
        Exact("Astronomy", "nominalEarthRadius", 6.3781e6, L, source: "IAU 2015 Resolution B3"),
    ];

    /// <summary>
    /// Sorts by namespace, then name, with ordinal comparison, so uppercase sorts before lowercase:
    /// Physics comes out as G, c, elementaryCharge, h, hbar, and Math precedes Mechanics. ToArray
    /// fixes this order once, during type initialization.
    /// </summary>
    public static IReadOnlyList<StandardConstant> All { get; } = values
        .OrderBy(value => value.Namespace, StringComparer.Ordinal)
        .ThenBy(value => value.Name, StringComparer.Ordinal)
        .ToArray();

    /// <summary>
    /// Math entries always get the Math namespace, a dimensionless dimension, the exact flag, no
    /// uncertainty and one shared source string.
    /// </summary>
    private static StandardConstant Math(string name, double value) =>
        new("Math", name, value, PhysicalDimension.Dimensionless, true, null, "SS Math Constants 1.0");

    /// <summary>
    /// Exact entries pass true and a null uncertainty. The default source applies unless a caller
    /// names one, as the Astronomy entries do.
    /// </summary>
    private static StandardConstant Exact(
        string space,
        string name,
        double value,
        PhysicalDimension dimension,
        string source = "CODATA 2022 / BIPM SI Brochure 9th edition, version 3.02") =>
        new(space, name, value, dimension, true, null, source);

    /// <summary>
    /// Measured entries pass false with the given uncertainty, which its type lets be null, though
    /// every entry above supplies a number.
    /// </summary>
    private static StandardConstant Measured(
        string space,
        string name,
        double value,
        PhysicalDimension dimension,
        double? uncertainty,
        string source = "CODATA 2022") =>
        new(space, name, value, dimension, false, uncertainty, source);
}
