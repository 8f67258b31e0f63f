/*
 * Checks the attitude types (quaternion, DCM, yaw-pitch-roll and the Attitude wrapper) against
 * each other and against reference values. The operators of each representation are tested as
 * rotation algebra: + composes, - undoes, unary minus inverts, and scalar * or / scales the
 * rotation. Conversions reached through MConv, through factory methods and through constructors
 * must all land on the same 30/20/10 degree reference. Further tests cover a DCM acting on a
 * Matrix4x4 as a homogeneous rotation, exact text round trips, and every branch of
 * DCM-to-quaternion extraction.
 */
using System;
using System.Collections.Generic;
using TorteDex.Maths.Kinematics;
using TorteDex.Maths.LinearAlgebra;
using Xunit;

namespace TorteDex.Maths.Tests
{
    public class KinematicsTests
    {
        // Yaw 30, pitch 20, roll 10 degrees (Z-Y-X), worked independently of this library.
        private static readonly double[] Quat302010 = { 0.0381345765, 0.1893078574, 0.2392983377, 0.9515485246 };
        /// <summary>
        /// Stored in the same row-by-row order that ToFlattenedArray returns and that the Dcm array
        /// constructor reads.
        /// </summary>
        private static readonly double[] Dcm302010 =
        {
            0.8137976813, 0.4698463104, -0.3420201433,
            -0.4409696105, 0.8825641193, 0.1631759112,
            0.3785223064, 0.0180283112, 0.9254165784
        };

        [Fact]
        public void RotationOperatorsComposeUndoInvertAndScale()
        {
            var a = Quaternion.CreateFromYprInDegs(30, 20, 10);
            var b = Quaternion.CreateFromYprInDegs(-50, 5, 40);

            // a + b applies a, then b; worked independently as the product b * a.
            Close.Equal(new[] { 0.3953668206, -0.0360808764, -0.1223054598, 0.9096288375 }, (a + b).ToArray());
            // Subtracting b after adding it restores a, so - is the inverse of + composition.
            Close.Equal(a.ToArray(), ((a + b) - b).ToArray());
            // Quaternion composition and the DCM product Multiply must describe the same rotation,
            // with a's DCM on the left.
            Close.Equal(a.ToDcm().Multiply(b.ToDcm()).ToFlattenedArray(), (a + b).ToDcm().ToFlattenedArray());
            // Unary minus gives the inverse rotation, so a - b equals a + (-b), and a + (-a) is no
            // rotation.
            Close.Equal((a - b).ToArray(), (a + -b).ToArray());
            Close.Equal(Quaternion.NoRotation.ToArray(), (a + -a).ToArray());
            // Scaling acts on the rotation itself: doubling equals composing a with itself, and
            // two half-scaled copies compose back to a.
            Close.Equal((a + a).ToArray(), (a * 2).ToArray());
            Close.Equal(a.ToArray(), (0.5 * a + a / 2).ToArray());
            // Multiplying by 0.5 halves the principal rotation angle; the check is to 12 decimal
            // places.
            Assert.Equal(a.ComputePrincipleRotationAngle() / 2, (a * 0.5).ComputePrincipleRotationAngle(), 12);
            // Scaling the identity rotation by 3 leaves it the identity.
            Close.Equal(Quaternion.NoRotation.ToArray(), (Quaternion.NoRotation * 3).ToArray());

            var ya = a.ToYpr();
            var yb = b.ToYpr();
            // For yaw-pitch-roll, + composes rotations rather than adding angles. Adding the
            // angles would give a yaw of 30 + (-50) = -20, yet the result's yaw is about -14.55
            // degrees.
            Close.Equal(new[] { -14.5459744199, 1.7805025346, 46.7567429585 }, (ya + yb).ToArrayInDegs());
            Close.Equal(ya.ToArray(), ((ya + yb) - yb).ToArray());
            // With only yaw nonzero, negation, doubling and quartering act directly on the angle,
            // giving -30, 80 and 10 degrees.
            Close.Equal(new[] { -30.0, 0, 0 }, (-YawPitchRoll.CreateFromDegs(30, 0, 0)).ToArrayInDegs());
            Close.Equal(new[] { 80.0, 0, 0 }, (YawPitchRoll.CreateFromDegs(40, 0, 0) * 2).ToArrayInDegs());
            Close.Equal(new[] { 10.0, 0, 0 }, (YawPitchRoll.CreateFromDegs(40, 0, 0) / 4).ToArrayInDegs());

            var da = a.ToDcm();
            var db = b.ToDcm();
            // On Dcm, + is the matrix product and unary minus is the transpose, which is the
            // inverse of an orthonormal rotation matrix.
            Close.Equal(da.Multiply(db).ToFlattenedArray(), (da + db).ToFlattenedArray());
            Close.Equal(da.ToFlattenedArray(), ((da + db) - db).ToFlattenedArray());
            Close.Equal(da.Transpose().ToFlattenedArray(), (-da).ToFlattenedArray());
            Close.Equal((da + da).ToFlattenedArray(), (2 * da).ToFlattenedArray());
            // Two half rotations, one from / 2 and one from * 0.5, compose back to da.
            Close.Equal(da.ToFlattenedArray(), ((da / 2) + (da * 0.5)).ToFlattenedArray());
        }

