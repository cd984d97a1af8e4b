/*
 * Checks RenderClass.ClassifyRenderer on small point layers against hand-worked numbers. The
 * fourth argument picks equal interval (0), quantiles (1) or natural breaks (2). The tests read
 * back breaks, minimum break, field, labels and the class colours along the start-to-end ramp.
 * They also cover classes capped by distinct values, a dropped repeated break, a single value, and
 * an empty layer that gives null.
 */
using System.Drawing;
using System.Linq;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geometry;
using SolteFen.Underground.PrireNo;
using Xunit;

public class RenderClassTests
{
    /// <summary>
    /// Reads the upper bound of each class, in order.
    /// </summary>
    static double[] Breaks(IClassBreaksRenderer renderer)
    {
        return Enumerable.Range(0, renderer.BreakCount).Select(i => renderer.get_Break(i)).ToArray();
    }

    static int Colour(IClassBreaksRenderer renderer, int i)
    {
        // Casts to IMarkerSymbol, so only point layers can be passed here.
        return ((IMarkerSymbol)renderer.get_Symbol(i)).Color.RGB;
    }

    [Fact]
    public void ThreeMethodsOnHandWorkedBreaks()
    {
        // Sorted, the values are 1, 2, 3, 4, 10, 11, 12, 30, a range from 1 to 30.
        IGeoFeatureLayer layer = Pages.Layer(esriGeometryType.esriGeometryPoint, "V", 1.0, 30.0, 2.0, 12.0, 3.0, 4.0, 11.0, 10.0);
        ClassBreaksRendererClass equal = RenderClass.ClassifyRenderer(layer, "V", 3, 0, Color.Black, Color.Black);
        // Equal interval gives a width of (30 − 1) / 3 = 29/3, so the breaks are 1 + 29/3, 1 +
        // 58/3 and the maximum, 30.
        Assert.Equal(new[] { 1 + 29.0 / 3, 1 + 58.0 / 3, 30 }, Breaks(equal));
        Assert.Equal(1, equal.MinimumBreak);
        Assert.Equal("V", equal.Field);
        // Quantiles: classes of 3, 3 and 2 values.
        Assert.Equal(new[] { 3.0, 11, 30 }, Breaks(RenderClass.ClassifyRenderer(layer, "V", 3, 1, Color.Black, Color.Black)));
        // Natural breaks: {1,2,3,4} {10,11,12} {30} give the least sum of squared deviations, 7.
        ClassBreaksRendererClass natural = RenderClass.ClassifyRenderer(layer, "V", 3, 2, Color.Black, Color.Black);
        Assert.Equal(new[] { 4.0, 12, 30 }, Breaks(natural));
        // Each label runs from the previous break, or from the minimum for the first class, to the
        // class's own break.
        Assert.Equal(new[] { "1 - 4", "4 - 12", "12 - 30" }, Enumerable.Range(0, 3).Select(i => natural.get_Label(i)));
    }

    [Fact]
    public void ClassesAreCappedByDistinctValuesAndColouredAlongTheRamp()
    {
        // Only two distinct values, so nine classes asked for become two: equal interval over 5 to
        // 9 breaks at 7 and 9.
        IGeoFeatureLayer layer = Pages.Layer(esriGeometryType.esriGeometryPoint, "V", 5, 5, 9, 9);
        ClassBreaksRendererClass renderer = RenderClass.ClassifyRenderer(layer, "V", 9, 0, Color.FromArgb(0, 0, 200), Color.FromArgb(200, 0, 0));
        Assert.Equal(new[] { 7.0, 9 }, Breaks(renderer));
        // The first class takes the start colour (blue 200 gives 200×65536) and the last takes the
        // end colour (red 200 gives 200).
        Assert.Equal(200 * 65536, Colour(renderer, 0));
        Assert.Equal(200, Colour(renderer, 1));

        // Quantiles of 1,1,1,1,2,3 in three classes break at 1, 1 and 3: the repeated 1 is dropped.
        layer = Pages.Layer(esriGeometryType.esriGeometryPoint, "V", 1, 1, 1, 1, 2, 3);
        Assert.Equal(new[] { 1.0, 3 }, Breaks(RenderClass.ClassifyRenderer(layer, "V", 3, 1, Color.Black, Color.Black)));

        // One value: one class in the start colour.
        renderer = RenderClass.ClassifyRenderer(Pages.Layer(esriGeometryType.esriGeometryPoint, "V", 3), "V", 4, 2, Color.FromArgb(0, 0, 200), Color.Red);
        Assert.Equal(new[] { 3.0 }, Breaks(renderer));
        Assert.Equal(200 * 65536, Colour(renderer, 0));
    }

    [Fact]
    public void NoValuesGiveNull()
    {
        // A field with no rows gives no classes, and the method returns null rather than an empty
        // renderer.
        Assert.Null(RenderClass.ClassifyRenderer(Pages.Layer(esriGeometryType.esriGeometryPolygon, "V"), "V", 4, 0, Color.Black, Color.Red));
    }
}
