module Geometry
export function area(double r) -> double {
    return Math.pi * r * r
}
export function circumference(double r) -> double {
    return 2.0 * Math.pi * r
}
