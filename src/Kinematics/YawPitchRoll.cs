using System;
using System.Collections.Generic;
using TorteDex.Maths.Geometry;
using TorteDex.Maths.LinearAlgebra;

namespace TorteDex.Maths.Kinematics
{
    /// <summary>
    /// A Euler angle rotation sequence representing the Z-Y-X rotation sequence required to take
    /// the NED coordinate system into the body (platform, sensor) coordinate system.
    /// 
    /// YPR == ZYX rotation == psi-theta-phi rotation
    /// </summary>
    public partial class YawPitchRoll
    {
        #region Fields

        /// <summary>
        /// Stored in radians, in the order yaw, pitch, roll (index 0, 1, 2). The Degs properties
        /// convert on each read and write.
        /// </summary>
        private readonly double[] _components;

        #endregion

        #region Properties

        /// <summary>
        /// A zero rotation YPR (yaw=pitch=roll=0).
        /// </summary>
        public static YawPitchRoll NoRotation
        {
            // Returns a new instance on each call, so changing it cannot alter later NoRotation
            // values.
            get { return new YawPitchRoll(); }
        }

        public double this[int index]
        {
            get
            {
                Vector.EnsureValidIndex(index, Dimensions);
                return _components[index];
            }
            set
            {
                Vector.EnsureValidIndex(index, Dimensions);
                _components[index] = value;
            }
        }

        public int Dimensions
        {
            get { return _components.Length; }
        }

        public double Yaw
        {
            get { return _components[0]; }
            set { _components[0] = value; }
        }

        public double YawInDegs
        {
            get { return MConv.RadsToDegs(Yaw); }
            set { Yaw = MConv.DegsToRads(value); }
        }

        public double Pitch
        {
            get { return _components[1]; }
            set { _components[1] = value; }
        }

        public double PitchInDegs
        {
            get { return MConv.RadsToDegs(Pitch); }
            set { Pitch = MConv.DegsToRads(value); }
        }

        public double Roll
        {
            get { return _components[2]; }
            set { _components[2] = value; }
        }

        public double RollInDegs
        {
            get { return MConv.RadsToDegs(Roll); }
            set { Roll = MConv.DegsToRads(value); }
        }

        #endregion

        #region Constructors

        public YawPitchRoll()
        {
            _components = new double[3];
        }

        /// <summary>
        /// Takes ownership of the array without copying it. The bool only tells this overload apart
        /// from the public constructors.
        /// </summary>
        private YawPitchRoll(double[] objectToUseForComponents, bool methodSignatureDifferenter)
        {
            _components = objectToUseForComponents;
        }

        public YawPitchRoll(double yaw, double pitch, double roll)
            : this(new[] { yaw, pitch, roll })
        {
        }

        public YawPitchRoll(IEnumerable<Double> components)
        {
            _components = new List<Double>(components).ToArray();

            // Checks the length after copying. Anything other than 3 throws ArgumentException,
            // unlike Quaternion, which throws RankException.
            if (Dimensions != 3)
            {
                throw new ArgumentException(string.Format("The provided values did not have the required length of 3 and instead had a length of {0}.", Dimensions), "components");
            }
        }

        public YawPitchRoll(YawPitchRoll ypr)
        {
            _components = ypr._components.Clone() as double[];
        }

        /// <summary>
        /// The Vector3 path does not check the length. It relies on Vector3.ToArray returning three
        /// values.
        /// </summary>
        public YawPitchRoll(Vector3 vector)
        {
            _components = vector.ToArray();
        }

        public YawPitchRoll(Vector vector)
            : this(vector.ToArray())
        {
        }

        public YawPitchRoll(Dcm dcm)
        {
            // Clones the converted result's components, so this instance owns its own array.
            _components = MConv.DcmToYpr(dcm)._components.Clone() as double[];
        }

        public YawPitchRoll(Quaternion quaternion)
        {
            _components = MConv.QuatToYpr(quaternion)._components.Clone() as double[];
        }

        #endregion

        #region Operators

        public static explicit operator YawPitchRoll(Vector vector)
        {
            return new YawPitchRoll(vector);
        }

        public static explicit operator YawPitchRoll(Vector3 vector)
        {
            return new YawPitchRoll(vector);
        }

        public static explicit operator YawPitchRoll(Dcm dcm)
        {
            return new YawPitchRoll(dcm);
        }

        public static explicit operator YawPitchRoll(Quaternion quaternion)
        {
            return new YawPitchRoll(quaternion);
        }

        public static YawPitchRoll operator +(YawPitchRoll leftSide, YawPitchRoll rightSide)
        {
            return leftSide.Add(rightSide);
        }

