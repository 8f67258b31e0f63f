/*
 * Declares a class with only an empty public constructor.
 */
using TorteDex.Maths.LinearAlgebra;

namespace TorteDex.Maths.Navigation{ public class Elevation {
        public Elevation() { }
}}
