module Stats
export function mean(double[] values) -> double {
    return values.Sum() / values.Length
}
