// A stand-in for the ESRI.ArcGIS engine (Geodatabase), which can't be had here: only the members
// that this library calls. A feature class holds its rows in a System.Data.DataTable; a query
// filter's WhereClause is evaluated by DataTable.Select.
using System;
using System.Data;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Geodatabase
{
    public enum esriFieldType
    {
        esriFieldTypeSmallInteger, esriFieldTypeInteger, esriFieldTypeSingle, esriFieldTypeDouble, esriFieldTypeString
    }

    public interface IField
    {
        string Name { get; }
        esriFieldType Type { get; }
    }

    public interface IFields
    {
        int FieldCount { get; }
        IField get_Field(int Index);
    }

    public interface IQueryFilter
    {
        string WhereClause { get; set; }
    }

    public class QueryFilterClass : IQueryFilter
    {
        public string WhereClause { get; set; }
    }

    public interface IFeature
    {
        object get_Value(int Index);
    }

    public interface IFeatureCursor
    {
        IFeature NextFeature();
    }

    public interface IFeatureClass
    {
        esriGeometryType ShapeType { get; }
        IFields Fields { get; }
        int FindField(string Name);
        int FeatureCount(IQueryFilter QueryFilter);
        IFeatureCursor Search(IQueryFilter QueryFilter, bool Recycling);
    }

    /// <summary>A feature class over a DataTable: a column is a field, a row a feature.</summary>
    public class FeatureClassClass : IFeatureClass, IFields
    {
        private readonly DataTable m_pTable;

        public FeatureClassClass(DataTable pTable, esriGeometryType shapeType)
        {
            m_pTable = pTable;
            ShapeType = shapeType;
        }

        public esriGeometryType ShapeType { get; private set; }
        public IFields Fields { get { return this; } }
        public int FieldCount { get { return m_pTable.Columns.Count; } }

        public IField get_Field(int Index)
        {
            return new Field(m_pTable.Columns[Index]);
        }

        public int FindField(string Name)
        {
            return m_pTable.Columns.IndexOf(Name);
        }

        public int FeatureCount(IQueryFilter QueryFilter)
        {
            return Select(QueryFilter).Length;
        }

        /// <summary>
        /// Recycling is ignored in this stub: the cursor always recycles, handing back one feature
        /// object that moves to each next row, whereas ArcObjects returns a fresh feature per row
        /// when Recycling is false.
        /// </summary>
        public IFeatureCursor Search(IQueryFilter QueryFilter, bool Recycling)
        {
            return new FeatureCursor(Select(QueryFilter));
        }

        // A null filter means every row.
        private DataRow[] Select(IQueryFilter pFilter)
        {
            return pFilter == null ? m_pTable.Select() : m_pTable.Select(pFilter.WhereClause);
        }

        private class Field : IField
        {
            private readonly DataColumn m_pColumn;

            public Field(DataColumn pColumn) { m_pColumn = pColumn; }

            public string Name { get { return m_pColumn.ColumnName; } }

            public esriFieldType Type
            {
                get
                {
                    if (m_pColumn.DataType == typeof(short)) return esriFieldType.esriFieldTypeSmallInteger;
                    if (m_pColumn.DataType == typeof(int)) return esriFieldType.esriFieldTypeInteger;
                    if (m_pColumn.DataType == typeof(float)) return esriFieldType.esriFieldTypeSingle;
                    if (m_pColumn.DataType == typeof(double)) return esriFieldType.esriFieldTypeDouble;
                    // Any other column type reports as a string field in this stub, where
                    // ArcObjects has further field types such as date and object ID.
                    return esriFieldType.esriFieldTypeString;
                }
            }
        }

        // A recycling cursor: the feature it hands out is the cursor itself, on the current row.
        private class FeatureCursor : IFeatureCursor, IFeature
        {
            private readonly DataRow[] m_pRows;
            private int m_iRow = -1;

            public FeatureCursor(DataRow[] pRows) { m_pRows = pRows; }

            public IFeature NextFeature()
            {
                return ++m_iRow < m_pRows.Length ? this : null;
            }

            public object get_Value(int Index)
            {
                return m_pRows[m_iRow][Index];
            }
        }
    }
}
