using System;
using System.Collections.Generic;

namespace TorteDex.Maths.Kinematics
{
    /// <summary>
    /// A Direction Cosine Matrix arranged in the C matrix orientation, <c>A = [3, 3]</c>.
    /// Use C1 Rotation matrices,
    /// <c>
    /// Roll Matrix = [[1, 0, 0], [0, cos(roll), sin(roll)], [0, -sin(roll), cos(roll)]]
    /// Pitch Matrix = [[cos(pitch), 0, -sin(pitch)], [0, 1, 0], [sin(pitch), 0, cos(pitch)]]
    /// Yaw Matrix = [[cos(yaw), sin(yaw), 0], [-sin(yaw), cos(yaw), 0], [0, 0, 1]]
    /// </c>
    /// </summary>
    public partial class Dcm
    {
        /// <summary>
        /// The elements of the <see cref="Dcm"/>.
        /// </summary>
        private readonly double[,] _elements;

        /// <summary>
        /// Returns the matrix that does not modify anything.
        /// </summary>
        public static Dcm NoRotation
        {
            // Returns a new identity matrix on every access. A shared instance could be changed
            // through the setters and affect every user.
            get { return new Dcm(); }
        }

        #region Factory Methods
        /// <summary>
        /// Creates a <see cref="Dcm"/> from YPR values.
        /// </summary>
        /// <param name="yaw">Yaw value.</param>
        /// <param name="pitch">Pitch value.</param>
        /// <param name="roll">Roll value.</param>
        /// <returns>A <see cref="Dcm"/> based on the provided yaw, pitch, and roll.</returns>
        public static Dcm CreateFromYpr(double yaw, double pitch, double roll)
        {
            // The angles pass straight to YawPitchRoll. Only the InDegs overloads convert from
            // degrees first.
            return new Dcm(new YawPitchRoll(yaw, pitch, roll));
        }

        /// <summary>
        /// Creates a <see cref="Dcm"/> from YPR values given in degrees.
        /// </summary>
        /// <param name="yawInDegs">Yaw value in degrees.</param>
        /// <param name="pitchInDegs">Pitch value in degrees.</param>
        /// <param name="rollInDegs">Roll value in degrees.</param>
        /// <returns>A <see cref="Dcm"/> based on the provided yaw, pitch, and roll.</returns>
        public static Dcm CreateFromYprInDegs(double yawInDegs, double pitchInDegs, double rollInDegs)
        {
            return new Dcm(YawPitchRoll.CreateFromDegs(yawInDegs, pitchInDegs, rollInDegs));
        }

        /// <summary>
        /// Creates a <see cref="Dcm"/> from a provided <see cref="LinearAlgebra.Vector3"/>.
        /// </summary>
        /// <param name="ypr">
        /// A <see cref="LinearAlgebra.Vector3"/> which contains the Yaw, Pitch, and
        /// Roll values in the X, Y, and Z axes, respectively.
        /// </param>
        /// <returns>A <see cref="Dcm"/> based on the provided yaw, pitch, and roll.</returns>
        public static Dcm CreateFromYpr(LinearAlgebra.Vector3 ypr)
        {
            // X, Y and Z carry yaw, pitch and roll in that order. Swapping them gives a different
            // rotation, because rotations about different axes do not commute.
            return CreateFromYpr(ypr.X, ypr.Y, ypr.Z);
        }

        /// <summary>
        /// Creates a <see cref="Dcm"/> from a provided <see cref="LinearAlgebra.Vector3"/> whose
        /// values are in degrees.
        /// </summary>
        /// <param name="yprInDegs">
        /// A <see cref="LinearAlgebra.Vector3"/> with Yaw, Pitch, Roll values
        /// in the X, Y, Z axes, respectively, which are in degrees.
        /// </param>
        /// <returns>A <see cref="Dcm"/> based on the provided yaw, pitch, and roll.</returns>
        public static Dcm CreateFromYprInDegs(LinearAlgebra.Vector3 yprInDegs)
        {
            // Same X, Y, Z mapping as above, with the values read as degrees.
            return CreateFromYprInDegs(yprInDegs.X, yprInDegs.Y, yprInDegs.Z);
        }

        /// <summary>
        /// Creates a <see cref="Dcm"/> from a provided <see cref="LinearAlgebra.Vector"/> containing the
        /// Yaw, Pitch, and Roll values in the first three entries, respectively.
        /// </summary>
        /// <param name="ypr">
        /// A <see cref="LinearAlgebra.Vector"/> which contains the Yaw, Pitch, and
        /// Roll values in the first three entries, respectively.
        /// </param>
        /// <returns>A <see cref="Dcm"/> based on the provided yaw, pitch, and roll.</returns>
        /// <exception cref="ArgumentException">The provided vector does not have a dimension of 3.</exception>
        public static Dcm CreateFromYpr(LinearAlgebra.Vector ypr)
        {
            return MConv.YprToDcm(new YawPitchRoll(ypr));
        }

