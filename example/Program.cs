using System;
using TorteDex.Maths.Kinematics;
using TorteDex.Maths.LinearAlgebra;
using TorteDex.Maths.Navigation;

namespace TorteDex.Maths.Example
{
    public static class Program
    {
        public static void Main()
        {
            // An attitude from yaw, pitch and roll in degrees, as a quaternion and as a DCM.
            var ypr = YawPitchRoll.CreateFromDegs(30, 20, 10);
            Console.WriteLine("Quaternion of (30, 20, 10) degrees: " + ypr.ToQuat());
            Console.WriteLine("DCM: " + ypr.ToDcm());

            // Composing two attitudes, then rotating a vector with the result.
            var composed = ypr + YawPitchRoll.CreateFromDegs(15, 0, 0);
            Console.WriteLine("Composed with a 15 degree yaw: " + composed.ToVector3InDegs() + " degrees");
            Console.WriteLine("(1; 0; 0) rotated by the DCM: " + composed.ToDcm() * new Vector3(1, 0, 0));

            // Latitude/longitude/altitude to ECEF and back.
            var location = Location.CreateFromLla(51.4779, -0.0015, 45);
            Console.WriteLine("ECEF of (51.4779; -0.0015; 45): " + location.Ecef + " m");
            Console.WriteLine("Back to LLA: " + Location.ConvertEcefToLla(location.Ecef));

            // Inverting a small matrix.
            var matrix = new Matrix2x2(new[] { 4.0, 7.0, 2.0, 6.0 });
            Console.WriteLine("Inverse of " + matrix + ": " + matrix.ComputeInverse());
        }
    }
}
