namespace TorteDex.Maths.Kinematics
{
    /// <summary>
    /// Orientation is held only as a Dcm. The yaw-pitch-roll and quaternion forms are converted
    /// from it on every access.
    /// </summary>
    public class Attitude
    {
        private readonly Dcm _dcm;

        /// <summary>
        /// Default constructor provides the identity <see cref="Dcm"/>.
        /// </summary>
        public Attitude()
        {
            // Dcm.NoRotation builds a new matrix on each call, so this instance shares its array
            // with no other.
            _dcm = Dcm.NoRotation;
        }

        /// <summary>
        /// Constructs an attitude which takes coordinates from one system and takes them
        /// between systems using the provided <see cref="YawPitchRoll"/>.
        /// </summary>
        public Attitude(YawPitchRoll ypr)
        {
            _dcm = MConv.YprToDcm(ypr);
        }

        /// <summary>
        /// Constructs an attitude which takes coordinates from one system and takes them
        /// between systems using the provided quaternion.
        /// </summary>
        public Attitude(Quaternion q)
        {
            _dcm = MConv.QuatToDcm(q);
        }

        /// <summary>
        /// Constructs an attitude which takes coordinates from one system and takes them
        /// between systems using the provided <see cref="Dcm"/>.
        /// </summary>
        public Attitude(Dcm dcm)
        {
            // Copied because a Dcm can be changed through its indexer and element setters. Later
            // edits to the caller's matrix then leave this attitude unchanged.
            _dcm = new Dcm(dcm);
        }

        /// <summary>
        /// An attitude which performs no transformation between coordinate systems.
        /// </summary>
        public static Attitude NoRotation
        {
            get { return new Attitude(); }
        }

        public override string ToString()
        {
            // The text is produced from the yaw-pitch-roll form, not from the matrix elements.
            return MConv.DcmToYpr(_dcm).ToString();
        }

        /// <summary>
        /// Gets the <see cref="YawPitchRoll"/> representation of the attitude.
        /// </summary>
        public YawPitchRoll AsYpr
        {
            get { return MConv.DcmToYpr(_dcm); }
        }

        /// <summary>
        /// Gets the <see cref="Dcm"/> representation of the attitude.
        /// </summary>
        public Dcm AsDcm
        {
            // Returns a copy for the same reason, so callers cannot alter the stored orientation.
            get { return new Dcm(_dcm); }
        }

        /// <summary>
        /// Gets the <see cref="Quaternion"/> representation of the attitude.
        /// </summary>
        public Quaternion AsQuat
        {
            get { return MConv.DcmToQuat(_dcm); }
        }
    }
}
