/*
 * Checks the MConv unit conversions (angles as double and as float, and temperatures across
 * Celsius, Kelvin and Fahrenheit) and the numeric helpers in MathUtil and Range, including
 * boundary cases for Clamp and IsSame.
 */
using System;
using Xunit;

namespace TorteDex.Maths.Tests
{
    public class UtilityTests
    {
        [Fact]
        public void MConvConvertsAnglesAndTemperatures()
        {
            Assert.Equal(Math.PI, MConv.DegsToRads(180.0), 15);
            Assert.Equal(90.0, MConv.RadsToDegs(Math.PI / 2), 12);
            Assert.Equal(3.1415927f, MConv.DegsToRads(180f), 6);
            Assert.Equal(90f, MConv.RadsToDegs((float)(Math.PI / 2)), 4);
            // With K = C + 273.15 and F = C * 9 / 5 + 32, 100 C is 212 F, -40 is the same on both
            // scales, and 0 K is -459.67 F.
            Assert.Equal(273.15, MConv.CelsiusToKelvin(0), 12);
            Assert.Equal(100.0, MConv.KelvinToCelsius(373.15), 12);
            Assert.Equal(212.0, MConv.CelsiusToFahrenheit(100), 12);
            Assert.Equal(-40.0, MConv.FahrenheitToCelsius(-40), 12);
            Assert.Equal(-459.67, MConv.KelvinToFahrenheit(0), 12);
            Assert.Equal(373.15, MConv.FahrenheitToKelvin(212), 12);
        }

        [Fact]
        public void NumericHelpersCompareClampAndMeasure()
        {
            // |1 - 2| = 1 gives 0.5 and |-4 - 4| = 8 gives 2.0, so the results are relative to
            // magnitudes of 2 and 4. Two zeros give 0 instead of a division by zero.
            Assert.Equal(0.5, MathUtil.RelativeDifference(1, 2));
            Assert.Equal(2.0, MathUtil.RelativeDifference(-4, 4));
            Assert.Equal(0.0, MathUtil.RelativeDifference(0, 0));
            Assert.True(MathUtil.IsSame(1.0, 1.25, 0.5));
            Assert.Equal(5.0, MathUtil.Clamp(5, 0, 10));
            // Delta is end minus start and keeps its sign when the range runs downward.
            Assert.Equal(5.0, new Range(2, 7).Delta);
            Assert.Equal(-5.0, new Range(7, 2).Delta);
        }

        [Fact]
        public void ClampReturnsTheBoundAtAndBeyondItAndMinimumForNaN()
        {
            Assert.Equal(0.0, MathUtil.Clamp(0, 0, 10));
            Assert.Equal(0.0, MathUtil.Clamp(-1, 0, 10));
            Assert.Equal(10.0, MathUtil.Clamp(10, 0, 10));
            Assert.Equal(10.0, MathUtil.Clamp(11, 0, 10));
            // NaN is clamped to the minimum rather than passed through.
            Assert.Equal(0.0, MathUtil.Clamp(double.NaN, 0, 10));
        }

        [Fact]
        public void IsSameIsFalseAtExactlyTheTolerance()
        {
            // A difference exactly equal to the tolerance does not count as the same, in either
            // argument order, unlike the inclusive bound that Close.Equal uses.
            Assert.False(MathUtil.IsSame(1.0, 1.5, 0.5));
            Assert.False(MathUtil.IsSame(1.5, 1.0, 0.5));
        }
    }
}
