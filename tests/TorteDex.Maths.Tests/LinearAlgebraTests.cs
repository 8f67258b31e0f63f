/*
 * Checks the vector and matrix types: arithmetic operators, dot and cross products, norms,
 * products, transpose, inverse, trace, row and column access, and text round trips. The general
 * Vector and Matrix types are tested beside the fixed-size Vector2 to Vector4 and Matrix2x2 to
 * Matrix4x4, including mixed use such as a general Vector crossed with a Vector3. Matrix
 * constructors are checked to fill by rows by default and by columns on request. Parse is checked
 * to reject malformed or wrongly sized text.
 */
using System;
using System.Collections.Generic;
using TorteDex.Maths.LinearAlgebra;
using Xunit;

namespace TorteDex.Maths.Tests
{
    public class LinearAlgebraTests
    {
        [Fact]
        public void VectorsDoArithmeticProductsAndNormsAndParseTheirText()
        {
            var a = new Vector3(1, 2, 3);
            var b = new Vector3(4, -5, 6);

            // Vectors are passed straight to Close.Equal because they enumerate as doubles.
            Close.Equal(new[] { 5.0, -3, 9 }, a + b);
            Close.Equal(new[] { -3.0, 7, -3 }, a - b);
            Close.Equal(new[] { 2.0, 4, 6 }, 2 * a);
            Close.Equal(new[] { 0.5, 1, 1.5 }, a / 2);
            Close.Equal(new[] { -1.0, -2, -3 }, -a);
            // The dot product is 4 - 10 + 18 = 12. The cross product is (2*6 - 3*(-5); 3*4 - 1*6;
            // 1*(-5) - 2*4) = (27; 6; -13).
            Assert.Equal(12.0, a.ComputeDotProduct(b));
            Close.Equal(new[] { 27.0, 6, -13 }, a.ComputeCrossProduct(b));
            Close.Equal(new[] { 27.0, 6, -13 }, new Vector(1.0, 2, 3).ComputeCrossProduct(b));

            var v2 = new Vector2(3, 4);
            Assert.Equal(5.0, v2.ComputeMagnitude());
            Close.Equal(new[] { 0.6, 0.8 }, v2.Normalize());
            // (3; 4) has magnitude 5, so its normalized form (0.6; 0.8) has unit length while the
            // original does not.
            Assert.True(v2.Normalize().DetermineIfNormalized());
            Assert.False(v2.DetermineIfNormalized());
            Assert.Equal(20.0, new Vector4(1, 2, 3, 4).ComputeDotProduct(new Vector4(4, 3, 2, 1)));
            Assert.Equal(3.0, new Vector(1.0, 2, 2).ComputeMagnitude());
            Close.Equal(new[] { 5.0, 5, 5, 5 }, new Vector4(1, 2, 3, 4) + new Vector4(4, 3, 2, 1));

            // The comparison is exact, so ToString must keep enough digits to parse back the same
            // doubles, including 1e-3.
            Assert.Equal(new[] { 0.1, -2.5, 7, 1e-3 }, Vector.Parse(new Vector(0.1, -2.5, 7, 1e-3).ToString()).ToArray());
            Assert.Equal(new[] { 0.1, -2.5 }, Vector2.Parse(new Vector2(0.1, -2.5).ToString()).ToArray());
            Assert.Equal(new[] { 0.1, -2.5, 7 }, Vector3.Parse(new Vector3(0.1, -2.5, 7).ToString()).ToArray());
            Assert.Equal(new[] { 0.1, -2.5, 7, 9 }, Vector4.Parse(new Vector4(0.1, -2.5, 7, 9).ToString()).ToArray());
        }

