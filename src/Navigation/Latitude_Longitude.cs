namespace TorteDex.Maths.Navigation
{
    /// <summary>
    /// Represents latitude (as an angle).
    /// </summary>
    public class Latitude
    {
        /// <summary>
        /// Latitude as an angle.
        /// </summary>
        public double AsAngle { get; private set; }

        /// <summary>
        /// CONSTRUCTOR
        /// </summary>
        /// <param name="latitudeAsAngle"></param>
        public Latitude(double latitudeAsAngle)
        {
            // Stored exactly as given. No range check is made and no unit is enforced.
            this.AsAngle = latitudeAsAngle;
        }
    }

    /// <summary>
    /// Represents longitude (as an angle).
    /// </summary>
    public class Longitude
    {
        /// <summary>
        /// Longitude as an angle.
        /// </summary>
        public double AsAngle { get; private set; }

        /// <summary>
        /// CONSTRUCTOR
        /// </summary>
        /// <param name="longitudeAsAngle"></param>
        public Longitude(double longitudeAsAngle)
        {
            // Stored exactly as given. Values are not wrapped or limited to any range.
            this.AsAngle = longitudeAsAngle;
        }
    }
}
