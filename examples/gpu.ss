// A `gpu` block: runs on a GPU when one is found, else takes the CPU route (fallback = cpu).
let xs = [1.0, 2.0, 3.0, 4.0, 5.0, 6.0]
var ys = [0.0, 0.0, 0.0, 0.0, 0.0, 0.0]
gpu(fallback = cpu) {
    for (var i = 0; i < 6; i++) {
        ys[i] = xs[i] * xs[i]
    }
}
println(ys, "sum:", vectorSum(ys))
println("device:", executionDevice(), "accelerated:", gpuWasAccelerated())