        /// <summary>
        /// Creates a <see cref="Dcm"/> from a provided <see cref="LinearAlgebra.Vector"/> whose values are
        /// in degrees.
        /// </summary>
        /// <param name="yprInDegs">
        /// A <see cref="LinearAlgebra.Vector"/> with Yaw, Pitch, Roll values in the first
        /// three places, respectively, that are in degrees.
        /// </param>
        /// <returns>A <see cref="Dcm"/> based on the provided yaw, pitch, and roll.</returns>
        /// <exception cref="ArgumentException">The provided vector does not have a dimension of 3.</exception>
        public static Dcm CreateFromYprInDegs(LinearAlgebra.Vector yprInDegs)
        {
            return MConv.YprToDcm(YawPitchRoll.CreateFromDegs(yprInDegs));
        }

        /// <summary>
        /// Creates a <see cref="Dcm"/> from a provided <see cref="IEnumerable{T}"/> containing the
        /// Yaw, Pitch, and Roll values in the first three entries, respectively.
        /// </summary>
        /// <param name="ypr">
        /// An <see cref="IEnumerable{T}"/> of doubles which contains the Yaw, Pitch, and
        /// Roll values in the first three entries, respectively.
        /// </param>
        /// <returns>A <see cref="Dcm"/> based on the provided yaw, pitch, and roll.</returns>
        /// <exception cref="ArgumentException">The provided vector does not have a dimension of 3.</exception>
        public static Dcm CreateFromYpr(IEnumerable<double> ypr)
        {
            return MConv.YprToDcm(new YawPitchRoll(ypr));
        }

        /// <summary>
        /// Creates a <see cref="Dcm"/> from a provided <see cref="IEnumerable{T}"/> whose values are
        /// in degrees.
        /// </summary>
        /// <param name="yprInDegs">
        /// An <see cref="IEnumerable{T}"/> of doubles with Yaw, Pitch, Roll values in the
        /// first three places, respectively, that are in degrees.
        /// </param>
        /// <returns>A <see cref="Dcm"/> based on the provided yaw, pitch, and roll.</returns>
        /// <exception cref="ArgumentException">The provided vector does not have a dimension of 3.</exception>
        public static Dcm CreateFromYprInDegs(IEnumerable<double> yprInDegs)
        {
            return MConv.YprToDcm(YawPitchRoll.CreateFromDegs(yprInDegs));
        }

        /// <summary>
        /// Creates a <see cref="Dcm"/> from a given Quaternion <see cref="double"/> values for the
        /// quaternion arranged as [X, Y, Z, W].
        /// </summary>
        /// <param name="x">The quaternion X value.</param>
        /// <param name="y">The quaternion Y value.</param>
        /// <param name="z">The quaternion Z value.</param>
        /// <param name="w">The quaternion W value.</param>
        /// <returns>A <see cref="Dcm"/> based on the provided quaternion values.</returns>
        public static Dcm CreateFromQuaternion(double x, double y, double z, double w)
        {
            // Arguments are in [X, Y, Z, W] order with W last. Passing W first gives a different
            // rotation.
            return MConv.QuatToDcm(new Quaternion(x, y, z, w));
        }

        /// <summary>
        /// Creates a <see cref="Dcm"/> from a given quaternion arranged in [X, Y, Z, W].
        /// </summary>
        /// <param name="quaterion">
        /// A <see cref="LinearAlgebra.Vector4"/> containing the quaternion arranged as [X, Y, Z, W].
        /// </param>
        /// <returns>A <see cref="Dcm"/> based on the provided quaternion.</returns>
        public static Dcm CreateFromQuaternion(LinearAlgebra.Vector4 quaterion)
        {
            return MConv.QuatToDcm(new Quaternion(quaterion));
        }

        /// <summary>
        /// Creates a <see cref="Dcm"/> from a given quaternion
        /// <see cref="LinearAlgebra.Vector"/> which has dimensionality of 4 and the quaternion
        /// arranged as [X, Y, Z, W].
        /// </summary>
        /// <param name="quaternion">
        /// A <see cref="LinearAlgebra.Vector"/> containing the quaternion arranged as
        /// [X, Y, Z, W].
        /// </param>
        /// <returns>A <see cref="Dcm"/> based on the provided quaternion.</returns>
        /// <exception cref="ArgumentException">The provided vector does not have a dimension of 4.</exception>
        public static Dcm CreateFromQuaterion(LinearAlgebra.Vector quaternion)
        {
            return MConv.QuatToDcm(new Quaternion(quaternion));
        }

        /// <summary>
        /// Creates a <see cref="Dcm"/> from a given quaternion <see cref="IEnumerable{T}"/> with the
        /// quaternion arranged as [X, Y, Z, W].
        /// </summary>
        /// <param name="quaternion">
        /// An <see cref="IEnumerable{T}"/> of doubles containing the quaternion arranged as
        /// [X, Y, Z, W].
        /// </param>
        /// <returns>A <see cref="Dcm"/> based on the provided quaternion.</returns>
        /// <exception cref="ArgumentException">The provided vector does not have a dimension of 4.</exception>
        public static Dcm CreateFromQuaternion(IEnumerable<double> quaternion)
        {
            return MConv.QuatToDcm(new Quaternion(quaternion));
        }
        #endregion

