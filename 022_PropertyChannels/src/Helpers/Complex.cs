/*
 * Mutable complex number with public real and imaginary fields, operators for arithmetic and
 * whole-number powers, and polar helpers Abs and Arg, Arg in degrees. The arithmetic operators
 * build new instances, but ^ returns the operand itself when the exponent is 1, so changing re or
 * im on that result also changes the input.
 */
using System;

namespace PropertyChannels.Helpers
{
    public class Complex
    {
        /// <summary>
        /// Degrees per radian, used by Arg.
        /// </summary>
        private const double RadDeg = 57.29577951308232;

        public double re;
        public double im;

        public Complex(double pdReal, double pdImaginary)
        {
            re = pdReal;
            im = pdImaginary;
        }

        /// <summary>
        /// Repeated multiplication: (0+1i)^2 starts from i and multiplies once, giving -1+0i.
        /// </summary>
        public static Complex operator ^(Complex arg1, int arg2)
        {
            // Variable declaration
            int idx = 0;
            Complex result = new Complex(0, 0);

            if (arg2 == 0)
            {
                // everything on the power of 0=1
                return new Complex(1, 0);
            }

            result = arg1;
            idx = 1;

            while (idx < arg2)
            {
                result *= arg1;
                ++idx;
            }

            return result;
        }

        public static Complex operator +(Complex arg1, Complex arg2)
        {
            return (new Complex(arg1.re + arg2.re, arg1.im + arg2.im));
        }

        public static Complex operator -(Complex arg1)
        {
            return (new Complex(-arg1.re, -arg1.im));
        }

        public static Complex operator -(Complex arg1, Complex arg2)
        {
            return (new Complex(arg1.re - arg2.re, arg1.im - arg2.im));
        }

        public static Complex operator *(Complex arg1, Complex arg2)
        {
            // (1+2i)*(3+4i) gives (3-8) + (4+6)i = -5+10i.
            return (new Complex((arg1.re * arg2.re) - (arg1.im * arg2.im), (arg1.re * arg2.im + arg2.re * arg1.im)));
        }

        public static Complex operator /(Complex arg1, Complex arg2)
        {
            // variable declaration
            double returnImaginary;

            // get the denominator
            double denominator = arg2.re * arg2.re + arg2.im * arg2.im;
            // A zero divisor yields 0+0i instead of infinity or NaN; otherwise (1+2i)/(3+4i) gives
            // (11+2i)/25 = 0.44+0.08i.
            if (denominator == 0)
            {
                // check for division by 0
                return (new Complex(0, 0));
            }

            // get the real part
            double returnReal = arg1.re * arg2.re + arg1.im * arg2.im;

            // get the imaginary part
            returnImaginary = arg1.im * arg2.re - arg1.re * arg2.im;

            return (new Complex(returnReal / denominator, returnImaginary / denominator));
        }

        public double Abs()
        {
            return Math.Sqrt(re * re + im * im);
        }

        public double Arg()
        {
            double Ergebnis = 0;

            // Atan of im/re converted to degrees; 0 when the real part is zero.
            if (re != 0)
            {
                Ergebnis = RadDeg * Math.Atan(im / re);
            }

            return Ergebnis;
        }

        public override string ToString()
        {
            return string.Format("Complex: ({0}, {1})", this.re, this.im);
        }

        public string ToComplexString(int iRounding)
        {
            // Each part is rounded separately: re 1.234 and im 5.678 with rounding 1 give
            // "1.2+5.7i".
            return Convert.ToString(Math.Round(re, iRounding)) + "+" + Convert.ToString(Math.Round(im, iRounding)) + "i";
        }
    }
}
