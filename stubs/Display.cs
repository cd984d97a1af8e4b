// A stand-in for the ESRI.ArcGIS engine (Display, esriSystem), which can't be had here: only the
// members that this library calls. Colours hold what is set; symbols paint their colour into a
// device context through System.Drawing.
using System;
using System.Drawing;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.esriSystem
{
    public interface IClone
    {
        IClone Clone();
    }
}

namespace ESRI.ArcGIS.Display
{
    public struct tagRECT
    {
        public int left;
        public int top;
        public int right;
        public int bottom;
    }

    public interface IColor
    {
        /// <summary>red + green×256 + blue×65536</summary>
        int RGB { get; }
    }

    public interface IRgbColor : IColor
    {
        int Red { get; set; }
        int Green { get; set; }
        int Blue { get; set; }
    }

    public class RgbColorClass : IRgbColor
    {
        public int Red { get; set; }
        public int Green { get; set; }
        public int Blue { get; set; }
        public int RGB { get { return Red + Green * 256 + Blue * 65536; } }
    }

    public interface ITransformation { }

    public interface IDisplayTransformation : ITransformation
    {
        IEnvelope VisibleBounds { get; set; }
        tagRECT DeviceFrame { get; set; }
    }

    public class DisplayTransformationClass : IDisplayTransformation
    {
        public IEnvelope VisibleBounds { get; set; }
        public tagRECT DeviceFrame { get; set; }
    }

    public interface ISymbol
    {
        void SetupDC(int hDC, ITransformation Transformation);
        void Draw(IGeometry Geometry);
        void ResetDC();
    }

    public interface IMarkerSymbol
    {
        IColor Color { get; set; }
        double Size { get; set; }
    }

    public interface ILineSymbol
    {
        IColor Color { get; set; }
        double Width { get; set; }
    }

    public interface IFillSymbol
    {
        IColor Color { get; set; }
    }

    public interface ITextSymbol { }
    public interface ISimpleMarkerSymbol : IMarkerSymbol { }
    public interface ISimpleLineSymbol : ILineSymbol { }
    public interface ISimpleFillSymbol : IFillSymbol { }

    /// <summary>
    /// What the three symbols share: SetupDC opens a Graphics on the device context, Draw maps the
    /// geometry from the transformation's visible bounds to its device frame and paints it.
    /// </summary>
    public abstract class SymbolBase : ISymbol, IClone
    {
        private Graphics m_pGraphics;
        private IDisplayTransformation m_pTransformation;

        public IColor Color { get; set; } = new RgbColorClass();

        public void SetupDC(int hDC, ITransformation Transformation)
        {
            m_pGraphics = Graphics.FromHdc(FullAddress(hDC));
            m_pTransformation = (IDisplayTransformation)Transformation;
        }

        public void Draw(IGeometry Geometry)
        {
            using (Brush pBrush = new SolidBrush(ColorTranslator.FromOle(Color.RGB)))
                Paint(m_pGraphics, pBrush, Geometry);
        }

        public void ResetDC()
        {
            m_pGraphics.Dispose();
            m_pGraphics = null;
        }

        public IClone Clone()
        {
            return (IClone)MemberwiseClone();
        }

        protected abstract void Paint(Graphics pGraphics, Brush pBrush, IGeometry pGeometry);

        protected PointF ToDevice(IPoint pPoint)
        {
            IEnvelope pBounds = m_pTransformation.VisibleBounds;
            tagRECT pFrame = m_pTransformation.DeviceFrame;
            double dX = (pPoint.X - pBounds.LowerLeft.X) / pBounds.Width * (pFrame.right - pFrame.left);
            double dY = (pBounds.UpperRight.Y - pPoint.Y) / pBounds.Height * (pFrame.bottom - pFrame.top);
            return new PointF((float)(pFrame.left + dX), (float)(pFrame.top + dY));
        }

