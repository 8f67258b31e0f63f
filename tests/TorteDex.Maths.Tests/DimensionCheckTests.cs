/*
 * Checks that shape and length mismatches across lines, attitudes, matrices and vectors raise
 * exceptions instead of producing results. The expected exception type differs by member, so each
 * assertion pins the exact type a caller would need to catch. Operations that need square input
 * are also checked with a 2x3 matrix.
 */
using System;
using TorteDex.Maths.Geometry;
using TorteDex.Maths.Kinematics;
using TorteDex.Maths.LinearAlgebra;
using Xunit;

namespace TorteDex.Maths.Tests
{
    public class DimensionCheckTests
    {
        [Fact]
        public void MismatchedShapesAndLengthsThrow()
        {
            Assert.Throws<RankException>(() => Line.FromTwoPoints(new Vector(1.0, 2), new Vector(1.0, 2, 3)));
            // A three-dimensional line cannot be narrowed to the two-dimensional Line2.
            Assert.Throws<RankException>(() => new Line2(Line.FromTwoPoints(new Vector(1.0, 2, 3), new Vector(4.0, 5, 6))));

            Assert.Throws<ArgumentException>(() => new YawPitchRoll(new[] { 1.0, 2 }));
            Assert.Throws<ArgumentException>(() => YawPitchRoll.CreateFromDegs(new Vector(1.0, 2, 3, 4)));
            Assert.Throws<ArgumentException>(() => YawPitchRoll.CreateFromDegs(new[] { 1.0, 2 }));
            // Unlike the yaw-pitch-roll checks above, a quaternion with too few elements is
            // expected to raise RankException, not ArgumentException.
            Assert.Throws<RankException>(() => new Quaternion(new[] { 1.0, 2, 3 }));

            var twoByTwo = new Matrix(2, 2, 1.0);
            var twoByThree = new Matrix(2, 3, 1.0);
            Assert.Throws<RankException>(() => twoByTwo + twoByThree);
            Assert.Throws<RankException>(() => twoByThree * twoByThree);
            Assert.Throws<RankException>(() => twoByThree * new Vector(1.0, 2));
            // Inverse and trace need a square matrix, so the 2x3 matrix fails even though its own
            // shape is consistent.
            Assert.Throws<RankException>(() => twoByThree.ComputeInverse());
            Assert.Throws<RankException>(() => twoByThree.ComputeTrace());
            // A 2x2 matrix needs four values, so three are rejected.
            Assert.Throws<ArgumentException>(() => new Matrix(2, 2, new[] { 1.0, 2, 3 }));

            Assert.Throws<ArgumentException>(() => new Dcm(new double[2, 3]));
            // A DCM needs nine values, so eight are rejected.
            Assert.Throws<ArgumentException>(() => new Dcm(new[] { 1.0, 2, 3, 4, 5, 6, 7, 8 }));
            Assert.Throws<RankException>(() => new Vector(1.0, 2) + new Vector(1.0, 2, 3));
            // Two-component vectors are rejected by the cross product.
            Assert.Throws<ArgumentException>(() => new Vector(1.0, 2).ComputeCrossProduct(new Vector(3.0, 4)));
        }
    }
}
