// The first SS program: `ss run examples/hello.ss`
function greet(string name) -> string {
    return $"Hello, {name}!"
}
println(greet("SS"))
let squares = from n in [1, 2, 3, 4] select n * n
println("squares:", squares, "sum:", squares.Sum())