        #region ToString & Equals

        /// <summary>
        /// Gets a string representation of the <see cref="Dcm"/> formatted for debugging rather
        /// than for communication between third parties.
        /// </summary>
        public override string ToString()
        {
            return LinearAlgebra.Matrix.MatrixToString(_elements, false);
        }

        /// <summary>
        /// Returns whether or not the provided object is a <see cref="Dcm"/> object which is
        /// equal to this object.
        /// </summary>
        /// <param name="obj">The object to check against.</param>
        /// <returns>
        /// <c>True</c> if the provided object is equal to this object; <c>False</c> otherwise.
        /// </returns>
        public override bool Equals(object obj)
        {
            // The type test comes first, so null or any other type returns false. The typed
            // overload reads the other matrix's elements directly.
            return (obj is Dcm) && Equals(obj as Dcm);
        }

        /// <summary>
        /// Returns the hash code for this <see cref="Dcm"/> object.
        /// </summary>
        public override int GetHashCode()
        {
            // Built from the element values, so Dcm objects that Equals calls equal share a hash.
            int hash = 17;
            foreach (double element in _elements)
                hash = hash * 31 + element.GetHashCode();
            return hash;
        }

        /// <summary>
        /// Gets a string representation of the dcm formatted in the same manner as sensor
        /// messages.
        /// </summary>
        /// <param name="useSensorNumberFormatting">
        /// If true, number formatting for the string representation will be to three decimal
        /// places and the string will be returned with no break lines or spaces.
        /// </param>
        public string ToString(bool useSensorNumberFormatting)
        {
            return LinearAlgebra.Matrix.MatrixToString(_elements, useSensorNumberFormatting);
        }
        #endregion

        #region Overloaded Operators & Collection-type Behaviors

        /// <summary>
        /// Gets the value at the provided index.
        /// </summary>
        public double this[int rowIndex, int colIndex]
        {
            get
            {
                // Indices are checked against the actual array bounds. The named C properties
                // below skip this check and rely on the matrix staying 3x3.
                LinearAlgebra.Matrix.EnsureIndicesValid(rowIndex, colIndex, RowDimensions, ColumnDimensions);
                return _elements[rowIndex, colIndex];
            }
            set
            {
                LinearAlgebra.Matrix.EnsureIndicesValid(rowIndex, colIndex, RowDimensions, ColumnDimensions);
                // Writes in place, so every holder of this instance sees the change. This is why
                // Attitude and the copy constructors take copies.
                _elements[rowIndex, colIndex] = value;
            }
        }
        #region Explicit Operators
        /// <summary>
        /// Performs an explicit conversion from <see cref="LinearAlgebra.Matrix3x3"/> to <see cref="Dcm"/>.
        /// </summary>
        public static explicit operator Dcm (LinearAlgebra.Matrix3x3 matrix)
        {
            // There is no size check on this path. The Matrix3x3 type supplies the shape.
            return new Dcm(matrix);
        }

        /// <summary>
        /// Performs an explicit conversion from <see cref="LinearAlgebra.Matrix"/> to <see cref="Dcm"/>.
        /// </summary>
        public static explicit operator Dcm(LinearAlgebra.Matrix matrix)
        {
            // A general Matrix is size-checked by the array constructor. Anything other than 3x3
            // throws ArgumentException.
            return new Dcm(matrix);
        }

        /// <summary>
        /// Performs an explicit conversion from <see cref="YawPitchRoll"/> to <see cref="Dcm"/>.
        /// </summary>
        public static explicit operator Dcm (YawPitchRoll ypr)
        {
            // Each conversion allocates a new Dcm, so nothing is shared with the source.
            return new Dcm(ypr);
        }

        /// <summary>
        /// Performs an explicit conversion from <see cref="Quaternion"/> to <see cref="Dcm"/>.
        /// </summary>
        public static explicit operator Dcm (Quaternion quaternion)
        {
            return new Dcm(quaternion);
        }
        #endregion

        #region Math Operators
        /// <summary>
        /// Performs addition between two <see cref="Dcm"/>s.
        /// </summary>
        /// <param name="leftSide">A <see cref="Dcm"/>.</param>
        /// <param name="rightSide">A <see cref="Dcm"/>.</param>
        public static Dcm operator +(Dcm leftSide, Dcm rightSide)
        {
            return leftSide.Add(rightSide);
        }

        /// <summary>
        /// Performs subtraction between two <see cref="Dcm"/>s.
        /// </summary>
        /// <param name="leftSide">A <see cref="Dcm"/>.</param>
        /// <param name="rightSide">A <see cref="Dcm"/>.</param>
        public static Dcm operator -(Dcm leftSide, Dcm rightSide)
        {
            return leftSide.Subtract(rightSide);
        }

        /// <summary>
        /// Negates the provided <see cref="Dcm"/>.
        /// </summary>
        /// <param name="toNegate">A <see cref="Dcm"/>.</param>
        public static Dcm operator -(Dcm toNegate)
        {
            return toNegate.Negate();
        }

