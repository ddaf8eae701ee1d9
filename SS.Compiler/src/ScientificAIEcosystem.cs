/*
 * Validates tensor shape descriptions, divides row indices into training, validation and test
 * sets, runs a single-layer LSTM forward pass and computes calibration and distance diagnostics.
 * The random and chronological splitters share one Validate check and one Slice step that turns a
 * shuffled or ordered index array into three partitions. The LSTM's Validate runs inside every
 * Predict, so parameters are rechecked on each call. Failed split, network and diagnostic checks
 * raise ScientificMlException with codes SS4951, SS4954 and SS4955 respectively.
 */
namespace SS.Compiler;

/// <summary>Recognizable scientific tensor shape before axes are bound.</summary>
public sealed record ScientificShape
{
    /// <summary>Scalar shape with no extents.</summary>
    public static ScientificShape Scalar { get; } = new(0, Array.Empty<int>(), "scalar");

    /// <summary>
    /// Extents must number exactly rank and each be at least -1; the list is copied into an array
    /// so later changes to the caller's list don't alter the shape.
    /// </summary>
    public ScientificShape(int rank, IReadOnlyList<int> extents, string storage)
    {
        ArgumentNullException.ThrowIfNull(extents);
        if (rank < 0)
        {
            throw new ArgumentOutOfRangeException(nameof(rank));
        }

        if (extents.Count != rank)
        {
            throw new ArgumentException("Extent count must equal rank.", nameof(extents));
        }

        if (extents.Any(extent =>
                extent < -1))
        {
            throw new ArgumentOutOfRangeException(nameof(extents));
        }

        if (string.IsNullOrWhiteSpace(storage))
        {
            throw new ArgumentException("Storage must be named.", nameof(storage));
        }

        Rank = rank;
        Extents = extents.ToArray();
        Storage = storage;
    }

    public int Rank { get; }

    public IReadOnlyList<int> Extents { get; }

    public string Storage { get; }
}

/// <summary>Stranded deterministic random, FIFO and temporal splitting.</summary>
public static class ScientificDataSplitting
{
    /// <summary>Deterministic stranded Fisher–Yates partitioning.</summary>
    public static DatasetPartitions Random(int rows, double validationFraction, double testFraction, long seed)
    {
        Validate(rows, validationFraction, testFraction, seed);
        var indices = Enumerable.Range(0, rows).ToArray();
        // The cast keeps only the seed's low 32 bits, so seeds that differ only above them give
        // the same shuffle.
        var random = new Random(unchecked((int)seed));
        // Fisher–Yates from the end: each position swaps with a random index at or below it, so
        // every permutation is reachable and the same seed always yields the same order.
        for (var index = rows - 1; index > 0; index--)
        {
            var swap = random.Next(index + 1);
            (indices[index], indices[swap]) = (indices[swap], indices[index]);
        }

        return Slice(indices, validationFraction, testFraction, seed);
    }

    /// <summary>FIFO partitions with training preceding validation and test.</summary>
    public static DatasetPartitions Chronological(int rows, double validationFraction, double testFraction)
    {
        // Validate rejects non-positive seeds, so 1 is passed only to satisfy it; the partitions
        // are built with seed 0 since nothing is shuffled.
        Validate(rows, validationFraction, testFraction, 1);
        var indices = Enumerable.Range(0, rows).ToArray();
        return Slice(indices, validationFraction, testFraction, 0, true);
    }

    /// <summary>Keeps every label's complete group on one side.</summary>
    public static DatasetPartitions Grouped(IReadOnlyList<string> groups, double validationFraction, double testFraction, long seed)
    {
        // Each entry is the group label of the row at that index; blank labels are refused rather
        // than treated as a group.
        if (groups.Count < 3 || groups.Any(string.IsNullOrWhiteSpace))
        {
            throw new ScientificMlException("SS4951", "Grouped split requires at least three labeled rows.");
        }

        Validate(groups.Count, validationFraction, testFraction, seed);
        var labels = groups.Distinct(StringComparer.Ordinal).ToArray();
        var random = new Random(unchecked((int)seed));
        for (var index = labels.Length - 1; index > 0; index--)
        {
            var swap = random.Next(index + 1);
            (labels[index], labels[swap]) = (labels[swap], labels[index]);
        }

        // Counts are measured in labels, not rows, so each set's row count depends on how many
        // rows its chosen labels have.
        var testCount = Math.Max(testFraction > 0 ? 1 : 0, (int)Math.Floor(labels.Length * testFraction));
        var validationCount = Math.Max(validationFraction > 0 ? 1 : 0, (int)Math.Floor(labels.Length * validationFraction));
        if (testCount + validationCount >= labels.Length)
        {
            throw new ScientificMlException("SS4951", "Group fractions leave no training group.");
        }

        var test = labels.Take(testCount).ToHashSet(StringComparer.Ordinal);
        var validation = labels.Skip(testCount).Take(validationCount).ToHashSet(StringComparer.Ordinal);
        return new DatasetPartitions(Enumerable.Range(0, groups.Count).Where(i => !test.Contains(groups[i])
            && !validation.Contains(groups[i])).ToArray(),
            Enumerable.Range(0, groups.Count).Where(i => validation.Contains(groups[i])).ToArray(),
            Enumerable.Range(0, groups.Count).Where(i => test.Contains(groups[i])).ToArray(), seed);
    }

