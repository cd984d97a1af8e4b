/*
 * Edits a unique-value renderer that is held pending in lyrRender until Submit puts it on the
 * layer. Binding a layer through pLayer lists its text and numeric fields; pLayer must be set
 * before InitProperty, which reads the layer. InitProperty shows either the pending renderer or
 * the layer's own. Picking another field builds a fresh renderer with one seeded random colour per
 * distinct value, and a double-click edits one value's symbol through ISymbolSelector. Every
 * listing recounts features through GetValueCounts.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using SymbolSelector;

namespace SolteFen.Underground.PrireNo
{
    /// <summary>
    /// 按类别符号：字段的每个值一个符号
    /// </summary>
    public class CatalogRenderControl : System.Windows.Forms.UserControl
    {
        private IGeoFeatureLayer pGeoFtrLayer = null;
        private IUniqueValueRenderer lyrRender = null;

        /// <summary>
        /// 构造函数
        /// </summary>
        public CatalogRenderControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 修改图层属性
        /// </summary>
        /// <returns></returns>
        public bool Submit()
        {
            // Always returns true; with no layer or no pending renderer, the layer is left as it
            // was.
            if (this.pGeoFtrLayer != null && this.lyrRender != null)
            {
                this.pGeoFtrLayer.Renderer = lyrRender as IFeatureRenderer;
            }
            return true;
        }

        /// <summary>
        /// 默认图层属性控制
        /// </summary>
        public void InitProperty()
        {
            // The pending renderer, else the layer's own; its values are shown, not rebuilt.
            if (lyrRender == null)
                lyrRender = this.pGeoFtrLayer.Renderer as IUniqueValueRenderer;
            // The layer has no unique-value renderer and none is pending: the lists are emptied
            // and the combo keeps whatever it shows.
            if (lyrRender == null)
            {
                this.imageList1.Images.Clear();
                this.listView1.Items.Clear();
                return;
            }
            ShowValues(GetValueCounts(lyrRender.get_Field(0)));
        }

        //列出渲染器的各个值、符号及要素个数
        private void ShowValues(SortedDictionary<object, int> pCounts)
        {
            // Images are cleared together with the items because row i uses image index i.
            this.imageList1.Images.Clear();
            this.listView1.Items.Clear();
            for (int i = 0; i < lyrRender.ValueCount; i++)
            {
                string strValue = lyrRender.get_Value(i);
                int iCount = 0;
                // The renderer keeps values as text, so keys are compared by their ToString: the
                // integer 6 in FLOORS matches "6". A value that no feature has shows 0.
                foreach (KeyValuePair<object, int> pCount in pCounts)
                {
                    if (pCount.Key.ToString() == strValue)
                        iCount = pCount.Value;
                }
                // White pixels of the bitmap become transparent in the list.
                imageList1.Images.Add(Utils.GetSymBitmap(lyrRender.get_Symbol(strValue), 40, 20), Color.White);
                ListViewItem pItem = new ListViewItem(strValue, i);
                pItem.SubItems.Add(iCount.ToString());
                listView1.Items.Add(pItem);
            }
            // This raises the combo's change handler. Because lyrRender already holds this field,
            // the handler returns at its guard.
            cmbValueField.SelectedItem = lyrRender.get_Field(0);
        }

        //遍历一次要素，得到字段的各个值（按值排序）及其要素个数
        private SortedDictionary<object, int> GetValueCounts(string strField)
        {
            // Keys come from a single field, so they share one type and sort with its default
            // comparison. For KIND this gives 住宅 3, 商业 2, 工业 2, 绿地 1.
            SortedDictionary<object, int> pCounts = new SortedDictionary<object, int>();
            int iField = pGeoFtrLayer.FeatureClass.FindField(strField);
            IFeatureCursor pCursor = pGeoFtrLayer.FeatureClass.Search(null, false);
            for (IFeature pFeature = pCursor.NextFeature(); pFeature != null; pFeature = pCursor.NextFeature())
            {
                object pValue = pFeature.get_Value(iField);
                if (pValue == null || pValue is DBNull)
                    continue;
                int iCount;
                // A new key leaves iCount at 0, so its first feature stores 1.
                pCounts.TryGetValue(pValue, out iCount);
                pCounts[pValue] = iCount + 1;
            }
            return pCounts;
        }

        private void cmbValueField_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            string strField = cmbValueField.SelectedItem.ToString();
            // Showing a renderer selects its field; that must not rebuild it.
            if (lyrRender != null && lyrRender.get_Field(0) == strField)
                return;

            SortedDictionary<object, int> pCounts = GetValueCounts(strField);
            IUniqueValueRenderer pRender = new UniqueValueRendererClass();
            pRender.set_Field(0, strField);
            // A fixed seed gives the same colours for the same field every time. The colours are
            // assigned in the sorted order of the values, three draws of 0–255 each.
            Random pRandom = new Random(0);
            foreach (object pValue in pCounts.Keys)
            {
                IRgbColor pColor = Utils.GetRGBColor(pRandom.Next(256), pRandom.Next(256), pRandom.Next(256));
                pRender.AddValue(pValue.ToString(), strField, RenderClass.CreateSymbol(pGeoFtrLayer, pColor));
            }
            // This must come before ShowValues: it reads lyrRender and reselects the field, which
            // the handler's guard must then recognise.
            lyrRender = pRender;
            ShowValues(pCounts);
        }

        private void listView1_DoubleClick(object sender, System.EventArgs e)
        {
            if (listView1.SelectedItems.Count == 0)
                return;
            string strValue = listView1.SelectedItems[0].Text;
            ISymbolSelector pSymbolSelector = new ISymbolSelector();
            // Only a confirmed choice changes the pending renderer.
            if (pSymbolSelector.SelectSymbol(lyrRender.get_Symbol(strValue)))
            {
                // When lyrRender was read from the layer, it is the layer's own renderer object,
                // so this change reaches the layer before Submit.
                lyrRender.set_Symbol(strValue, pSymbolSelector.m_pSelectedSymbol);
                // lyrRender is no longer null, so this only recounts and redraws the list.
                InitProperty();
            }
        }

        //值字段：字符串与数值字段
        private void InitCombo()
        {
            // Only string, integer, small-integer, single and double fields are offered; any other
            // field type is left out.
            cmbValueField.Items.Clear();
            IFields pFields = pGeoFtrLayer.FeatureClass.Fields;
            for (int i = 0; i < pFields.FieldCount; i++)
            {
                IField pField = pFields.get_Field(i);
                if (pField.Type == esriFieldType.esriFieldTypeString
                    || pField.Type == esriFieldType.esriFieldTypeDouble
                    || pField.Type == esriFieldType.esriFieldTypeInteger
                    || pField.Type == esriFieldType.esriFieldTypeSingle
                    || pField.Type == esriFieldType.esriFieldTypeSmallInteger)
                {
                    cmbValueField.Items.Add(pField.Name);
                }
            }
        }

        /// <summary>
        /// 绑定属性图层
        /// </summary>
        public ILayer pLayer
        {
            get
            {
                return this.pGeoFtrLayer;
            }
            set
            {
                // A layer that is not an IGeoFeatureLayer leaves pGeoFtrLayer null and the combo
                // untouched.
                pGeoFtrLayer = value as IGeoFeatureLayer;
                if (pGeoFtrLayer != null)
                    InitCombo();
            }
        }

        #region 组件设计器生成的代码
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbValueField = new System.Windows.Forms.ComboBox();
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(20, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(56, 16);
            this.label1.Text = "值字段";
            // 
            // cmbValueField
            // 
            this.cmbValueField.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbValueField.Location = new System.Drawing.Point(76, 18);
            this.cmbValueField.Name = "cmbValueField";
            this.cmbValueField.Size = new System.Drawing.Size(120, 20);
            this.cmbValueField.SelectedIndexChanged += new System.EventHandler(this.cmbValueField_SelectedIndexChanged);
            // 
            // listView1
            // 
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                    this.columnHeader1,
                    this.columnHeader2});
            this.listView1.Location = new System.Drawing.Point(12, 52);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(408, 200);
            this.listView1.SmallImageList = this.imageList1;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.DoubleClick += new System.EventHandler(this.listView1_DoubleClick);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "值";
            this.columnHeader1.Width = 300;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "数量";
            this.columnHeader2.Width = 78;
            // 
            // imageList1
            // 
            this.imageList1.ImageSize = new System.Drawing.Size(40, 20);
            // 
            // CatalogRenderControl
            // 
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmbValueField);
            this.Controls.Add(this.listView1);
            this.Name = "CatalogRenderControl";
            this.Size = new System.Drawing.Size(432, 264);
            this.ResumeLayout(false);

        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            // components owns imageList1.
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cmbValueField;
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ImageList imageList1;
        private System.ComponentModel.IContainer components = null;
    }
}