        /// <summary>
        /// Performs multiplication between a <see cref="Dcm"/> and a scalar.
        /// </summary>
        /// <param name="leftSide">A <see cref="Dcm"/>.</param>
        /// <param name="rightSide">A scalar.</param>
        public static Dcm operator *(Dcm leftSide, double rightSide)
        {
            return leftSide.Multiply(rightSide);
        }

        /// <summary>
        /// Performs multiplication between a scalar and a <see cref="Dcm"/>.
        /// </summary>
        /// <param name="leftSide">A scalar.</param>
        /// <param name="rightSide">A <see cref="Dcm"/>.</param>
        public static Dcm operator *(double leftSide, Dcm rightSide)
        {
            // Scalar multiplication commutes, so both operand orders use one method.
            return rightSide.Multiply(leftSide);
        }

        /// <summary>
        /// Performs multiplication between a <see cref="Dcm"/> and a <see cref="LinearAlgebra.Vector"/>.
        /// </summary>
        /// <param name="leftSide">A <see cref="Dcm"/>.</param>
        /// <param name="rightSide">A <see cref="LinearAlgebra.Vector"/>.</param>
        public static LinearAlgebra.Vector operator *(Dcm leftSide, LinearAlgebra.Vector rightSide)
        {
            return leftSide.Multiply(rightSide);
        }

        /// <summary>
        /// Performs multiplication between a <see cref="Dcm"/> and a
        /// <see cref="LinearAlgebra.Vector3"/>.
        /// </summary>
        /// <param name="leftSide">A <see cref="Dcm"/>.</param>
        /// <param name="rightSide">A <see cref="LinearAlgebra.Vector3"/>.</param>
        public static LinearAlgebra.Vector3 operator *(Dcm leftSide, LinearAlgebra.Vector3 rightSide)
        {
            return leftSide.Multiply(rightSide);
        }

        /// <summary>
        /// Performs multiplication between a <see cref="Dcm"/> and a
        /// <see cref="LinearAlgebra.Matrix"/>.
        /// </summary>
        /// <param name="leftSide">A <see cref="Dcm"/>.</param>
        /// <param name="rightSide">A <see cref="LinearAlgebra.Matrix"/>.</param>
        public static LinearAlgebra.Matrix operator *(Dcm leftSide, LinearAlgebra.Matrix rightSide)
        {
            return leftSide.Multiply(rightSide);
        }

        /// <summary>
        /// Performs multiplication between a <see cref="Dcm"/> and a
        /// <see cref="LinearAlgebra.Matrix4x4"/>.
        /// </summary>
        /// <param name="leftSide">A <see cref="Dcm"/>.</param>
        /// <param name="rightSide">A <see cref="LinearAlgebra.Matrix4x4"/>.</param>
        public static LinearAlgebra.Matrix4x4 operator *(Dcm leftSide, LinearAlgebra.Matrix4x4 rightSide)
        {
            return leftSide.Multiply(rightSide);
        }

        /// <summary>
        /// Performs multiplication between two <see cref="Dcm"/>s.
        /// </summary>
        /// <param name="leftSide">A <see cref="Dcm"/>.</param>
        /// <param name="rightSide">A <see cref="Dcm"/>.</param>
        public static Dcm operator *(Dcm leftSide, Dcm rightSide)
        {
            // This is a matrix product, so operand order matters. Applied to a column vector,
            // (left * right) * v applies right first and then left.
            return leftSide.Multiply(rightSide);
        }

        /// <summary>
        /// Performs division between a <see cref="Dcm"/> and a scalar.
        /// </summary>
        /// <param name="leftSide">A <see cref="Dcm"/>.</param>
        /// <param name="rightSide">A scalar.</param>
        public static Dcm operator /(Dcm leftSide, double rightSide)
        {
            return leftSide.Divide(rightSide);
        }
        #endregion

        #region Dimension Properties

        /// <summary>
        /// The dimensionality of the rows.
        /// </summary>
        public int RowDimensions
        {
            // Always 3 for a Dcm built through a size-checked path.
            get { return _elements.GetLength(0); }
        }

        /// <summary>
        /// The dimensionality of the columns.
        /// </summary>
        public int ColumnDimensions
        {
            get { return _elements.GetLength(1); }
        }

        /// <summary>
        /// The value at row 0, column 0.
        /// </summary>
        public double C00
        {
            // Direct element access with no index check, valid because _elements is kept 3x3. The
            // same holds for the C properties below.
            get { return _elements[0, 0]; }
            set { _elements[0, 0] = value; }
        }

        /// <summary>
        /// The value at row 0, column 1.
        /// </summary>
        public double C01
        {
            get { return _elements[0, 1]; }
            set { _elements[0, 1] = value; }
        }

        /// <summary>
        /// The value at row 0, column 2.
        /// </summary>
        public double C02
        {
            get { return _elements[0, 2]; }
            set { _elements[0, 2] = value; }
        }

        /// <summary>
        /// The value at row 1, column 0.
        /// </summary>
        public double C10
        {
            get { return _elements[1, 0]; }
            set { _elements[1, 0] = value; }
        }

