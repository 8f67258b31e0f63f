using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using TorteDex.Maths.LinearAlgebra;

namespace TorteDex.Maths.Kinematics
{
    public partial class Quaternion
    {
        #region Fields

        /// <summary>
        /// Stored in x, y, z, w order, with the scalar part w at index 3.
        /// </summary>
        private readonly double[] _components;

        #endregion

        #region Properties

        /// <summary>
        /// Creates a quaternion representing "no rotation". Equal to {0, 0, 0, 1}.
        /// </summary>
        public static Quaternion NoRotation
        {
            // Returns a new instance on each call, so changing it cannot alter later NoRotation
            // values.
            get { return new Quaternion(); }
        }

        public double this[int i]
        {
            get
            {
                Vector.EnsureValidIndex(i, Dimensions);
                return _components[i];
            }
            set
            {
                Vector.EnsureValidIndex(i, Dimensions);
                _components[i] = value;
            }
        }

        public int Dimensions
        {
            get { return _components.Length; }
        }

        public double X
        {
            get { return _components[0]; }
            set { _components[0] = value; }
        }

        public double Y
        {
            get { return _components[1]; }
            set { _components[1] = value; }
        }

        public double Z
        {
            get { return _components[2]; }
            set { _components[2] = value; }
        }

        public double W
        {
            get { return _components[3]; }
            set { _components[3] = value; }
        }

        #endregion

        #region Constructors

        public Quaternion()
            : this(0d, 0d, 0d, 1d)
        {
        }

        /// <summary>
        /// Takes ownership of the array without copying it. The bool only tells this overload apart
        /// from the public constructors.
        /// </summary>
        private Quaternion(double[] objectToUseForComponents, bool methodSignatureDifferenter)
        {
            _components = objectToUseForComponents;
        }

        public Quaternion(double x, double y, double z, double w)
        {
            _components = new[] { x, y, z, w };
        }

        public Quaternion(IEnumerable<Double> list)
        {
            _components = new List<Double>(list).ToArray();

            // Any length other than 4 throws RankException once the sequence has been copied.
            if (_components.Length != 4)
            {
                throw new RankException(string.Format("Expected a list containing 4 elements but instead received a list with {0} elements.", _components.Length));
            }
        }

        public Quaternion(Quaternion quaternion)
            : this(quaternion._components)
        {
        }

        /// <summary>
        /// The Vector4 path does not check the length. It relies on Vector4.ToArray returning four
        /// values.
        /// </summary>
        public Quaternion(Vector4 vector)
        {
            _components = vector.ToArray();
        }

        public Quaternion(Vector vector)
            : this(vector.ToArray())
        {
        }

        public Quaternion(YawPitchRoll ypr)
        {
            // Clones the converted result's components, so this quaternion shares no array with
            // the temporary quaternion.
            _components = MConv.YprToQuat(ypr)._components.Clone() as double[];
        }

        public Quaternion(Dcm dcm)
        {
            _components = dcm.ToQuat()._components.Clone() as double[];
        }

        #endregion

        #region Operators

        public static explicit operator Quaternion(Vector vector)
        {
            return new Quaternion(vector);
        }

        public static explicit operator Quaternion(Vector4 vector)
        {
            return new Quaternion(vector);
        }

        public static explicit operator Quaternion(Dcm dcm)
        {
            return new Quaternion(dcm);
        }

        public static explicit operator Quaternion(YawPitchRoll ypr)
        {
            return new Quaternion(ypr);
        }

        public static Quaternion operator +(Quaternion leftSide, Quaternion rightSide)
        {
            return leftSide.Add(rightSide);
        }

        public static Quaternion operator -(Quaternion leftSide, Quaternion rightSide)
        {
            return leftSide.Subtract(rightSide);
        }

        public static Quaternion operator -(Quaternion toNegate)
        {
            return toNegate.Negate();
        }

        public static Quaternion operator *(Quaternion leftSide, double rightSide)
        {
            return leftSide.Multiply(rightSide);
        }

        public static Quaternion operator *(double leftSide, Quaternion rightSide)
        {
            return rightSide.Multiply(leftSide);
        }

        public static Quaternion operator /(Quaternion leftSide, double rightSide)
        {
            return leftSide.Divide(rightSide);
        }

        #endregion

        #region Static Methods

        /// <summary>
        /// Factory method to create quaternion based on yaw, pitch, and roll (YPR). Assumes the
        /// YPR values are specified in radians.
        /// </summary>
        public static Quaternion CreateFromYpr(double yaw, double pitch, double roll)
        {
            return new Quaternion(new YawPitchRoll(yaw, pitch, roll));
        }

