using System.Globalization;

namespace FentaTec
{
    public static class Stngs
    {
        // Culture-invariant; 0 when the value is empty or not a number.
        public static double ToDouble(string value)
        {
            double result;
            return double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out result) ? result : 0;
        }
    }
}