        public static YawPitchRoll operator -(YawPitchRoll leftSide, YawPitchRoll rightSide)
        {
            return leftSide.Subtract(rightSide);
        }

        public static YawPitchRoll operator -(YawPitchRoll toNegate)
        {
            return toNegate.Negate();
        }

        public static YawPitchRoll operator *(YawPitchRoll leftSide, double rightSide)
        {
            return leftSide.Multiply(rightSide);
        }

        public static YawPitchRoll operator *(double leftSide, YawPitchRoll rightSide)
        {
            return rightSide.Multiply(leftSide);
        }

        public static YawPitchRoll operator /(YawPitchRoll leftSide, double rightSide)
        {
            return leftSide.Divide(rightSide);
        }

        #endregion

        #region Static Methods

        /// <summary>
        /// Factory method that assumes all 3 YPR components are specified in degrees.
        /// </summary>
        public static YawPitchRoll CreateFromDegs(double yawInDegs, double pitchInDegs, double rollInDegs)
        {
            return new YawPitchRoll(MConv.DegsToRads(yawInDegs), MConv.DegsToRads(pitchInDegs), MConv.DegsToRads(rollInDegs));
        }

        /// <summary>
        /// Factory method that assumes all 3 YPR components are specified in degrees and in the
        /// Euler angle ordering (yaw, pitch, roll). Equivalent to yaw(heading)-pitch-roll ordering
        /// and psi(heading)-theta-phi ordering.
        /// </summary>
        public static YawPitchRoll CreateFromDegs(Vector3 vectorInDegs)
        {
            return CreateFromDegs(vectorInDegs.X, vectorInDegs.Y, vectorInDegs.Z);
        }

        /// <summary>
        /// Factory method that assumes all 3 YPR components are specified in degrees and in the
        /// Euler angle ordering (yaw, pitch, roll). Equivalent to yaw(heading)-pitch-roll ordering
        /// and psi(heading)-theta-phi ordering.
        /// </summary>
        public static YawPitchRoll CreateFromDegs(Vector vectorInDegs)
        {
            // Checks the length before indexing, so a wrong size throws ArgumentException rather
            // than the indexer's RankException.
            if (vectorInDegs.Dimensions != 3)
            {
                throw new ArgumentException(string.Format("The provided vector did not have a dimension of 3 and instead had a dimension of {0}.", vectorInDegs.Dimensions), "vectorInDegs");
            }

            return CreateFromDegs(vectorInDegs[0], vectorInDegs[1], vectorInDegs[2]);
        }

        /// <summary>
        /// Factory method that assumes all 3 YPR components are specified in degrees and in the
        /// Euler angle ordering (yaw, pitch, roll). Equivalent to yaw(heading)-pitch-roll ordering
        /// and psi(heading)-theta-phi ordering. The list must have a length of 3.
        /// </summary>
        public static YawPitchRoll CreateFromDegs(IEnumerable<Double> listInDegs)
        {
            // Copies the sequence once, so the length check and the reads use the same values.
            var asList = new List<Double>(listInDegs);

            if (asList.Count != 3)
            {
                throw new ArgumentException(string.Format("The provided list did not have a length of 3 and instead had a length of {0}.", asList.Count), "listInDegs");
            }

            return CreateFromDegs(asList[0], asList[1], asList[2]);
        }

        /// <summary>
        /// Factory to create a YPR object based on a DCM matrix. The angles are returned in radians.
        /// Note that the homogeneous DCM (4 x 4) can be provided if preferred.
        /// </summary>
        public static YawPitchRoll CreateFromDcm(Matrix4x4 dcm)
        {
            return CreateFromDcm((Matrix)dcm);
        }

        /// <summary>
        /// Factory to create a YPR object based on a DCM matrix. The angles are returned in radians.
        /// Note that the homogeneous DCM (4 x 4) can be provided if preferred.
        /// </summary>
        /// <param name="dcm">The 3x3 or 4x4 DCM matrix.</param>
        public static YawPitchRoll CreateFromDcm(Matrix dcm)
        {
            // Per the summary, a 4x4 homogeneous matrix is accepted and only its rotation part is
            // used.
            return MConv.DcmToYpr(Dcm.CreateFromRotationBlock(dcm));
        }