        /// <summary>
        /// The value at row 1, column 1.
        /// </summary>
        public double C11
        {
            get { return _elements[1, 1]; }
            set { _elements[1, 1] = value; }
        }

        /// <summary>
        /// The value at row 1, column 2.
        /// </summary>
        public double C12
        {
            get { return _elements[1, 2]; }
            set { _elements[1, 2] = value; }
        }

        /// <summary>
        /// The value at row 2, column 0.
        /// </summary>
        public double C20
        {
            get { return _elements[2, 0]; }
            set { _elements[2, 0] = value; }
        }

        /// <summary>
        /// The value at row 2, column 1.
        /// </summary>
        public double C21
        {
            get { return _elements[2, 1]; }
            set { _elements[2, 1] = value; }
        }

        /// <summary>
        /// The value at row 2, column 2.
        /// </summary>
        public double C22
        {
            get { return _elements[2, 2]; }
            set { _elements[2, 2] = value; }
        }
        #endregion
        #endregion

        #region Parsing Methods
        /// <summary>
        /// Constructs a <see cref="Dcm"/> from the provided string in the manner done by
        /// sensor's <c>ToString</c> methods.
        /// </summary>
        /// <param name="dcmString">
        /// The string to parse into a <see cref="Dcm"/>. The string must be of
        /// the form "[[c00,c01,c02],[c10,c11,c12],[c20,c21,c22]]".
        /// </param>
        /// <exception cref="ArgumentException">
        /// The <c>{dcmString}</c> is not properly formatted.
        /// </exception>
        /// <exception cref="FormatException">
        /// One of the entries in the string did not represent an actual numeric value.
        /// </exception>
        /// <exception cref="RankException">
        /// One of the entries in the string had a dimension row count of more than one.
        /// </exception>
        public static Dcm Parse(string dcmString)
        {
            // The parsed result passes through the Matrix constructor, so text that parses to
            // anything other than 3x3 is rejected there.
            return new Dcm(LinearAlgebra.Matrix.ParseMatrixString(dcmString));
        }
        #endregion

        #region Constructors & Base_Methods
        /// <summary>
        /// Default constructor which initializes the <see cref="Dcm"/> to the identity matrix.
        /// </summary>
        public Dcm ()
            : this (
                new[,]
                    {
                        {1.0, 0.0, 0.0},
                        {0.0, 1.0, 0.0},
                        {0.0, 0.0, 1.0}
                    }
                )
        {}

        /// <summary>
        /// Constructs a <see cref="Dcm"/> from an existing 3x3 <see cref="Array"/>.
        /// </summary>
        /// <param name="elements">
        /// The 3x3 <see cref="Array"/> from which to construct the <see cref="Dcm"/>.
        /// </param>
        /// <exception cref="ArgumentException">
        /// The provided <paramref name="elements"/> was not of dimension [3, 3].
        /// </exception>
        /// <exception cref="ArgumentNullException">
        /// The provided value for <paramref name="elements"/> was null.
        /// </exception>
        public Dcm(double[,] elements)
        {
            // Cloning first means the caller keeps no reference into this Dcm. The size check then
            // runs on the copy.
            _elements = elements.Clone() as double[,];
            EnsureCreatedWithCorrectDimensions();
        }

        /// <summary>
        /// A constructor which allows access to private parts from within this class.
        /// </summary>
        private Dcm(double[,] objectToUseForElements, bool methodSignatureDifferenter)
        {
            // Takes the array as storage with no copy and no size check. The bool only separates
            // this signature from the public array constructor.
            _elements = objectToUseForElements;
        }

        /// <summary>
        /// Takes the upper-left 3x3 of a 4x4 homogeneous matrix as the <see cref="Dcm"/>; any
        /// other matrix goes to the size-checked <see cref="LinearAlgebra.Matrix"/> constructor.
        /// </summary>
        internal static Dcm CreateFromRotationBlock(LinearAlgebra.Matrix matrix)
        {
            if (matrix.RowDimensions != 4 || matrix.ColumnDimensions != 4)
                return new Dcm(matrix);

            var elements = new double[3, 3];
            for (int rowIndex = 0; rowIndex < 3; rowIndex++)
                for (int colIndex = 0; colIndex < 3; colIndex++)
                    elements[rowIndex, colIndex] = matrix[rowIndex, colIndex];

            return new Dcm(elements, true);
        }

        /// <summary>
        /// Constructs the <see cref="Dcm"/> from the provided <see cref="Dcm"/>.
        /// </summary>
        /// <param name="dcm">The <see cref="Dcm"/> from which to construct.</param>
        public Dcm(Dcm dcm)
        {
            // The source was already validated, so only the clone is needed.
            _elements = dcm._elements.Clone() as double[,];
        }

        /// <summary>
        /// Constructs the <see cref="Dcm"/> from the provided <see cref="LinearAlgebra.Matrix3x3"/>.
        /// </summary>
        /// <param name="matrix">The <see cref="LinearAlgebra.Matrix3x3"/> from which to construct.</param>
        /// <exception cref="ArgumentNullException">
        /// The provided values for <paramref name="matrix"/> was null.
        /// </exception>
        public Dcm(LinearAlgebra.Matrix3x3 matrix)
        {
            // The returned array is used as storage directly, without a size check.
            _elements = matrix.ToArray();
        }

