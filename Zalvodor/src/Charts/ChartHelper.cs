/*
 * Picks round axis numbers for charts. BestUnitValue turns a min/max range into a tick step of 1,
 * 2.5, 5 or 10 times a power of ten, with 0.5 and 2 also allowed for minor ticks.
 * BestMinScaleValue and BestMaxScaleValue snap a single bound down or up to a nearby round value.
 * Each static method takes the decimal exponent of its input, scales a small table of multipliers
 * by it, and walks that table.
 */
using System;

namespace Zalvodor.Charts
{
    public class ChartHelper
    {
        static double[] PreferredUnits;
        /// <summary>
        /// Fills PreferredUnits with each base value times 10^0 through 10^5, 18 ascending entries;
        /// index exp*3+j holds baseValues[j]*10^exp, so index 7 is 2.5*100 = 250.
        /// </summary>
        static ChartHelper()
        {
            int exponents = 6;
            double[] baseValues = { 1, 2.5, 5 };
            PreferredUnits = new double[(exponents * baseValues.Length)];
            for (int exp = 0; exp < exponents; exp++)
            {
                for (int j = 0; j < baseValues.Length; j++)
                {
                    PreferredUnits[exp * baseValues.Length + j] = baseValues[j] * Math.Pow(10, exp);
                }
            }
        }

        /// The object scaling the values prefers elegant upper limits.
        /// <param name="minY">What as chart is charting as the min value.</param>
        /// <param name="maxY">What as chart is charting as the max value.</param>
        /// <returns>The chosen unit step for the axis.</returns>
        public static double BestUnitValue(double minY, double maxY, bool major)
        {
            double[] minorVals = new double[] { 0.5, 1, 2, 2.5, 5, 10 };
            double[] majorVals = new double[] { 1.0, 2.5, 5, 10 };
            double[] vals = major ? majorVals : minorVals;

            double bestVal = -1;

            // The range is split into 4 major or 20 minor intervals, then cut to one significant
            // digit. Example: 0 to 130, major, gives 32.5, exponent 1, desiredMinor 10 and
            // desiredMinorMinor 30; the loop takes 50 over the starting 100 and stops at 25, so 50
            // is returned. A zero range makes desiredMinorMinor NaN, no comparison succeeds, and
            // the 0.5 floor below applies.
            double desiredSepBetweenMinor = (maxY - minY) / (major ? 4 : 20);
            double multiplyFactor = Math.Floor(Math.Log10(desiredSepBetweenMinor));
            double desiredMinor = Math.Pow(10.0, multiplyFactor);
            double desiredMinorMinor = Math.Floor(desiredSepBetweenMinor / desiredMinor) * desiredMinor;
            int last = vals.Length - 1;
            double bestGoodSize = vals[last] * desiredMinor;

            // Candidates run from large to small and replace the current choice only when strictly
            // closer, so ties keep the larger. For major steps the loop stops at the first
            // candidate below the target, giving the smallest candidate not below it.
            for (int i = vals.Length - 2; i >= 0; i--)
            {
                bestVal = vals[i] * desiredMinor;
                if (major && bestVal < desiredMinorMinor)
                    break;

                if (Math.Abs(bestVal - desiredMinorMinor) < Math.Abs(bestGoodSize - desiredMinorMinor))
                {
                    bestGoodSize = bestVal;
                }
            }

            if (bestGoodSize < 0.5)
                bestGoodSize = 0.5;

            return bestGoodSize;
        }

        public static double BestMinScaleValue(double val)
        {
            double[] scaleValues = new double[] { .1, .5, 1, 2, 2.5, 5, 10 };

            double bestVal;
            double multFactor = Math.Floor(Math.Log10(val)); // find the exponent so we can make a best guess
            double goodSize = Math.Pow(10.0, multFactor);

            double desiredMinorMinor = val;

            // Zero returns 0 before the power taken from log10(0) above is used.
            if (desiredMinorMinor == 0.0)
                return 0;

            double bestFit = scaleValues[0] * goodSize;

            // Up to 10 the loop keeps the largest candidate not above val, so 3 gives 2.5. Above
            // 10, at the first candidate past val it restarts from the previous one and climbs in
            // steps of a hundredth of the power: 37 starts at 25, adds 0.1 each pass, and returns
            // the last value below 37, about 36.9.
            for (int i = 1; i < scaleValues.Length; i++)
            {
                bestVal = scaleValues[i] * goodSize;
                if (bestVal > desiredMinorMinor)
                {
                    if (desiredMinorMinor > 10)
                    {
                        bestVal = scaleValues[i-1] * goodSize;
                        goodSize /= 10;
                        while (bestVal < desiredMinorMinor)
                        {
                            bestFit = bestVal;
                            bestVal += scaleValues[0] * goodSize;
                        }
                    }
                    break;
                }

                if (bestFit < desiredMinorMinor || Math.Abs(bestVal - desiredMinorMinor) < Math.Abs(bestFit - desiredMinorMinor))
                {
                    bestFit = bestVal;
                }
            }
            return bestFit;
        }

        public static double BestMaxScaleValue(double val)
        {
            double[] scaleValues = new double[] { .1, .5, 1, 2, 2.5, 5, 10 };

            double bestVal;
            double multFactor = Math.Floor(Math.Log10(val)); // find the exponent so we can make a best guess
            double goodSize = Math.Pow(10.0, multFactor);

            double desiredMinorMinor = val;

            // Any value below 5, including zero and negatives, gets a maximum of 5.
            if (desiredMinorMinor < 5)
                return 5;

            int last = scaleValues.Length;
            double bestFit = scaleValues[last - 1] * goodSize;

            // Mirrors the minimum search from 10 times the power downward. Above 10, at the first
            // candidate below val it restarts from the one above it and descends in steps of a
            // tenth of the power, so 37 walks 50, 49 … 38 and returns 38; 7 returns 10.
            for (int i = scaleValues.Length - 2; i >= 0; i--)
            {
                bestVal = scaleValues[i] * goodSize;
                if (bestVal < desiredMinorMinor)
                {
                    if (desiredMinorMinor > 10)
                    {
                        bestVal = scaleValues[i+1] * goodSize;
                        goodSize /= 10;
                        while (bestVal > desiredMinorMinor)
                        {
                            bestFit = bestVal;
                            bestVal -= goodSize;
                        }
                    }
                    break;
                }

                if (bestFit > desiredMinorMinor || Math.Abs(bestVal - desiredMinorMinor) < Math.Abs(bestFit - desiredMinorMinor))
                {
                    bestFit = bestVal;
                }
            }
            return bestFit;
        }
    }
}
