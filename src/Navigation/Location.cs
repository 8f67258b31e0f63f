/*
 * Stores a position in two forms and converts between them with WGS-84 ellipsoid constants. One
 * form is Earth-centred Earth-fixed coordinates in meters; the other is latitude and longitude in
 * degrees with altitude in meters. The factory methods set one form and derive the other at
 * creation, and the public setters afterwards change only the property they touch.
 * ConvertEcefToLla works in kilometres internally and takes one closed-form correction step
 * through an auxiliary angle. ConvertLlaToEcef uses the prime vertical radius in meters.
 */
using System;

using TorteDex.Maths.LinearAlgebra;

namespace TorteDex.Maths.Navigation{ public class Location {
        private const double EarthElipsoidMajorAxisRadiusInKm = 6378.137; // WGS-84 Earth elipsoid major axis
        private const double EpsilonUsedInConvertingEcefToLlh = 0.996647189335253; // sqrt(1 - e^2)
        /// <summary>
        /// These constants are in kilometres, like the major axis above, which is why
        /// ConvertEcefToLla scales its input down by 1000.
        /// </summary>
        private const double AbarUsedInConvertingEcefToLlh = 42.69767270717997; // a * e^2
        private const double BbarUsedInConvertingEcefToLlh = 42.84131151331357; // a * e^2 / sqrt(1 - e^2)
        private const double E2UsedInConvertingEcefToLlh = 0.006694379990141; // e^2
        private const double EUsedInConvertingLlaToEcef = 0.081819190842622; // Eccentricity = 0.081819190842622;
        public Vector3 Ecef { get; set; }
        public Vector3 Lla { get; set; }

        /// <summary>
        /// Used by the object initializer in CreateFromLla, which fills Lla before Ecef is derived.
        /// </summary>
        private Location() {}

        private Location(double ecefX, double ecefY, double ecefZ)
        {
            Ecef = new Vector3(ecefX, ecefY, ecefZ);
            Lla = ConvertEcefToLla(Ecef);
        }

        /// <summary>
        /// Can throw the ArgumentException from ConvertEcefToLla, for instance at (0, 0, 0).
        /// </summary>
        public static Location CreateFromEcef(double x, double y, double z)
        {
            return new Location(x, y, z);
        }

        /// <summary>
        /// Here x is latitude and y is longitude in degrees, and z is altitude in meters, in the
        /// order ConvertLlaToEcef reads them.
        /// </summary>
        public static Location CreateFromLla(double x, double y, double z)
        {
            var returnLocation = new Location { Lla = new Vector3(x, y, z) };
            returnLocation.Ecef = ConvertLlaToEcef(returnLocation.Lla);
            return returnLocation;
        }

