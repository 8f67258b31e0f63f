/*
 * Holds one writable static value, an Earth equatorial radius.
 */
using TorteDex.Maths.LinearAlgebra;

namespace TorteDex.Maths.Navigation{ public class Earth {
        public static double MeanEquatorialRadiusJgm3 = 6.3781363e6;

}}