        [Fact]
        public void DcmTimesMatrix4x4ActsAsHomogeneousRotation()
        {
            var translation = new Matrix4x4(new[] { 1.0, 0, 0, 1, 0, 1, 0, 2, 0, 0, 1, 3, 0, 0, 0, 1 });
            var yaw90 = Dcm.CreateFromYprInDegs(90, 0, 0);

            // The DCM acts as the upper-left block of a 4x4 homogeneous matrix with 1 in the
            // corner. The 90 degree yaw DCM has rows (0; 1; 0), (-1; 0; 0) and (0; 0; 1), so the
            // translation column (1; 2; 3) becomes (2; -1; 3), and the bottom row stays (0; 0; 0;
            // 1).
            Matrix4x4 product = yaw90 * translation;

            Close.Equal(new[] { 0.0, 1, 0, 2, -1, 0, 0, -1, 0, 0, 1, 3, 0, 0, 0, 1 }, product.ToFlattenedArray());
        }

        [Fact]
        public void CreateFromDcmUsesTheRotationBlockOfAHomogeneousMatrix()
        {
            // This is the reference DCM times a pure translation, so the upper-left 3x3 block is
            // the reference DCM while the translation column is nonzero.
            var homogeneous = Dcm.CreateFromYprInDegs(30, 20, 10) * new Matrix4x4(new[] { 1.0, 0, 0, 10, 0, 1, 0, -5, 0, 0, 1, 2, 0, 0, 0, 1 });

            // Extraction reads only the rotation block, whether the matrix is passed as a
            // Matrix4x4 or cast to a general Matrix, so the translation does not change the
            // result.
            Close.Equal(Quat302010, Quaternion.CreateFromDcm(homogeneous).ToArray());
            Close.Equal(Quat302010, Quaternion.CreateFromDcm((Matrix)homogeneous).ToArray());
            // Yaw-pitch-roll arrays are in radians: 30, 20 and 10 degrees are pi/6, pi/9 and
            // pi/18.
            Close.Equal(new[] { 0.5235987756, 0.3490658504, 0.1745329252 }, YawPitchRoll.CreateFromDcm(homogeneous).ToArray());
            Close.Equal(new[] { 0.5235987756, 0.3490658504, 0.1745329252 }, YawPitchRoll.CreateFromDcm((Matrix)homogeneous).ToArray());
            Close.Equal(Quat302010, Quaternion.CreateFromDcm(new Matrix(3, 3, Dcm302010)).ToArray());
            // A 2x2 matrix has no 3x3 rotation block to read and is rejected.
            Assert.Throws<ArgumentException>(() => YawPitchRoll.CreateFromDcm(new Matrix(2, 2)));
        }

