// Entry module of a two-file project: `ss run examples/project/main.ss examples/project/geometry.ss`
import Geometry as G
let r = 2.0
println("circle r =", r, "area =", G.area(r), "circumference =", G.circumference(r))