        // Under Mono an hDC is the address of the native graphics object, and ToInt32() keeps only
        // its low 32 bits. The high bits come from a graphics made here at the same moment: of the
        // candidates whose high part is one less, equal or one more, the nearest one.
        private static IntPtr FullAddress(int hDC)
        {
            long lProbe;
            using (Bitmap pBitmap = new Bitmap(1, 1))
            using (Graphics pGraphics = Graphics.FromImage(pBitmap))
            {
                IntPtr pHdc = pGraphics.GetHdc();
                lProbe = pHdc.ToInt64();
                pGraphics.ReleaseHdc(pHdc);
            }
            long lBest = (uint)hDC;
            for (long d = -1; d <= 1; d++)
            {
                long lCandidate = (((lProbe >> 32) + d) << 32) | (uint)hDC;
                if (Math.Abs(lCandidate - lProbe) < Math.Abs(lBest - lProbe))
                    lBest = lCandidate;
            }
            return new IntPtr(lBest);
        }
    }

    /// <summary>A dot of its Size at the point.</summary>
    public class SimpleMarkerSymbolClass : SymbolBase, ISimpleMarkerSymbol
    {
        public double Size { get; set; } = 8;

        protected override void Paint(Graphics pGraphics, Brush pBrush, IGeometry pGeometry)
        {
            PointF pCentre = ToDevice((IPoint)pGeometry);
            float fSize = (float)Size;
            pGraphics.FillEllipse(pBrush, pCentre.X - fSize / 2, pCentre.Y - fSize / 2, fSize, fSize);
        }
    }

    /// <summary>A line of its Width along the polyline.</summary>
    public class SimpleLineSymbolClass : SymbolBase, ISimpleLineSymbol
    {
        public double Width { get; set; } = 1;

        protected override void Paint(Graphics pGraphics, Brush pBrush, IGeometry pGeometry)
        {
            IPolyline pLine = (IPolyline)pGeometry;
            using (Pen pPen = new Pen(pBrush, (float)Width))
                pGraphics.DrawLine(pPen, ToDevice(pLine.FromPoint), ToDevice(pLine.ToPoint));
        }
    }

    /// <summary>A fill over the envelope.</summary>
    public class SimpleFillSymbolClass : SymbolBase, ISimpleFillSymbol
    {
        protected override void Paint(Graphics pGraphics, Brush pBrush, IGeometry pGeometry)
        {
            IEnvelope pEnvelope = (IEnvelope)pGeometry;
            PointF pLowerLeft = ToDevice(pEnvelope.LowerLeft);
            PointF pUpperRight = ToDevice(pEnvelope.UpperRight);
            pGraphics.FillRectangle(pBrush, pLowerLeft.X, pUpperRight.Y, pUpperRight.X - pLowerLeft.X, pLowerLeft.Y - pUpperRight.Y);
        }
    }

    public interface IStyleGalleryItem
    {
        object Item { get; set; }
    }

    public class StyleGalleryItemClass : IStyleGalleryItem
    {
        public object Item { get; set; }
    }

    public interface IStyleGalleryClass
    {
        double PreviewRatio { get; }
        void Preview(object galleryItem, int hDC, ref tagRECT rectangle);
    }

    /// <summary>A gallery of symbols: the preview draws the item's symbol over the rectangle.</summary>
    public class SymbolStyleGalleryClass : IStyleGalleryClass
    {
        public double PreviewRatio { get; set; } = 1;

        public void Preview(object galleryItem, int hDC, ref tagRECT rectangle)
        {
            ISymbol pSymbol = (ISymbol)galleryItem;
            IEnvelope pEnvelope = new EnvelopeClass();
            pEnvelope.PutCoords(0, 0, rectangle.right - rectangle.left, rectangle.bottom - rectangle.top);
            IGeometry pShape = pEnvelope;
            if (pSymbol is IMarkerSymbol)
                pShape = ((IArea)pEnvelope).Centroid;
            else if (pSymbol is ILineSymbol)
            {
                double dMiddle = pEnvelope.Height / 2;
                pShape = new PolylineClass { FromPoint = new PointClass { Y = dMiddle }, ToPoint = new PointClass { X = pEnvelope.Width, Y = dMiddle } };
            }
            pSymbol.SetupDC(hDC, new DisplayTransformationClass { VisibleBounds = pEnvelope, DeviceFrame = rectangle });
            pSymbol.Draw(pShape);
            pSymbol.ResetDC();
        }
    }
}
