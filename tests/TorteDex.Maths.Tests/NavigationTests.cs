/*
 * Checks conversion between geodetic latitude, longitude and altitude and Earth-centred
 * Earth-fixed coordinates in both directions, including points on the polar axis.
 */
using TorteDex.Maths.Navigation;
using Xunit;

namespace TorteDex.Maths.Tests
{
    public class NavigationTests
    {
        // Latitude 45, longitude -120 degrees, altitude 1000 m, worked independently with the
        // WGS-84 ellipsoid (a = 6378137 m, f = 1 / 298.257223563).
        private static readonly double[] Ecef = { -2259148.992815058, -3912960.837423739, 4488055.515647106 };

        [Fact]
        public void LocationConvertsBetweenLlaAndEcefBothWays()
        {
            // Distances are in metres, so the forward conversion must match to within a
            // micrometre.
            Close.Equal(Ecef, Location.CreateFromLla(45, -120, 1000).Ecef, 1e-6);

            var fromEcef = Location.CreateFromEcef(Ecef[0], Ecef[1], Ecef[2]);
            // Lla holds latitude and longitude in degrees in X and Y and altitude in metres in Z;
            // the altitude is checked to 3 decimal places.
            Close.Equal(new[] { 45.0, -120 }, new[] { fromEcef.Lla.X, fromEcef.Lla.Y }, 1e-9);
            Assert.Equal(1000.0, fromEcef.Lla.Z, 3);
        }

        [Fact]
        public void EcefOnThePolarAxisGivesThePoles()
        {
            // This is the WGS-84 semi-minor axis, a * (1 - f), so these points sit 100 m beyond
            // each pole.
            const double polarRadius = 6356752.314245179;

            Close.Equal(new[] { 90.0, 0, 100 }, Location.ConvertEcefToLla(new LinearAlgebra.Vector3(0, 0, polarRadius + 100)), 1e-4);
            Close.Equal(new[] { -90.0, 0, 100 }, Location.ConvertEcefToLla(new LinearAlgebra.Vector3(0, 0, -polarRadius - 100)), 1e-4);
        }
    }
}
