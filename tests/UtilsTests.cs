/*
 * Checks Utils' symbol drawing and shape helpers by reading pixels back. GetSymBitmap and DrawSym
 * render a marker, line or fill, and StyleGalleryItemToBmp previews a gallery item.
 * GetLayerShapeType maps geometry types to 1, 2, 3 or -1. Both CreateSymShape overloads build the
 * shape each symbol kind is drawn on.
 */
using System.Drawing;
using System.Windows.Forms;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geometry;
using SolteFen.Underground.PrireNo;
using Xunit;

public class UtilsTests
{
    /// <summary>
    /// Picks the symbol class by kind; any string other than marker or line gives a fill.
    /// </summary>
    static ISymbol Symbol(string kind, IColor color)
    {
        if (kind == "marker") return new SimpleMarkerSymbolClass { Color = color };
        if (kind == "line") return new SimpleLineSymbolClass { Color = color };
        return new SimpleFillSymbolClass { Color = color };
    }

    [Theory]
    [InlineData("marker")]
    [InlineData("line")]
    [InlineData("fill")]
    public void SymbolsShowTheirColourAtTheCentre(string kind)
    {
        // GetRGBColor(10,120,230) must match Color.FromArgb(10,120,230) pixel for pixel, so red,
        // green and blue pass straight through.
        ISymbol symbol = Symbol(kind, Utils.GetRGBColor(10, 120, 230));
        Color blue = Color.FromArgb(10, 120, 230);
        // A fill covers the whole bitmap; a marker and a line leave the corner white.
        Color corner = kind == "fill" ? blue : Color.White;

        // The centre of a 40×20 bitmap is (20,10), where the marker's dot, the line across the
        // middle and the fill all lie.
        Bitmap bmp = Utils.GetSymBitmap(symbol, 40, 20);
        Assert.Equal(blue.ToArgb(), bmp.GetPixel(20, 10).ToArgb());
        Assert.Equal(corner.ToArgb(), bmp.GetPixel(0, 0).ToArgb());

        PictureBox picture = new PictureBox { Size = new Size(80, 40) };
        Button button = new Button { Size = new Size(80, 40) };
        Utils.DrawSym(symbol, picture);
        Utils.DrawSym(symbol, button);
        foreach (Bitmap image in new[] { (Bitmap)picture.Image, (Bitmap)button.Image })
        {
            // Both controls are 80×40, yet the image is 60×30, three quarters of each side, with
            // its centre at (30,15).
            Assert.Equal(new Size(60, 30), image.Size);
            Assert.Equal(blue.ToArgb(), image.GetPixel(30, 15).ToArgb());
            Assert.Equal(corner.ToArgb(), image.GetPixel(0, 0).ToArgb());
        }
    }

    [Fact]
    public void StyleGalleryItemToBmpSizesAndDrawsTheItem()
    {
        SymbolStyleGalleryClass gallery = new SymbolStyleGalleryClass { PreviewRatio = 1.5 };
        IStyleGalleryItem item = new StyleGalleryItemClass { Item = new SimpleLineSymbolClass { Color = Utils.GetRGBColor(255, 0, 0), Width = 2 } };

        // With one size given, the width is that size times PreviewRatio: 20 × 1.5 = 30, and the
        // height stays 20.
        Bitmap byRatio = Utils.StyleGalleryItemToBmp(20, gallery, item);
        Assert.Equal(new Size(30, 20), byRatio.Size);
        // The red line of width 2 runs across the middle, through (15,10).
        Assert.Equal(Color.Red.ToArgb(), byRatio.GetPixel(15, 10).ToArgb());
        // Given both width and height, the ratio is ignored: 16 × 1.5 would be 24, not 50.
        Assert.Equal(new Size(50, 16), Utils.StyleGalleryItemToBmp(50, 16, gallery, item).Size);
    }

    [Theory]
    [InlineData(esriGeometryType.esriGeometryPoint, 1)]
    [InlineData(esriGeometryType.esriGeometryMultipoint, 1)]
    [InlineData(esriGeometryType.esriGeometryPolyline, 2)]
    [InlineData(esriGeometryType.esriGeometryLine, 2)]
    [InlineData(esriGeometryType.esriGeometryPolygon, 3)]
    [InlineData(esriGeometryType.esriGeometryMultiPatch, -1)]
    public void GetLayerShapeType(esriGeometryType shape, int expected)
    {
        // The layer has no values; only its geometry type matters here.
        Assert.Equal(expected, Utils.GetLayerShapeType(Pages.Layer(shape, "V")));
    }

    [Fact]
    public void CreateSymShapeOverloads()
    {
        // With a width and height, a marker gets the centre, a line runs across the middle, and a
        // fill gets a 100-wide envelope.
        IPoint centre = (IPoint)Utils.CreateSymShape(new SimpleMarkerSymbolClass(), 100, 40);
        Assert.Equal(new[] { 50.0, 20.0 }, new[] { centre.X, centre.Y });
        IPolyline across = (IPolyline)Utils.CreateSymShape(new SimpleLineSymbolClass(), 100, 40);
        Assert.Equal(new[] { 0.0, 20.0, 100.0, 20.0 }, new[] { across.FromPoint.X, across.FromPoint.Y, across.ToPoint.X, across.ToPoint.Y });
        Assert.Equal(100, ((IEnvelope)Utils.CreateSymShape(new SimpleFillSymbolClass(), 100, 40)).Width);

        // Given an envelope, the line instead runs corner to corner from lower left to upper
        // right, and a fill is drawn on that very envelope object.
        IEnvelope envelope = Utils.GetEnvelop(100, 40);
        centre = (IPoint)Utils.CreateSymShape(new SimpleMarkerSymbolClass(), envelope);
        Assert.Equal(new[] { 50.0, 20.0 }, new[] { centre.X, centre.Y });
        IPolyline diagonal = (IPolyline)Utils.CreateSymShape(new SimpleLineSymbolClass(), envelope);
        Assert.Equal(new[] { 0.0, 0.0, 100.0, 40.0 }, new[] { diagonal.FromPoint.X, diagonal.FromPoint.Y, diagonal.ToPoint.X, diagonal.ToPoint.Y });
        Assert.Same(envelope, Utils.CreateSymShape(new SimpleFillSymbolClass(), envelope));
    }
}