        /// <summary>
        /// Constructs the <see cref="Dcm"/> from the provided
        /// <see cref="LinearAlgebra.Matrix"/>.
        /// </summary>
        /// <param name="matrix">The <see cref="LinearAlgebra.Matrix"/> from which to construct.</param>
        /// <exception cref="ArgumentException">
        /// The provided values were not of dimension [3, 3].
        /// </exception>
        /// <exception cref="ArgumentNullException">
        /// The provided values for <paramref name="matrix"/> was null.
        /// </exception>
        public Dcm(LinearAlgebra.Matrix matrix)
            : this(matrix.ToArray())
        {
        }

        /// <summary>
        /// Constructs the <see cref="Dcm"/> from the provided Yaw-Pitch-Roll representation.
        /// </summary>
        /// <param name="ypr">
        /// The <see cref="YawPitchRoll"/> from which to construct.
        /// </param>
        public Dcm(YawPitchRoll ypr)
        {
            // Cloning leaves this instance with its own array, whatever the conversion returns.
            _elements = MConv.YprToDcm(ypr)._elements.Clone() as double[,];
        }

        /// <summary>
        /// Constructs the <see cref="Dcm"/> from the provided <see cref="Quaternion"/>.
        /// </summary>
        /// <param name="quaternion">
        /// The <see cref="Quaternion"/> from which to construct.
        /// </param>
        public Dcm(Quaternion quaternion)
        {
            // Cloning leaves this instance with its own array, whatever the conversion returns.
            _elements = MConv.QuatToDcm(quaternion)._elements.Clone() as double[,];
        }

        /// <summary>
        /// Constructs the <see cref="Dcm"/> by parsing the provided
        /// <see cref="IEnumerable{T}"/> of doubles. The <paramref name="flattenedValues"/>
        /// should have 9 values ordered into the first row, then the second row, etc.; e.g.,
        /// <c>[c00, c01, c02, c10, c11, c12, c20, c21, c22]</c>
        /// </summary>
        /// <param name="flattenedValues">The flattened array values.</param>
        /// <param name="dataPackedInSetsOfRows">
        /// If true, the values in the <paramref name="flattenedValues"/> will not be reorderd
        /// when being transformed into the 3x3 <see cref="Array"/>; if false, they will be
        /// reordered. For example, if the <paramref name="flattenedValues"/> are
        /// <c>[1, 2, 3, 4, 5, 6, 7, 8, 9]</c>, they will be converted to the 3x3 array as:
        /// <c>[[1, 2, 3],
        ///      [4, 5, 6],
        ///      [7, 8 9]]</c>;
        /// if <paramref name="dataPackedInSetsOfRows"/> has a value of false, then the
        /// 3x3 array would instead be
        /// <c>[[1, 4, 7],
        ///      [2, 5, 8],
        ///      [3, 6, 9]]</c>.
        /// </param>
        /// <exception cref="ArgumentException">
        /// The number of entries in <paramref name="flattenedValues"/> was not 9.
        /// </exception>
        /// <exception cref="ArgumentNullException">
        /// The provided values for <paramref name="flattenedValues"/> was null.
        /// </exception>
        public Dcm(IEnumerable<double> flattenedValues, bool dataPackedInSetsOfRows = true)
            : this ()
        {
            // The values are counted first, so input of the wrong length throws before any element
            // of the identity is overwritten.
            List<double> values = new List<double>(flattenedValues);
            if (values.Count != 9)
                throw new ArgumentException(
                    "The number of provided values did not equal 9. " +
                        values.Count + " values were provided.");

            // The counted copy is read exactly nine times, row by row, so the sequence is
            // enumerated only once.
            IEnumerator<double> iterator = values.GetEnumerator();
            for (int rowIndex = 0; rowIndex < RowDimensions; rowIndex++)
            {
                for (int columnIndex = 0; columnIndex < ColumnDimensions; columnIndex++)
                {
                    iterator.MoveNext();
                    // Only the target indices swap between the two layouts. The order in which
                    // values are read stays the same.
                    if (dataPackedInSetsOfRows)
                        _elements[rowIndex, columnIndex] = iterator.Current;
                    else
                        _elements[columnIndex, rowIndex] = iterator.Current;
                }
            }
        }

        /// <summary>
        /// Performs addition as rotations, through quaternions.
        /// </summary>
        /// <param name="toAdd">The <see cref="Dcm"/> to add to this one.</param>
        public Dcm Add(Dcm toAdd)
        {
            return ToQuat().Add(toAdd.ToQuat()).ToDcm();
        }

        /// <summary>
        /// Performs subtraction.
        /// </summary>
        /// <param name="toSubtract">The <see cref="Dcm"/> to subtract from this one.</param>
        public Dcm Subtract(Dcm toSubtract)
        {
            return ToQuat().Subtract(toSubtract.ToQuat()).ToDcm();
        }