        /// <summary>
        /// Factory to create a YPR object based on a quaternion. The YPR angles are returned in radians.
        /// Note that the quaternion must be normalized.
        /// </summary>
        /// <param name="x">x-component of the normalized quaternion (euler parameter).</param>
        /// <param name="y">y-component of the normalized quaternion (euler parameter).</param>
        /// <param name="z">z-component of the normalized quaternion (euler parameter).</param>
        /// <param name="w">w-component (scalar component) of the normalized quaternion (euler parameter).</param>
        public static YawPitchRoll CreateFromQuaternion(double x, double y, double z, double w)
        {
            return MConv.QuatToYpr(new Quaternion(x, y, z, w));
        }

        /// <summary>
        /// Factory to create a YPR object from a quaternion. The YPR angles are returned in radians.
        /// Note that the quaternion must be normalized.
        /// </summary>
        /// <param name="quaterion">A vector where the elements form a normalized quaternion (euler parameter).</param>
        public static YawPitchRoll CreateFromQuaternion(Vector4 quaterion)
        {
            return MConv.QuatToYpr(new Quaternion(quaterion));
        }

        /// <summary>
        /// Factory to create a YPR object from a quaternion. The YPR angles are returned in radians.
        /// Note that the quaternion must be normalized and it's dimension must be 4.
        /// </summary>
        /// <param name="quaternion">A vector where the elements form a normalized quaternion (euler parameter).</param>
        public static YawPitchRoll CreateFromQuaterion(Vector quaternion)
        {
            return MConv.QuatToYpr(new Quaternion(quaternion));
        }

        /// <summary>
        /// Factory to create a YPR object from a quaternion. The YPR angles are returned in radians.
        /// Note that the quaternion must be normalized and it's dimension must be 4.
        /// </summary>
        /// <param name="quaternion">An enumerable containing the normalized quaternion (euler parameter).</param>
        public static YawPitchRoll CreateFromQuaternion(IEnumerable<Double> quaternion)
        {
            return MConv.QuatToYpr(new Quaternion(quaternion));
        }

        /// <summary>
        /// Parse a string resulting from "YawPitchRoll::ToString()" into a YawPitchRoll object.
        /// </summary>
        /// <param name="yprString">String expected to be in the following format: "(a; b; c)"</param>
        public static YawPitchRoll Parse(string yprString)
        {
            // The parsed values are taken as radians in yaw, pitch, roll order, and there must be
            // exactly three.
            return new YawPitchRoll(Vector.ParseVectorString(yprString));
        }

        #endregion

        #region Methods

        public override string ToString()
        {
            return Vector.VectorToString(_components, false);
        }

        /// <summary>
        /// Adds as rotations, through quaternions, the composition that Subtract undoes.
        /// </summary>
        public YawPitchRoll Add(YawPitchRoll toAdd)
        {
            return ToQuat().Add(toAdd.ToQuat()).ToYpr();
        }

        /// <summary>
        /// Subtracts as rotations, not angle by angle. Both sides go through quaternions, so the
        /// result is the relative rotation and may differ from the component differences when
        /// angles wrap or pitch is near plus or minus 90 degrees.
        /// </summary>
        public YawPitchRoll Subtract(YawPitchRoll toSubtract)
        {
            return ToQuat().Subtract(toSubtract.ToQuat()).ToYpr();
        }

        /// <summary>
        /// The inverse rotation, through quaternions.
        /// </summary>
        public YawPitchRoll Negate()
        {
            return ToQuat().Negate().ToYpr();
        }

        /// <summary>
        /// Scales the rotation angle about the same axis, through quaternions.
        /// </summary>
        public YawPitchRoll Multiply(double scalar)
        {
            return ToQuat().Multiply(scalar).ToYpr();
        }

        /// <summary>
        /// The same as multiplying by 1 / scalar, through quaternions.
        /// </summary>
        public YawPitchRoll Divide(double scalar)
        {
            return ToQuat().Divide(scalar).ToYpr();
        }

        /// <summary>
        /// Converts to degrees; the stored values stay in radians.
        /// </summary>
        public Vector3 ToVector3InDegs()
        {
            return new Vector3(YawInDegs, PitchInDegs, RollInDegs);
        }

        public Vector ToVectorInDegs()
        {
            return new Vector(new[] { YawInDegs, PitchInDegs, RollInDegs });
        }

        public Dcm ToDcm()
        {
            return MConv.YprToDcm(this);
        }

        public Quaternion ToQuat()
        {
            return MConv.YprToQuat(this);
        }

        public double[] ToArrayInDegs()
        {
            return new[] { YawInDegs, PitchInDegs, RollInDegs };
        }

        public double[] ToArray()
        {
            return _components.Clone() as double[];
        }

        public YawPitchRoll Copy()
        {
            return new YawPitchRoll(this);
        }

        #endregion
    }
}