        public static Vector3 ConvertEcefToLla(Vector3 ecef)
        {
            double[] lla = new double[3];
            
            // This is sketchy but better be only doing it because I want to be faithful to the Matlab which did it.
            var ecefAsArray = ecef.ToArray();
            for (var index = 0; index < 3; index++)
            {
                // Converts meters to kilometres to match the units of the constants.
                ecefAsArray[index] = ecefAsArray[index]/1000;
            }

            // Distance from the polar axis, in km. Below 1.0 the two branches below treat the
            // point as lying on the axis.
            double horizProjectionOfEcef = Math.Sqrt(Math.Pow(ecefAsArray[0], 2) + Math.Pow(ecefAsArray[1], 2));
            double littleBScaledOnHorizProject = ecefAsArray[2] / (EpsilonUsedInConvertingEcefToLlh * horizProjectionOfEcef);
            double sinBeta;
            double cosBeta;
            // Near the axis, the auxiliary angle is taken as ±90° from the sign of z instead of
            // from the ratio computed above.
            if (horizProjectionOfEcef < 1.0)
            {
                cosBeta = 0.0;
                sinBeta = Math.Sign(ecefAsArray[2]);
            }
            else
            {
                // This is 1/sqrt(1+t^2), the cosine of atan(t), and t times it is the sine.
                cosBeta = 1.0/(Math.Sqrt(1.0 + Math.Pow(littleBScaledOnHorizProject, 2)));
                sinBeta = littleBScaledOnHorizProject * cosBeta;
            }

            // Tangent of the geodetic latitude after one correction from the auxiliary angle. At
            // the origin both numerator and denominator are 0, so this is NaN and the check at the
            // end throws.
            var scaledLatitude = (ecefAsArray[2] + BbarUsedInConvertingEcefToLlh*Math.Pow(sinBeta, 3)) / (horizProjectionOfEcef - AbarUsedInConvertingEcefToLlh * Math.Pow(cosBeta, 3));
            
            // Latitude
            lla[0] = Math.Atan(scaledLatitude)*180/Math.PI;

            double sinPhi;
            double cosPhi;
            if (horizProjectionOfEcef < 1.0)
            {
                cosPhi = 0.0;
                sinPhi = Math.Sign(ecefAsArray[2]);
            }
            else
            {
                // The cosine and sine of the latitude, from its tangent as above.
                cosPhi = 1.0/Math.Sqrt(1.0 + Math.Pow(scaledLatitude, 2));
                sinPhi = scaledLatitude * cosPhi;
            }

            // This is sqrt(1 - e² sin² φ), which scales the major axis to the ellipsoid's surface
            // radius at this latitude.
            double eSinPhi = Math.Sqrt(1.0 - E2UsedInConvertingEcefToLlh *  Math.Pow(sinPhi, 2));

            // Altitude (in meters)
            lla[2] = (horizProjectionOfEcef * cosPhi + ecefAsArray[2]*sinPhi - EarthElipsoidMajorAxisRadiusInKm*eSinPhi)*1000;

            // Longitude
            lla[1] = Math.Atan2(ecefAsArray[1], ecefAsArray[0]) * 180/Math.PI;

            // Construct the vector
            var returnVector = new Vector3(lla);
            // NaN in any component, as at the origin, becomes an ArgumentException for "ecef".
            if (Double.IsNaN(returnVector.X) || Double.IsNaN(returnVector.Y) || Double.IsNaN(returnVector.Z)) 
            {
                throw new ArgumentException("Invalid value provided for ECEF.", "ecef");
            }

            return returnVector;
        }
        
        /// <summary>
        /// Expects latitude and longitude in degrees and altitude in meters, and returns meters.
        /// Example: (0, 0, 0) gives (6378137, 0, 0), which ConvertEcefToLla maps back to (0, 0, 0).
        /// </summary>
        public static Vector3 ConvertLlaToEcef(Vector3 lla)
        {
            var toReturn = new Vector3();
            // ne is the prime vertical radius of curvature. The constant is the same major axis as
            // above, but in meters.
            var ne = 6.378137e6 / Math.Sqrt(1.0 - Math.Pow(EUsedInConvertingLlaToEcef, 2) * Math.Pow(Math.Sin(MConv.DegsToRads(lla.X)), 2));
            
            toReturn.X = (ne + lla.Z) * Math.Cos(MConv.DegsToRads(lla.X)) * Math.Cos(MConv.DegsToRads(lla.Y));
            toReturn.Y = (ne + lla.Z) * Math.Cos(MConv.DegsToRads(lla.X)) * Math.Sin(MConv.DegsToRads(lla.Y));
            // The z term scales ne by 1 - e² because the ellipsoid is flattened toward the poles.
            toReturn.Z = ((1.0 - Math.Pow(EUsedInConvertingLlaToEcef, 2)) * ne + lla.Z) * Math.Sin(MConv.DegsToRads(lla.X));

            return toReturn;
        }

        public override string ToString()
        {
            // Only the ECEF form is printed.
            return Ecef.ToString();
        }
    }}