        [Fact]
        public void ConversionsAgreeBetweenYprDcmAndQuaternion()
        {
            var ypr = YawPitchRoll.CreateFromDegs(30, 20, 10);
            // The plain constructor takes radians, so each angle is converted here, while
            // CreateFromDegs above does the conversion itself.
            var yprInRads = new YawPitchRoll(MConv.DegsToRads(30.0), MConv.DegsToRads(20.0), MConv.DegsToRads(10.0));

            Close.Equal(Dcm302010, MConv.YprToDcm(ypr).ToFlattenedArray());
            Close.Equal(Quat302010, MConv.YprToQuat(yprInRads).ToArray());
            Close.Equal(Dcm302010, MConv.QuatToDcm(new Quaternion(Quat302010)).ToFlattenedArray());
            Close.Equal(Quat302010, MConv.DcmToQuat(new Dcm(Dcm302010)).ToArray());
            Close.Equal(ypr.ToArray(), MConv.QuatToYpr(new Quaternion(Quat302010)).ToArray());
            Close.Equal(ypr.ToArray(), MConv.DcmToYpr(new Dcm(Dcm302010)).ToArray());

            // Factory overloads that take a Vector3, a Vector4, a Vector or a degree array must
            // agree with the MConv results. The Vector4 is read in the same scalar-last order as
            // Quat302010.
            Close.Equal(Dcm302010, Dcm.CreateFromYpr(new Vector3(yprInRads.ToArray())).ToFlattenedArray());
            Close.Equal(Dcm302010, Dcm.CreateFromQuaternion(new Vector4(Quat302010)).ToFlattenedArray());
            Close.Equal(Quat302010, Quaternion.CreateFromYpr(new Vector(yprInRads.ToArray())).ToArray());
            Close.Equal(Quat302010, Quaternion.CreateFromYprInDegs(new[] { 30.0, 20, 10 }).ToArray());
            Close.Equal(ypr.ToArray(), YawPitchRoll.CreateFromQuaternion(Quat302010).ToArray());
            Close.Equal(new[] { 30.0, 20, 10 }, new YawPitchRoll(new Dcm(Dcm302010)).ToArrayInDegs());

            // An Attitude built from one quaternion must expose the same rotation as a DCM, as a
            // quaternion and as yaw-pitch-roll.
            var attitude = new Attitude(new Quaternion(Quat302010));
            Close.Equal(Dcm302010, attitude.AsDcm.ToFlattenedArray());
            Close.Equal(Quat302010, attitude.AsQuat.ToArray());
            Close.Equal(ypr.ToArray(), attitude.AsYpr.ToArray());
            Close.Equal(Dcm.NoRotation.ToFlattenedArray(), Attitude.NoRotation.AsDcm.ToFlattenedArray());
        }

        [Fact]
        public void AttitudeTextParsesBackToTheSameValues()
        {
            var dcm = new Dcm(Dcm302010);
            var quat = new Quaternion(Quat302010);
            var ypr = YawPitchRoll.CreateFromDegs(30, 20, 10);

            // Equality is exact, with no tolerance, so ToString must write every digit that Parse
            // needs to recover identical doubles.
            Assert.Equal(dcm.ToFlattenedArray(), Dcm.Parse(dcm.ToString()).ToFlattenedArray());
            // HashSet membership needs Equals and GetHashCode to agree for a parsed copy of the
            // same DCM.
            Assert.Contains(Dcm.Parse(dcm.ToString()), new HashSet<Dcm> { dcm });
            Assert.Equal(quat.ToArray(), Quaternion.Parse(quat.ToString()).ToArray());
            Assert.Equal(ypr.ToArray(), YawPitchRoll.Parse(ypr.ToString()).ToArray());
        }

        [Fact]
        public void DcmToQuatTakesEachBranchAndKeepsTheScalarNonNegative()
        {
            // Each quaternion has a different largest component, so each diagonal candidate wins
            // once. The last three have a negative scalar and come back as the equal -q.
            var quaternions = new[]
            {
                new[] { 0.1, -0.2, 0.3, 0.9 },
                new[] { -0.9, 0.3, 0.2, -0.1 },
                new[] { 0.2, 0.9, -0.3, -0.1 },
                new[] { -0.3, 0.2, -0.9, -0.1 },
            };
            // The scalar is the last component, so a row is negated exactly when its last entry is
            // negative.
            var expected = new[]
            {
                new[] { 0.1, -0.2, 0.3, 0.9 },
                new[] { 0.9, -0.3, -0.2, 0.1 },
                new[] { -0.2, -0.9, 0.3, 0.1 },
                new[] { 0.3, -0.2, 0.9, 0.1 },
            };

            for (int i = 0; i < quaternions.Length; i++)
            {
                // No input has unit length (the squared norm of each row is 0.95), so both sides
                // are normalized before the round trip and the comparison.
                var unit = new Quaternion(quaternions[i]).Normalize();
                var expectedUnit = new Quaternion(expected[i]).Normalize();
                // A quaternion q and its negation -q give the same DCM, so the round trip cannot
                // keep the sign. The comparison is therefore against the form with a positive
                // scalar.
                Close.Equal(expectedUnit.ToArray(), MConv.DcmToQuat(MConv.QuatToDcm(unit)).ToArray());
            }
        }
    }
}