    /// <summary>
    /// Counts round down, but a positive fraction claims at least one row: with 10 rows, validation
    /// 0.15 and test 0.05, test gets max(1, 0) = 1, validation max(1, 1) = 1 and training 8.
    /// </summary>
    private static DatasetPartitions Slice(int[] indices, double validationFraction, double testFraction, long seed,
        bool chronological = false)
    {
        var testCount = Math.Max(testFraction > 0 ? 1 : 0, (int)Math.Floor(indices.Length * testFraction));
        var validationCount = Math.Max(validationFraction > 0 ? 1 : 0, (int)Math.Floor(indices.Length * validationFraction));
        // Raising a small fraction to one row can still exhaust the rows: 3 rows with validation
        // 0.7 and test 0.01 give 2 + 1 = 3 and fail here although the fractions sum below one.
        if (testCount + validationCount >= indices.Length)
        {
            throw new ScientificMlException("SS4951", "Split fractions leave no training rows.");
        }

        // Chronological mode keeps original order with training first and test last; otherwise the
        // front of the shuffled array becomes test.
        if (chronological)
        {
            var trainCount = indices.Length - validationCount - testCount;
            return new DatasetPartitions(indices.Take(trainCount).ToArray(),
                indices.Skip(trainCount).Take(validationCount).ToArray(), indices.Skip(trainCount + validationCount).ToArray(), seed);
        }

        return new DatasetPartitions(indices.Skip(testCount + validationCount).ToArray(),
            indices.Skip(testCount).Take(validationCount).ToArray(), indices.Take(testCount).ToArray(), seed);
    }

    private static void Validate(int rows, double validationFraction, double testFraction, long seed)
    {
        if (rows < 3 || validationFraction < 0 || testFraction < 0 || validationFraction + testFraction >= 1 || seed <= 0)
        {
            throw new ScientificMlException("SS4951", "Split controls are invalid.");
        }
    }
}

