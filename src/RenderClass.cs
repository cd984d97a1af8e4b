/*
 * Holds static helpers for value-range renderers and for symbols. ClassifyRenderer reads every
 * non-null value of a field, sorts the values, and caps the class count at the number of distinct
 * values. It then takes upper bounds from one of three break methods, drops repeats, and fills a
 * class-breaks renderer with a colour ramp and "low - high" labels. Each break method returns one
 * upper bound per class, and the last is always the largest value. CreateSymbol makes a marker,
 * line or fill symbol from the shape code that Utils reports for the layer.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;

namespace SolteFen.Underground.PrireNo
{
    /// <summary>
    /// 按值范围分级：等间隔、分位数、自然间隔，以及按图层类型创建符号
    /// </summary>
    public static class RenderClass
    {
        /// <summary>
        /// 按字段值分级，生成等级渲染器
        /// </summary>
        /// <param name="pGeoFtrLayer">图层</param>
        /// <param name="strField">值字段</param>
        /// <param name="iTypeNum">分级数，不超过不同值的个数</param>
        /// <param name="classType">0 等间隔，1 分位数，2 自然间隔</param>
        /// <param name="startColor">第一级的颜色</param>
        /// <param name="endColor">最后一级的颜色</param>
        /// <returns>等级渲染器，字段没有值时为null</returns>
        public static ClassBreaksRendererClass ClassifyRenderer(IGeoFeatureLayer pGeoFtrLayer, string strField, int iTypeNum, int classType, Color startColor, Color endColor)
        {
            List<double> pValues = new List<double>();
            int iField = pGeoFtrLayer.FeatureClass.FindField(strField);
            IFeatureCursor pCursor = pGeoFtrLayer.FeatureClass.Search(null, false);
            for (IFeature pFeature = pCursor.NextFeature(); pFeature != null; pFeature = pCursor.NextFeature())
            {
                object pValue = pFeature.get_Value(iField);
                if (pValue != null && !(pValue is DBNull))
                    pValues.Add(Convert.ToDouble(pValue));
            }
            if (pValues.Count == 0)
                return null;
            pValues.Sort();

            // Counts changes between neighbours in the sorted list: 1, 1, 2, 5 gives 3.
            int iDistinct = 1;
            for (int i = 1; i < pValues.Count; i++)
            {
                if (pValues[i] != pValues[i - 1])
                    iDistinct++;
            }
            // iTypeNum must be at least 1. Any classType other than 1 or 2 falls back to equal
            // intervals.
            int iNum = Math.Min(iTypeNum, iDistinct);
            double[] pBreaks;
            if (classType == 1)
                pBreaks = QuantileBreaks(pValues, iNum);
            else if (classType == 2)
                pBreaks = NaturalBreaks(pValues, iNum);
            else
                pBreaks = EqualIntervalBreaks(pValues, iNum);

            // A break equal to the one before it is dropped.
            List<double> pKept = new List<double>();
            // Quantiles can repeat: 1, 1, 1, 1, 2, 3 in three classes gives 1, 1, 3, which keeps 1
            // and 3.
            foreach (double dBreak in pBreaks)
            {
                if (pKept.Count == 0 || dBreak != pKept[pKept.Count - 1])
                    pKept.Add(dBreak);
            }

            ClassBreaksRendererClass pRender = new ClassBreaksRendererClass();
            pRender.Field = strField;
            // Class i covers the values above the previous bound (or above the minimum) up to its
            // own bound.
            pRender.MinimumBreak = pValues[0];
            pRender.BreakCount = pKept.Count;
            double dLow = pValues[0];
            for (int i = 0; i < pKept.Count; i++)
            {
                // A straight ramp from the start colour to the end colour; one class gets the start colour.
                double dRatio = pKept.Count == 1 ? 0 : (double)i / (pKept.Count - 1);
                // Each channel lies between the two end colours, so it stays within 0–255; for
                // three classes the ratios are 0, 0.5 and 1.
                IRgbColor pColor = Utils.GetRGBColor(
                    (int)Math.Round(startColor.R + (endColor.R - startColor.R) * dRatio),
                    (int)Math.Round(startColor.G + (endColor.G - startColor.G) * dRatio),
                    (int)Math.Round(startColor.B + (endColor.B - startColor.B) * dRatio));
                pRender.set_Break(i, pKept[i]);
                pRender.set_Symbol(i, CreateSymbol(pGeoFtrLayer, pColor));
                // The first label runs from the minimum, e.g. "95.8 - 671.85"; numbers use the
                // current culture's format.
                pRender.set_Label(i, dLow + " - " + pKept[i]);
                dLow = pKept[i];
            }
            return pRender;
        }

        /// <summary>
        /// 按图层的类型（点，线，面）创建指定颜色的符号
        /// </summary>
        /// <param name="pLayer">图层</param>
        /// <param name="pColor">颜色</param>
        /// <returns>符号，其它类型的图层为null</returns>
        public static ISymbol CreateSymbol(IFeatureLayer pLayer, IColor pColor)
        {
            // 1 is point, 2 is line, 3 is polygon.
            int iShapeType = Utils.GetLayerShapeType(pLayer);
            if (iShapeType == 1)
            {
                ISimpleMarkerSymbol pMarkerSym = new SimpleMarkerSymbolClass();
                pMarkerSym.Color = pColor;
                return (ISymbol)pMarkerSym;
            }
            if (iShapeType == 2)
            {
                ISimpleLineSymbol pLineSym = new SimpleLineSymbolClass();
                pLineSym.Color = pColor;
                return (ISymbol)pLineSym;
            }
            if (iShapeType == 3)
            {
                ISimpleFillSymbol pFillSym = new SimpleFillSymbolClass();
                pFillSym.Color = pColor;
                return (ISymbol)pFillSym;
            }
            return null;
        }

        //等间隔：最小值与最大值之间等分
        private static double[] EqualIntervalBreaks(List<double> pValues, int iNum)
        {
            double dMin = pValues[0];
            double dMax = pValues[pValues.Count - 1];
            double[] pBreaks = new double[iNum];
            for (int i = 0; i < iNum - 1; i++)
                pBreaks[i] = dMin + (dMax - dMin) * (i + 1) / iNum;
            // The last bound is set to the maximum itself, not computed.
            pBreaks[iNum - 1] = dMax;
            return pBreaks;
        }

        //分位数：每级的要素个数大致相同
        private static double[] QuantileBreaks(List<double> pValues, int iNum)
        {
            double[] pBreaks = new double[iNum];
            for (int i = 0; i < iNum; i++)
                pBreaks[i] = pValues[((i + 1) * pValues.Count + iNum - 1) / iNum - 1];
            return pBreaks;
        }

        //自然间隔（Jenks）：使各级内离差平方和最小
        private static double[] NaturalBreaks(List<double> pValues, int iNum)
        {
            int n = pValues.Count;
            // Prefix sums of the values and of their squares.
            double[] pSum = new double[n + 1];
            double[] pSquares = new double[n + 1];
            for (int i = 0; i < n; i++)
            {
                pSum[i + 1] = pSum[i] + pValues[i];
                pSquares[i + 1] = pSquares[i] + pValues[i] * pValues[i];
            }
            // pCost[k, j]: the least sum for the first j values in k classes; pStart[k, j]: where
            // the last of those classes starts.
            double[,] pCost = new double[iNum + 1, n + 1];
            int[,] pStart = new int[iNum + 1, n + 1];
            for (int j = 1; j <= n; j++)
                pCost[0, j] = double.PositiveInfinity;
            for (int k = 1; k <= iNum; k++)
            {
                for (int j = 0; j <= n; j++)
                {
                    pCost[k, j] = double.PositiveInfinity;
                    // Starting at k − 1 leaves at least one value for each earlier class; j below
                    // k stays infinite.
                    for (int i = k - 1; i < j; i++)
                    {
                        double dSum = pSum[j] - pSum[i];
                        // For values i to j − 1, the sum of squares minus the squared sum divided
                        // by the count is their squared deviation from the mean. For 1, 2, 10 in
                        // two classes, {1, 2}{10} costs 0.5 and {1}{2, 10} costs 32, so the first
                        // split wins.
                        double dCost = pCost[k - 1, i] + pSquares[j] - pSquares[i] - dSum * dSum / (j - i);
                        if (dCost < pCost[k, j])
                        {
                            pCost[k, j] = dCost;
                            pStart[k, j] = i;
                        }
                    }
                }
            }
            double[] pBreaks = new double[iNum];
            // Walks back from the last class. Each bound is the last value of its class, and j
            // becomes that class's start before k is decreased. For 1, 2, 10 this gives 2, 10.
            for (int k = iNum, j = n; k >= 1; j = pStart[k, j], k--)
                pBreaks[k - 1] = pValues[j - 1];
            return pBreaks;
        }
    }
}