        /// <summary>
        /// Performs negation: the inverse rotation, through quaternions.
        /// </summary>
        public Dcm Negate()
        {
            return ToQuat().Negate().ToDcm();
        }

        /// <summary>
        /// Performs multiplication by a scalar: scales the rotation angle about the same axis,
        /// through quaternions.
        /// </summary>
        /// <param name="scalar">The scalar by which to multiply.</param>
        public Dcm Multiply(double scalar)
        {
            return ToQuat().Multiply(scalar).ToDcm();
        }

        /// <summary>
        /// Performs division by a scalar: the same as multiplying by 1 / scalar, through
        /// quaternions.
        /// </summary>
        /// <param name="scalar">The scalar by which to divide.</param>
        public Dcm Divide(double scalar)
        {
            return ToQuat().Divide(scalar).ToDcm();
        }

        /// <summary>
        /// Performs multiplication.
        /// </summary>
        /// <param name="vector">The <see cref="LinearAlgebra.Vector"/> to be multiplied by this one.</param>
        /// <returns>A <see cref="LinearAlgebra.Vector"/>.</returns>
        /// <exception cref="ArgumentNullException">The provided vector was null.</exception>
        /// <exception cref="ArgumentException">
        /// The provided vector does not have a compatible dimensionality for multiplication with
        /// this vector.
        /// </exception>
        public LinearAlgebra.Vector Multiply(LinearAlgebra.Vector vector)
        {
            // Computes A times v. The Dcm is 3x3, so v needs 3 entries.
            return new LinearAlgebra.Vector(LinearAlgebra.Matrix.Multiply(_elements, vector.ToArray()));
        }

        /// <summary>
        /// Performs multiplication.
        /// </summary>
        /// <param name="vector">The <see cref="LinearAlgebra.Vector3"/> to be multiplied by this one.</param>
        /// <returns>A <see cref="LinearAlgebra.Vector3"/>.</returns>
        /// <exception cref="ArgumentNullException">The provided vector was null.</exception>
        /// <exception cref="ArgumentException">The provided vector did not have a dimension count of 3.</exception>
        public LinearAlgebra.Vector3 Multiply(LinearAlgebra.Vector3 vector)
        {
            // The 3-entry product is wrapped as a Vector3.
            return new LinearAlgebra.Vector3(LinearAlgebra.Matrix.Multiply(_elements, vector.ToArray()));
        }

        /// <summary>
        /// Performs multiplication.
        /// </summary>
        /// <param name="rightSide">The <see cref="LinearAlgebra.Matrix"/> to be multiplied by this one.</param>
        /// <returns>A <see cref="LinearAlgebra.Matrix"/>.</returns>
        /// <exception cref="ArgumentNullException">The provided matrix was null.</exception>
        /// <exception cref="ArgumentException">
        /// The provided matrix does not have a compatible dimensionality for multiplication with
        /// this matrix.
        /// </exception>
        public LinearAlgebra.Matrix Multiply(LinearAlgebra.Matrix rightSide)
        {
            return new LinearAlgebra.Matrix(LinearAlgebra.Matrix.Multiply(_elements, rightSide.ToArray()));
        }

        /// <summary>
        /// Performs multiplication, taking this <see cref="Dcm"/> as the rotation block of a
        /// homogeneous 4x4: upper-left 3x3 the <see cref="Dcm"/>, element [3, 3] one, the rest zero.
        /// </summary>
        /// <param name="rightSide">The <see cref="LinearAlgebra.Matrix4x4"/> to be multiplied by this one.</param>
        /// <returns>A <see cref="LinearAlgebra.Matrix4x4"/>.</returns>
        public LinearAlgebra.Matrix4x4 Multiply(LinearAlgebra.Matrix4x4 rightSide)
        {
            var homogeneous = LinearAlgebra.Matrix4x4.Identity;
            for (int rowIndex = 0; rowIndex < 3; rowIndex++)
                for (int colIndex = 0; colIndex < 3; colIndex++)
                    homogeneous[rowIndex, colIndex] = _elements[rowIndex, colIndex];

            return homogeneous.Multiply(rightSide);
        }

        /// <summary>
        /// Performs multiplication.
        /// </summary>
        /// <param name="rightSide">The <see cref="Dcm"/> to be multiplied by this one.</param>
        /// <returns>A <see cref="Dcm"/>.</returns>
        /// <exception cref="ArgumentNullException">The provided matrix was null.</exception>
        /// <exception cref="ArgumentException">
        /// The provided matrix does not have a compatible dimensionality for multiplication with
        /// this matrix.
        /// </exception>
        public Dcm Multiply(Dcm rightSide)
        {
            // The product array is used as storage without cloning. A 3x3 times 3x3 product is
            // 3x3, so the size rule still holds.
            return new Dcm(LinearAlgebra.Matrix.Multiply(_elements, rightSide._elements), true);
        }

