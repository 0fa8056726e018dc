/*
 * Checks Complex arithmetic, its conversion from double and its magnitude and phase. Also checks
 * the three comparers' ordering and argument errors, and which format strings EngineeringFormatter
 * accepts or refuses.
 */
using System;
using Agilent.TMFrameworkInternal;
using Xunit;

public class RootTypesTests
{
    [Fact]
    public void ComplexArithmeticAndConversionFromDouble()
    {
        Complex a = new Complex(1, 2);
        Complex b = new Complex(3, -1);
        Assert.Equal(new Complex(4, 1), a + b);
        Assert.Equal(new Complex(-2, 3), a - b);
        // (1+2i)(3−i) = 3 − i + 6i − 2i² = 5 + 5i.
        Assert.Equal(new Complex(5, 5), a * b);
        // (1+2i)/(3−i) = (1+2i)(3+i)/10 = (1+7i)/10.
        Assert.Equal(new Complex(0.1, 0.7), a / b);
        a *= b;
        a /= b;
        // Multiplying by b and then dividing by it can leave rounding error, so the result is
        // compared within a tolerance.
        Assert.True(EngMath.AlmostEquals(a, new Complex(1, 2), 1e-15, 1e-15));
        // A double converts to a complex number with zero imaginary part, which also lets the next
        // line compare against 2.5.
        Complex two = 2.0;
        Assert.True(two == new Complex(2, 0));
        Assert.True(two != 2.5);
        Assert.Equal(Math.Sqrt(5), new Complex(1, 2).GetMagnitude(), 15);
        Assert.Equal(Math.PI / 2, new Complex(0, 3).GetPhase(), 15);
    }

    [Theory]
    [InlineData("magnitude")]
    [InlineData("phase")]
    [InlineData("imaginary")]
    public void ComparersOrderNullFirstAndRefuseOtherTypes(string which)
    {
        System.Collections.IComparer comparer =
            which == "magnitude" ? (System.Collections.IComparer)MagnitudeComparer.Default
            : which == "phase" ? (System.Collections.IComparer)PhaseComparer.Default
            : ImaginaryComparer.Default;
        // Sort keys are: magnitudes 2, 1, 1, 2; phases π/2, π, 0, 0; imaginary parts 2, 0, 0, 0.
        object[] values = { new Complex(0, 2), null, new Complex(-1, 0), new Complex(1, 0), new Complex(2, 0) };
        Array.Sort(values, comparer);
        // null must sort before every complex value.
        Assert.Null(values[0]);
        object[] expected =
            which == "magnitude" ? new object[] { null, new Complex(1, 0), new Complex(-1, 0), new Complex(2, 0), new Complex(0, 2) }
            : which == "phase" ? new object[] { null, new Complex(1, 0), new Complex(2, 0), new Complex(0, 2), new Complex(-1, 0) }
            : new object[] { null, new Complex(-1, 0), new Complex(1, 0), new Complex(2, 0), new Complex(0, 2) };
        Assert.Equal(expected, values);
        // When the first argument is not complex, the exception names parameter x.
        Assert.Equal("x", Assert.Throws<ArgumentException>(() => comparer.Compare(1.0, "a")).ParamName);
        // When x is complex but y is not, the exception names y.
        ArgumentException refused = Assert.Throws<ArgumentException>(() => comparer.Compare(new Complex(), 1.0));
        Assert.Equal("y", refused.ParamName);
        Assert.StartsWith("The argument is not a complex number.", refused.Message);
    }

    /// <summary>
    /// The letter picks the style: A gives an SI prefix, M and m give exponents in multiples of
    /// three, and S gives scientific notation. The digit sets precision, and t drops trailing
    /// zeros. 999.96 rounds up into the next prefix, and 1e30 falls back to an exponent.
    /// </summary>
    [Theory]
    [InlineData("A4", 1234.5, "1.235k")]
    [InlineData("A4", 999.96, "1.000k")]
    [InlineData("At4", 0.00047, "470u")]
    [InlineData("A3", 1e30, "1.00E+30")]
    [InlineData("M4", 1234.5, "1.235E+03")]
    [InlineData("Mt4", -20.0, "-20")]
    [InlineData("m3", 0.0123, "12.3e-03")]
    [InlineData("S3", 1234.5, "1.23E+03")]
    [InlineData("E2", 1234.5, "1.23E+003")]
    public void EngineeringFormatterFormatsEachLetter(string format, double value, string expected)
    {
        // The invariant culture fixes the decimal point and exponent text, whatever the machine's
        // culture.
        System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
        Assert.Equal(expected, string.Format(new EngineeringFormatter(), "{0:" + format + "}", value));
    }

    /// <summary>
    /// "Ax" has a non-digit precision, "Mt" has no precision and Q is not a known letter.
    /// </summary>
    [Theory]
    [InlineData("Ax")]
    [InlineData("Mt")]
    [InlineData("Q4")]
    public void EngineeringFormatterRefusesUnknownFormats(string format)
    {
        Assert.Throws<FormatException>(() => string.Format(new EngineeringFormatter(), "{0:" + format + "}", 1.0));
    }
}
