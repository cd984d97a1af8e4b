// A stand-in for the ESRI.ArcGIS engine (Geometry), which can't be had here: only the members that
// this library calls. Points, lines and envelopes just hold their coordinates.
namespace ESRI.ArcGIS.Geometry
{
    public enum esriGeometryType
    {
        esriGeometryNull, esriGeometryPoint, esriGeometryMultipoint, esriGeometryLine,
        esriGeometryPolyline, esriGeometryPolygon, esriGeometryMultiPatch
    }

    public interface IGeometry { }

    public interface IPoint : IGeometry
    {
        double X { get; set; }
        double Y { get; set; }
    }

    public interface IPolyline : IGeometry
    {
        IPoint FromPoint { get; set; }
        IPoint ToPoint { get; set; }
    }

    public interface IArea
    {
        IPoint Centroid { get; }
    }

    public interface IEnvelope : IGeometry
    {
        double Width { get; }
        double Height { get; }
        IPoint LowerLeft { get; }
        IPoint UpperRight { get; }
        void PutCoords(double XMin, double YMin, double XMax, double YMax);
    }

    public interface Envelope : IEnvelope { }

    public class PointClass : IPoint
    {
        public double X { get; set; }
        public double Y { get; set; }
    }

    public class PolylineClass : IPolyline
    {
        public IPoint FromPoint { get; set; }
        public IPoint ToPoint { get; set; }
    }

    public class EnvelopeClass : Envelope, IArea
    {
        private double m_dXMin, m_dYMin, m_dXMax, m_dYMax;

        public double Width { get { return m_dXMax - m_dXMin; } }
        public double Height { get { return m_dYMax - m_dYMin; } }
        // Each call gives a new point, so a caller may move it without moving the envelope.
        public IPoint LowerLeft { get { return new PointClass { X = m_dXMin, Y = m_dYMin }; } }
        public IPoint UpperRight { get { return new PointClass { X = m_dXMax, Y = m_dYMax }; } }
        public IPoint Centroid { get { return new PointClass { X = (m_dXMin + m_dXMax) / 2, Y = (m_dYMin + m_dYMax) / 2 }; } }

        public void PutCoords(double XMin, double YMin, double XMax, double YMax)
        {
            m_dXMin = XMin; m_dYMin = YMin; m_dXMax = XMax; m_dYMax = YMax;
        }
    }
}