        /// <summary>
        /// Transposes the <see cref="Dcm"/> (rows become columns and columns become rows).
        /// </summary>
        public Dcm Transpose()
        {
            // The result is stored without cloning. For an orthonormal rotation matrix the
            // transpose is also its inverse.
            return new Dcm(LinearAlgebra.Matrix.Transpose(_elements), true);
        }

        /// <summary>
        /// Computes the trace of the <see cref="Dcm"/> (the sum of the diagonal entries).
        /// </summary>
        public double ComputeTrace()
        {
            // Example: the identity has trace 1 + 1 + 1 = 3.
            return LinearAlgebra.Matrix.Trace(_elements);
        }

        /// <summary>
        /// Gets the contents of the <see cref="Dcm"/> at the specified column as a
        /// <see cref="LinearAlgebra.Vector3"/>.
        /// </summary>
        /// <param name="columnIndex">The index of the column whose contents are desired.</param>
        public LinearAlgebra.Vector3 GetColumnVector(int columnIndex)
        {
            return new LinearAlgebra.Vector3(LinearAlgebra.Matrix.GetColumnVector(_elements, columnIndex));
        }

        /// <summary>
        /// Gets the contents of the <see cref="Dcm"/> at the specified row as a
        /// <see cref="LinearAlgebra.Vector3"/>.
        /// </summary>
        /// <param name="rowIndex">The index of the row whose contents are desired.</param>
        public LinearAlgebra.Vector3 GetRowVector(int rowIndex)
        {
            // Row i of the matrix is column i of its transpose, so one column helper serves both.
            return new LinearAlgebra.Vector3(LinearAlgebra.Matrix.GetColumnVector(LinearAlgebra.Matrix.Transpose(_elements), rowIndex));
        }

        /// <summary>
        /// Gets the Dcm as an array of doubles, arranged as specified by the Dcm itself.
        /// </summary>
        public double[,] ToArray()
        {
            // Returns a clone, so writes to the returned array do not reach this Dcm.
            return _elements.Clone() as double[,];
        }

        /// <summary>
        /// Gets the contents of the Dcm as a flattened array of doubles in row order by default
        /// or column order if the optional parameter <paramref name="inRowOrder"/> is set to
        /// <c>False</c>.
        /// </summary>
        /// <param name="inRowOrder">
        /// [Optional, Default value: <c>True</c>]. If <c>True</c>, the flattened array is ordered
        /// as <c>[c00 c01 c02 c10 c11 c12 c20 c21 c22]</c>; if <c>False</c>, the flattened array
        /// will be ordered as <c>[[c00 c10 c20 c01 c11 c21 c02 c12 c22]</c>.
        /// </param>
        public double[] ToFlattenedArray(bool inRowOrder = true)
        {
            // For [[1, 2, 3], [4, 5, 6], [7, 8, 9]], row order gives [1, 2, ..., 9] and column
            // order gives [1, 4, 7, 2, 5, 8, 3, 6, 9].
            return LinearAlgebra.Matrix.ConvertToFlattenedArray(_elements, inRowOrder);
        }

        /// <summary>
        /// Converts the <see cref="Dcm"/> to a <see cref="Quaternion"/>.
        /// </summary>
        public Quaternion ToQuat()
        {
            return MConv.DcmToQuat(this);
        }

        /// <summary>
        /// Converts the <see cref="Dcm"/> to a <see cref="YawPitchRoll"/>.
        /// </summary>
        public YawPitchRoll ToYpr()
        {
            return MConv.DcmToYpr(this);
        }

        /// <summary>
        /// Converts the <see cref="Dcm"/> to a <see cref="LinearAlgebra.Matrix3x3"/> class.
        /// </summary>
        public LinearAlgebra.Matrix3x3 ToMatrix3x3()
        {
            return new LinearAlgebra.Matrix3x3(this);
        }

        /// <summary>
        /// Copies the <see cref="Dcm"/> into a new <see cref="Dcm"/>.
        /// </summary>
        public Dcm Copy()
        {
            return new Dcm(this);
        }

        /// <summary>
        /// Returns whether or not the provided <see cref="Dcm"/> object is equal to this
        /// object.
        /// </summary>
        /// <param name="dcm">The <see cref="Dcm"/> object to check against.</param>
        /// <returns>
        /// <c>True</c> if the provided object is equal to this object; <c>False</c> otherwise.
        /// </returns>
        public bool Equals(Dcm dcm)
        {
            // Exact comparison with no tolerance. Values that differ only by rounding compare
            // unequal, and a NaN element makes a Dcm unequal even to itself.
            for (int xIndex = 0; xIndex < 3; xIndex++)
                for (int yIndex = 0; yIndex < 3; yIndex++)
                    if (_elements[xIndex, yIndex] != dcm._elements[xIndex, yIndex])
                        return false;

            return true;
        }

        private void EnsureCreatedWithCorrectDimensions()
        {
            // Runs after the array is stored, so the message can report the rejected shape.
            if (RowDimensions != 3 || ColumnDimensions != 3)
                throw new ArgumentException(
                        "The provided values did not have a dimension of [3, 3] and instead had a dimension of [" +
                            RowDimensions + ", " + ColumnDimensions + "]."
                    );
        }
        #endregion
    }
}