        /// <summary>
        /// Factory method to create quaternion based on yaw, pitch, and roll (YPR). Assumes the
        /// YPR values are specified in degrees.
        /// </summary>
        public static Quaternion CreateFromYprInDegs(double yawInDegs, double pitchInDegs, double rollInDegs)
        {
            return new Quaternion(YawPitchRoll.CreateFromDegs(yawInDegs, pitchInDegs, rollInDegs));
        }

        /// <summary>
        /// Factory method to create quaternion based on Euler angles (YPR components). Assumes the
        /// ypr vector components are specified in radians. The <seealso cref="Vector.Dimensions"/>
        /// must be 3.
        /// </summary>
        public static Quaternion CreateFromYpr(Vector3 ypr)
        {
            return CreateFromYpr(ypr.X, ypr.Y, ypr.Z);
        }

        /// <summary>
        /// Factory method to create quaternion based on Euler angles. Assumes the components of the
        /// vector are specified in degrees and the components are ordered (yaw, pitch, roll).
        /// </summary>
        public static Quaternion CreateFromYprInDegs(Vector3 yprInDegs)
        {
            return CreateFromYprInDegs(yprInDegs.X, yprInDegs.Y, yprInDegs.Z);
        }

        /// <summary>
        /// Factory method to create quaternion based on Euler angles (YPR components). Assumes the
        /// ypr vector components are specified in radians and ordered (yaw, pitch, roll).
        /// The <seealso cref="Vector.Dimensions"/> must be 3.
        /// </summary>
        public static Quaternion CreateFromYpr(Vector ypr)
        {
            // The Vector overload goes through the YawPitchRoll(IEnumerable) constructor, so a
            // length other than 3 throws ArgumentException.
            return MConv.YprToQuat(new YawPitchRoll(ypr));
        }

        /// <summary>
        /// Factory method to create quaternion based on Euler angles (YPR components). Assumes the
        /// ypr vector components are specified in degrees and ordered (yaw, pitch, roll).
        /// The <seealso cref="Vector.Dimensions"/> must be 3.
        /// </summary>
        public static Quaternion CreateFromYprInDegs(Vector yprInDegs)
        {
            return MConv.YprToQuat(YawPitchRoll.CreateFromDegs(yprInDegs));
        }
            
        /// <summary>
        /// Factory method to create quaternion based on yaw, pitch, and roll contained in an
        /// enumerable with 3 elements. The components are ordered yaw, pitch, then roll and in
        /// units radians.
        /// The enumerable must have exactly 3 components.
        /// </summary>
        public static Quaternion CreateFromYpr(IEnumerable<Double> ypr)
        {
            return MConv.YprToQuat(new YawPitchRoll(ypr));
        }

        /// <summary>
        /// Factory method to create quaternion based on yaw, pitch, and roll (YPR components) contained
        /// in an enumerable with 3 elements. The components are ordered yaw, pitch, then roll and in
        /// units degrees.
        /// The enumerable must have exactly 3 components.
        /// </summary>
        public static Quaternion CreateFromYprInDegs(IEnumerable<Double> yprInDegs)
        {
            return MConv.YprToQuat(YawPitchRoll.CreateFromDegs(yprInDegs));
        }

        /// <summary>
        /// Factory method to create quaternion based on DCM (direction cosine matrix, a.k.a. rotation
        /// matrix).
        /// NOTE: 4x4 DCMs (homogeneous DCM) are valid, but the translations are lost when this method
        /// is used (only the upper-left 3x3 of the DCM is used in the resulting quaternion).
        /// </summary>
        public static Quaternion CreateFromDcm(Matrix4x4 dcm)
        {
            return CreateFromDcm((Matrix)dcm);
        }

        /// <summary>
        /// Factory method to create quaternion based on DCM (direction cosine matrix, a.k.a. rotation
        /// matrix).
        /// NOTE: 4x4 DCMs (homogeneous DCM) are valid, but the translations are lost when this method
        /// is used (only the upper-left 3x3 of the DCM is used in the resulting quaternion).
        /// </summary>
        /// <param name="dcm">The 3x3 or 4x4 DCM matrix.</param>
        public static Quaternion CreateFromDcm(Matrix dcm)
        {
            return MConv.DcmToQuat(Dcm.CreateFromRotationBlock(dcm));
        }

        /// <summary>
        /// Parse a string resulting from "Quaternion::ToString()" into a Quaternion object.
        /// </summary>
        /// <param name="quaternionString">String expected to be in the following format: "(x; y; z; w)"</param>
        public static Quaternion Parse(string quaternionString)
        {
            // The parsed components are taken in stored order (x, y, z, w), and there must be
            // exactly four of them.
            return new Quaternion(Vector.ParseVectorString(quaternionString));
        }