/// <summary>Small deterministic LSTM with flattened gate weights.</summary>
public sealed record LstmNetwork(int Inputs, int Hidden, double[] GateWeights, double[] GateBiases,
    double[] ReadoutWeights, double ReadoutBias)
{
    /// <summary>Validates dimensions and finite parameters.</summary>
    public void Validate()
    {
        if (Inputs <= 0 || Hidden <= 0 || GateWeights.Length != 4 * Hidden * (Inputs + Hidden)
            || GateBiases.Length != 4 * Hidden || ReadoutWeights.Length != Hidden
            || new[] { ReadoutBias }.Concat(GateWeights).Concat(GateBiases).Concat(ReadoutWeights).Any(x => !double.IsFinite(x)))
        {
            throw new ScientificMlException("SS4954", "LSTM parameter shape or finiteness is invalid.");
        }
    }

    /// <summary>Predicts one sequence shaped as steps × inputs and flattened in row-major order.</summary>
    public double Predict(double[] sequence, int steps)
    {
        Validate();
        if (steps <= 0 || sequence.Length != steps * Inputs || sequence.Any(x => !double.IsFinite(x)))
        {
            throw new ScientificMlException("SS4954", "LSTM sequence shape or finiteness is invalid.");
        }

        var h = new double[Hidden];
        var c = new double[Hidden];
        var width = Inputs + Hidden;
        for (var step = 0; step < steps; step++)
        {
            // New arrays per step make every unit read the previous step's h; writing into h
            // directly would let later units see values already updated in this step.
            var nextH = new double[Hidden];
            var nextC = new double[Hidden];
            for (var unit = 0; unit < Hidden; unit++)
            {
                var gates = new double[4];
                for (var gate = 0; gate < 4; gate++)
                {
                    // Row gate × Hidden + unit selects this unit's weights for the gate; its first
                    // Inputs columns multiply the current step's inputs and the remaining Hidden
                    // columns multiply the previous hidden state.
                    var row = gate * Hidden + unit;
                    var value = GateBiases[row];
                    for (var input = 0; input < Inputs; input++)
                    {
                        value += GateWeights[row * width + input] * sequence[step * Inputs + input];
                    }

                    for (var state = 0; state < Hidden; state++)
                    {
                        value += GateWeights[row * width + Inputs + state] * h[state];
                    }

                    // Gate 2 is the tanh candidate; gates 0, 1 and 3 are sigmoids used below as
                    // input, forget and output gates.
                    gates[gate] = gate == 2 ? Math.Tanh(value) : Sigmoid(value);
                }

                // The cell keeps gate 1's share of its old value and adds gate 0's share of the
                // candidate; the hidden output is the tanh of that cell scaled by gate 3.
                nextC[unit] = gates[1] * c[unit] + gates[0] * gates[2];
                nextH[unit] = gates[3] * Math.Tanh(nextC[unit]);
            }

            h = nextH;
            c = nextC;
        }

        return ReadoutBias + h.Select((value, i) => value * ReadoutWeights[i]).Sum();
    }

    /// <summary>Builds finite windows and matching targets from rows shaped row-major as rows × columns.</summary>
    public static (double[] Windows, double[] Targets, int Count) Windows(double[] series, int rows, int columns, int window, int targetColumn)
    {
        if (rows <= window || columns <= 0 || series.Length != rows * columns || window <= 0 || targetColumn < 0
            || targetColumn >= columns || series.Any(x => !double.IsFinite(x)))
        {
            throw new ScientificMlException("SS4954", "Sequence window request is invalid.");
        }

        // Window i copies rows i through i + window − 1 and targets row i + window: 5 rows, 3
        // columns and window 2 give 3 windows, the first copying series[0..6) with target series[6
        // + targetColumn].
        var count = rows - window;
        var values = new double[count * window * columns];
        var targets = new double[count];
        for (var row = 0; row < count; row++)
        {
            Array.Copy(series, row * columns, values, row * window * columns, window * columns);
            targets[row] = series[(row + window) * columns + targetColumn];
        }

        return (values, targets, count);
    }

    /// <summary>
    /// Each branch only exponentiates a non-positive number, so Math.Exp never overflows for inputs
    /// of large magnitude.
    /// </summary>
    private static double Sigmoid(double x) => x >= 0 ? 1 / (1 + Math.Exp(-x)) : Math.Exp(x) / (1 + Math.Exp(x));
}

/// <summary>Calibration, abstention and OOD diagnostics.</summary>
public static class ScientificMlDiagnostics
{
    /// <summary>Expected calibration error over equal-width probability bins.</summary>
    public static double ExpectedCalibrationError(double[] probabilities, double[] labels, int bins)
    {
        if (probabilities.Length == 0 || probabilities.Length != labels.Length || bins <= 0
            || probabilities.Any(p => !double.IsFinite(p) || p < 0 || p > 1)
            || labels.Any(y => y != 0 && y != 1))
        {
            throw new ScientificMlException("SS4955", "Calibration inputs are invalid.");
        }

        var error = 0.0;
        for (var bin = 0; bin < bins; bin++)
        {
            // Bin index is floor(p × bins), with p = 1 clamped into the last bin: with 10 bins,
            // 0.37 lands in bin 3 and 1.0 in bin 9. Each bin rescans every sample.
            var indices = Enumerable.Range(0, probabilities.Length).Where(i => Math.Min(bins - 1, (int)(probabilities[i] * bins)) == bin).ToArray();
            if (indices.Length == 0)
            {
                continue;
            }

            var confidence = indices.Average(i => probabilities[i]);
            var frequency = indices.Average(i => labels[i]);
            error += indices.Length * Math.Abs(confidence - frequency) / probabilities.Length;
        }

        return error;
    }

    /// <summary>Root-mean-square z-distance from declared training normalization.</summary>
    public static double OodScore(double[] point, double[] trainingMeans, double[] trainingScales)
    {
        if (point.Length == 0 || point.Length != trainingMeans.Length || point.Length != trainingScales.Length
            || point.Concat(trainingMeans).Concat(trainingScales).Any(x => !double.IsFinite(x)) || trainingScales.Any(x => x <= 0))
        {
            throw new ScientificMlException("SS4955", "OOD diagnostic shapes, values and scales are invalid.");
        }

        // Each coordinate becomes a z-score before squaring: point (3, 0) against means (1, 0) and
        // scales (2, 1) gives z = (1, 0), mean square 0.5 and a score of about 0.707.
        return Math.Sqrt(point.Select((x, i) => Math.Pow((x - trainingMeans[i]) / trainingScales[i], 2)).Average());
    }
}
