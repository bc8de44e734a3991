namespace App
{
    internal static class DoubleMath
    {
        /// <summary>
        /// The pair's weighted sum: first * x + second * y.
        /// </summary>
        internal static double WeightedSum(double first, double second, double x, double y)
        {
            return first * x + second * y;
        }
    }
}