        #endregion

        #region Methods

        public override string ToString()
        {
            return Vector.VectorToString(_components, false);
        }

        /// <summary>
        /// Composes this rotation with rightSide, the composition that Subtract undoes. For unit
        /// quaternions a.Add(b).Subtract(b) gives a, and a.Add(b).ToDcm() equals
        /// a.ToDcm().Multiply(b.ToDcm()).
        /// </summary>
        public Quaternion Add(Quaternion rightSide)
        {
            return new Quaternion(
                rightSide.X * W + rightSide.W * X - rightSide.Z * Y + rightSide.Y * Z,
                rightSide.Y * W + rightSide.Z * X + rightSide.W * Y - rightSide.X * Z,
                rightSide.Z * W - rightSide.Y * X + rightSide.X * Y + rightSide.W * Z,
                rightSide.W * W - rightSide.X * X - rightSide.Y * Y - rightSide.Z * Z);
        }

        /// <summary>
        /// Computes the component form of the conjugate of rightSide composed with this, which
        /// gives the relative rotation rather than an element-wise difference. For example,
        /// q.Subtract(q) for a unit q gives (0,0,0,1).
        /// </summary>
        public Quaternion Subtract(Quaternion rightSide)
        {
            return new Quaternion(
                -rightSide.X * W + rightSide.W * X + rightSide.Z * Y - rightSide.Y * Z,
                -rightSide.Y * W - rightSide.Z * X + rightSide.W * Y + rightSide.X * Z,
                -rightSide.Z * W + rightSide.Y * X - rightSide.X * Y + rightSide.W * Z,
                rightSide.W * W + rightSide.X * X + rightSide.Y * Y + rightSide.Z * Z);
        }

        /// <summary>
        /// The inverse rotation, the conjugate (-X, -Y, -Z, W). a.Add(b.Negate()) equals
        /// a.Subtract(b).
        /// </summary>
        public Quaternion Negate()
        {
            return new Quaternion(-X, -Y, -Z, W);
        }

        /// <summary>
        /// Scales the rotation angle by scalar about the same axis, working on the normalized
        /// quaternion. q.Multiply(2) equals q.Add(q), and no rotation stays no rotation.
        /// </summary>
        public Quaternion Multiply(double scalar)
        {
            var normalized = Normalize();
            double vectorMagnitude = Vector.ComputeMagnitude(new[] { normalized.X, normalized.Y, normalized.Z });

            // With no vector part there is no axis, and any multiple of no rotation is none.
            if (vectorMagnitude == 0d)
            {
                return normalized;
            }

            double halfAngle = Math.Atan2(vectorMagnitude, normalized.W) * scalar;
            double axisScale = Math.Sin(halfAngle) / vectorMagnitude;

            return new Quaternion(normalized.X * axisScale, normalized.Y * axisScale, normalized.Z * axisScale, Math.Cos(halfAngle));
        }

        /// <summary>
        /// The same as multiplying by 1 / scalar.
        /// </summary>
        public Quaternion Divide(double scalar)
        {
            return Multiply(1d / scalar);
        }

        public Quaternion Normalize()
        {
            // A zero quaternion normalizes to all-NaN components, and no exception is thrown.
            return new Quaternion(Vector.Normalize(_components), true);
        }

        public double ComputeMagnitude()
        {
            return Vector.ComputeMagnitude(_components);
        }

        /// <summary>
        /// Normalizes first so that Acos gets an argument within [-1, 1]. Taking |w| picks the
        /// shorter of the two equal rotations, which keeps the angle in [0, pi]. For example, w =
        /// cos(pi/4) gives pi/2.
        /// </summary>
        public double ComputePrincipleRotationAngle()
        {
            var normalized = Normalize();
            double absoluteW = normalized.W < 0d ? -normalized.W : normalized.W;

            return Math.Acos(absoluteW) * 2d;
        }

        public double ComputePrincipleRotationAngleInDegs()
        {
            return MConv.RadsToDegs(ComputePrincipleRotationAngle());
        }

        public Vector4 ToVector4()
        {
            return new Vector4(X, Y, Z, W);
        }

        public Vector ToVector()
        {
            return new Vector(new[] { X, Y, Z, W });
        }

        /// <summary>
        /// Returns a copy in x, y, z, w order.
        /// </summary>
        public double[] ToArray()
        {
            return _components.Clone() as double[];
        }

        public YawPitchRoll ToYpr()
        {
            return MConv.QuatToYpr(this);
        }

        public Dcm ToDcm()
        {
            return MConv.QuatToDcm(this);
        }

        public Quaternion Copy()
        {
            return new Quaternion(this);
        }

        #endregion
    }
}