        [Fact]
        public void MatricesBuildMultiplyInvertAndParseTheirText()
        {
            // Three constructors (a 2D array, a list of rows and a row-ordered flat array) must
            // produce the same matrix.
            var fromArray = new Matrix(new double[,] { { 1, 2 }, { 3, 4 } });
            var fromRows = new Matrix(new List<double[]> { new[] { 1.0, 2 }, new[] { 3.0, 4 } });
            var fromFlattened = new Matrix(2, 2, new[] { 1.0, 2, 3, 4 });
            Assert.Equal(fromArray.ToArray(), fromRows.ToArray());
            Assert.Equal(fromArray.ToArray(), fromFlattened.ToArray());

            Close.Equal(new[] { 2.0, 4, 6, 8 }, (fromArray + fromArray).ToFlattenedArray());
            // Subtracting Matrix.CreateIdentity(2) takes 1 off the diagonal only.
            Close.Equal(new[] { 0.0, 2, 3, 3 }, (fromArray - Matrix.CreateIdentity(2)).ToFlattenedArray());
            Close.Equal(new[] { 3.0, 6, 9, 12 }, (3 * fromArray).ToFlattenedArray());
            Close.Equal(new[] { 3.0, 7 }, fromArray * new Vector(1.0, 1));
            Close.Equal(new[] { 7.0, 10, 15, 22 }, (fromArray * fromArray).ToFlattenedArray());
            Close.Equal(new[] { 1.0, 3, 2, 4 }, fromArray.Transpose().ToFlattenedArray());
            // det = 1*4 - 2*3 = -2, so the inverse is (4; -2; -3; 1) / -2 = (-2; 1; 1.5; -0.5).
            Close.Equal(new[] { -2.0, 1, 1.5, -0.5 }, fromArray.ComputeInverse().ToFlattenedArray());
            Assert.Equal(5.0, fromArray.ComputeTrace());
            // Row and column indices are zero-based: index 1 is the second row (3; 4) and the
            // second column (2; 4).
            Close.Equal(new[] { 3.0, 4 }, fromArray.GetRowVector(1));
            Close.Equal(new[] { 2.0, 4 }, fromArray.GetColumnVector(1));
            // A 2x3 matrix times a 3x2 matrix gives a 2x2 matrix; for example, the first entry is
            // 1*1 + 2*3 + 3*5 = 22.
            Close.Equal(new[] { 22.0, 28, 49, 64 }, (new Matrix(2, 3, new[] { 1.0, 2, 3, 4, 5, 6 }) * new Matrix(3, 2, new[] { 1.0, 2, 3, 4, 5, 6 })).ToFlattenedArray());
            Assert.Equal(fromArray.ToArray(), Matrix.Parse(fromArray.ToString()).ToArray());

            var m2 = new Matrix2x2(new[] { 4.0, 7, 2, 6 });
            // det = 4*6 - 7*2 = 10, so the inverse is (6; -7; -2; 4) / 10.
            Close.Equal(new[] { 0.6, -0.7, -0.2, 0.4 }, m2.ComputeInverse().ToFlattenedArray());
            Close.Equal(new[] { 11.0, 8 }, m2 * new Vector2(1, 1));

            var m3 = new Matrix3x3(new[] { 2.0, 1, 0, 1, 3, 1, 0, 1, 4 });
            // det(m3) = 2*(3*4 - 1*1) - 1*(1*4 - 1*0) = 18, which is why the entries are
            // eighteenths. The next line confirms that m3 times its inverse is the identity.
            Close.Equal(new[] { 11 / 18.0, -4 / 18.0, 1 / 18.0, -4 / 18.0, 8 / 18.0, -2 / 18.0, 1 / 18.0, -2 / 18.0, 5 / 18.0 }, m3.ComputeInverse().ToFlattenedArray());
            Close.Equal(Matrix3x3.Identity.ToFlattenedArray(), (m3 * m3.ComputeInverse()).ToFlattenedArray());
            // This permutation matrix has zeros along its whole diagonal, and its inverse is its
            // transpose.
            Close.Equal(new[] { 0.0, 0, 1, 1, 0, 0, 0, 1, 0 }, new Matrix3x3(new[] { 0.0, 1, 0, 0, 0, 1, 1, 0, 0 }).ComputeInverse().ToFlattenedArray());
            Close.Equal(new[] { 1.0, 3, 1 }, m3.GetRowVector(1));
            Close.Equal(new[] { 0.0, 1, 4 }, m3.GetColumnVector(2));
            Assert.Equal(9.0, m3.ComputeTrace());
            Close.Equal(new[] { 3.0, 5, 5 }, m3 * new Vector3(1, 1, 1));
            Assert.Equal(m3.ToArray(), Matrix3x3.Parse(m3.ToString()).ToArray());

            var translation = new Matrix4x4(new[] { 1.0, 0, 0, 1, 0, 1, 0, 2, 0, 0, 1, 3, 0, 0, 0, 1 });
            // Inverting a pure translation negates its translation column.
            Close.Equal(new[] { 1.0, 0, 0, -1, 0, 1, 0, -2, 0, 0, 1, -3, 0, 0, 0, 1 }, translation.ComputeInverse().ToFlattenedArray());
            // The homogeneous point (1; 0; 0; 1) is shifted by (1; 2; 3) to (2; 2; 3; 1).
            Close.Equal(new[] { 2.0, 2, 3, 1 }, translation * new Vector4(1, 0, 0, 1));
            // Applying the translation twice doubles the offset to (2; 4; 6).
            Close.Equal(new[] { 1.0, 0, 0, 2, 0, 1, 0, 4, 0, 0, 1, 6, 0, 0, 0, 1 }, (translation * translation).ToFlattenedArray());
            Assert.Equal(4.0, translation.ComputeTrace());
            Close.Equal(new[] { 1.0, 2, 3, 1 }, translation.GetColumnVector(3));
            Assert.Equal(translation.ToArray(), Matrix4x4.Parse(translation.ToString()).ToArray());
            Assert.Equal(m2.ToArray(), Matrix2x2.Parse(m2.ToString()).ToArray());
        }

        [Fact]
        public void ColumnPackedValuesFillNonSquareMatricesDownTheColumns()
        {
            var values = new[] { 1.0, 2, 3, 4, 5, 6 };

            // With false as the last argument the values fill down each column; without it they
            // fill along rows, as the third case shows.
            Assert.Equal(new double[,] { { 1, 3, 5 }, { 2, 4, 6 } }, new Matrix(2, 3, values, false).ToArray());
            Assert.Equal(new double[,] { { 1, 4 }, { 2, 5 }, { 3, 6 } }, new Matrix(3, 2, values, false).ToArray());
            Assert.Equal(new double[,] { { 1, 2, 3 }, { 4, 5, 6 } }, new Matrix(2, 3, values).ToArray());
            // For a square matrix, column filling gives the transpose of row filling.
            Assert.Equal(new double[,] { { 1, 3 }, { 2, 4 } }, new Matrix(2, 2, new[] { 1.0, 2, 3, 4 }, false).ToArray());
        }

        [Fact]
        public void ParseRejectsTextThatIsNotAVectorOrMatrix()
        {
            // A non-numeric element raises FormatException, while wrong structure or a wrong
            // element count raises ArgumentException.
            Assert.Throws<FormatException>(() => Vector.Parse("(1; two; 3)"));
            Assert.Throws<ArgumentException>(() => Vector3.Parse("(1; 2)"));
            Assert.Throws<ArgumentException>(() => Matrix.Parse("{ 1; 2 }"));
            // Well-formed 2x2 text is still rejected by Matrix3x3, whose size is fixed.
            Assert.Throws<ArgumentException>(() => Matrix3x3.Parse("{ (1; 2); (3; 4) }"));
        }
    }
}
