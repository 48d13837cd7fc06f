using System;
using System.Collections;

namespace MapPlatform
{
    /// <summary>
    /// The CA rules. S(x,y) = R(x,y) * sum of w_j * L_j(x,y), with the weights w of result.txt,
    /// the criterion arrays L and the restrict array R (0 or 1).
    /// </summary>
    public class MultiCriteriaCalculate
    {
        public double GetSuitability(ArrayList arrWeightValue, Array[] pSafeArray, Array pSafeArrayRestrict, int x, int y)
        {
            double dblSum = 0;
            for (int j = 0; j < arrWeightValue.Count; j++)
            {
                dblSum = dblSum + double.Parse(arrWeightValue[j].ToString()) * Convert.ToDouble(pSafeArray[j].GetValue(x, y));
            }
            return Convert.ToDouble(pSafeArrayRestrict.GetValue(x, y)) * dblSum;
        }

        /// <summary>
        /// Development probability R * exp(alpha * (S / Smax - 1)); -1 where the first criterion
        /// is 0, outside the study area.
        /// </summary>
        public double MultiCriteriaCalculation(ArrayList arrWeightValue, Array[] pSafeArray, Array pSafeArrayRestrict,
            double dblAlpha, double dblMaxSuitability, int x, int y)
        {
            if (Convert.ToDouble(pSafeArray[0].GetValue(x, y)) == 0)
            {
                return -1;
            }
            double dblSuitability = GetSuitability(arrWeightValue, pSafeArray, pSafeArrayRestrict, x, y);
            return Convert.ToDouble(pSafeArrayRestrict.GetValue(x, y)) * Math.Exp(dblAlpha * (dblSuitability / dblMaxSuitability - 1));
        }

        /// <summary>
        /// 1 where the probability reaches the threshold, else 0.
        /// </summary>
        public Array GenerateNewInitialIrrigateArray(Array pProbability, double dblThreshold, int xMinNo, int xMaxNo, int yMinNo, int yMaxNo)
        {
            double[,] arrResult = new double[pProbability.GetLength(0), pProbability.GetLength(1)];
            for (int x = xMinNo; x <= xMaxNo; x++)
            {
                for (int y = yMinNo; y <= yMaxNo; y++)
                {
                    arrResult[x, y] = Convert.ToDouble(pProbability.GetValue(x, y)) >= dblThreshold ? 1 : 0;
                }
            }
            return arrResult;
        }

        /// <summary>
        /// dblMax times the mean of the 3x3 neighbourhood (clipped at the edges), divided by the
        /// largest value of the array; all 0 when that is 0.
        /// </summary>
        public Array GetDevelopIntensityArray(Array pArray, double dblMax, int xMinNo, int xMaxNo, int yMinNo, int yMaxNo)
        {
            double[,] arrResult = new double[pArray.GetLength(0), pArray.GetLength(1)];
            double dblLargest = 0;
            for (int x = xMinNo; x <= xMaxNo; x++)
            {
                for (int y = yMinNo; y <= yMaxNo; y++)
                {
                    dblLargest = Math.Max(dblLargest, Convert.ToDouble(pArray.GetValue(x, y)));
                }
            }
            if (dblLargest == 0)
            {
                return arrResult;
            }
            for (int x = xMinNo; x <= xMaxNo; x++)
            {
                for (int y = yMinNo; y <= yMaxNo; y++)
                {
                    double dblSum = 0;
                    int iCount = 0;
                    for (int i = Math.Max(x - 1, xMinNo); i <= Math.Min(x + 1, xMaxNo); i++)
                    {
                        for (int j = Math.Max(y - 1, yMinNo); j <= Math.Min(y + 1, yMaxNo); j++)
                        {
                            dblSum = dblSum + Convert.ToDouble(pArray.GetValue(i, j));
                            iCount++;
                        }
                    }
                    arrResult[x, y] = dblMax * (dblSum / iCount) / dblLargest;
                }
            }
            return arrResult;
        }
    }
}
