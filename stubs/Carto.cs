// A stand-in for the ESRI.ArcGIS engine (Carto), which can't be had here: only the members that
// this library calls. Layers and renderers just hold what is set.
using System;
using System.Collections.Generic;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geodatabase;

namespace ESRI.ArcGIS.Carto
{
    public interface ILayer { }

    public interface IFeatureLayer : ILayer
    {
        IFeatureClass FeatureClass { get; set; }
    }

    public interface IGeoFeatureLayer : IFeatureLayer
    {
        IFeatureRenderer Renderer { get; set; }
    }

    public class FeatureLayerClass : IGeoFeatureLayer
    {
        public IFeatureClass FeatureClass { get; set; }
        public IFeatureRenderer Renderer { get; set; }
    }

    public interface IFeatureRenderer { }

    public interface ISimpleRenderer
    {
        ISymbol Symbol { get; set; }
    }

    public class SimpleRendererClass : ISimpleRenderer, IFeatureRenderer
    {
        public ISymbol Symbol { get; set; }
    }

    public interface IUniqueValueRenderer
    {
        string get_Field(int Index);
        void set_Field(int Index, string Field);
        int ValueCount { get; }
        string get_Value(int Index);
        void AddValue(string Value, string Heading, ISymbol Symbol);
        ISymbol get_Symbol(string Value);
        void set_Symbol(string Value, ISymbol Symbol);
    }

    public class UniqueValueRendererClass : IUniqueValueRenderer, IFeatureRenderer
    {
        private readonly Dictionary<int, string> m_pFields = new Dictionary<int, string>();
        private readonly List<string> m_pValues = new List<string>();
        private readonly Dictionary<string, ISymbol> m_pSymbols = new Dictionary<string, ISymbol>();

        public string get_Field(int Index) { return m_pFields[Index]; }
        public void set_Field(int Index, string Field) { m_pFields[Index] = Field; }
        public int ValueCount { get { return m_pValues.Count; } }
        public string get_Value(int Index) { return m_pValues[Index]; }
        public ISymbol get_Symbol(string Value) { return m_pSymbols[Value]; }
        public void set_Symbol(string Value, ISymbol Symbol) { m_pSymbols[Value] = Symbol; }

        /// <summary>
        /// This stub ignores Heading; in ArcObjects, Heading names the legend heading that the
        /// value is grouped under.
        /// </summary>
        public void AddValue(string Value, string Heading, ISymbol Symbol)
        {
            m_pValues.Add(Value);
            m_pSymbols[Value] = Symbol;
        }
    }

    public interface IClassBreaksRenderer
    {
        string Field { get; set; }
        int BreakCount { get; set; }
        double MinimumBreak { get; set; }
        double get_Break(int Index);
        void set_Break(int Index, double Break);
        ISymbol get_Symbol(int Index);
        void set_Symbol(int Index, ISymbol Symbol);
        string get_Label(int Index);
        void set_Label(int Index, string Label);
    }

    public class ClassBreaksRendererClass : IClassBreaksRenderer, IFeatureRenderer
    {
        private double[] m_pBreaks = new double[0];
        private ISymbol[] m_pSymbols = new ISymbol[0];
        private string[] m_pLabels = new string[0];

        public string Field { get; set; }
        public double MinimumBreak { get; set; }

        public int BreakCount
        {
            get { return m_pBreaks.Length; }
            set
            {
                Array.Resize(ref m_pBreaks, value);
                Array.Resize(ref m_pSymbols, value);
                Array.Resize(ref m_pLabels, value);
            }
        }

        public double get_Break(int Index) { return m_pBreaks[Index]; }
        public void set_Break(int Index, double Break) { m_pBreaks[Index] = Break; }
        public ISymbol get_Symbol(int Index) { return m_pSymbols[Index]; }
        public void set_Symbol(int Index, ISymbol Symbol) { m_pSymbols[Index] = Symbol; }
        public string get_Label(int Index) { return m_pLabels[Index]; }
        public void set_Label(int Index, string Label) { m_pLabels[Index] = Label; }
    }
}
