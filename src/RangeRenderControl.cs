/*
 * Edits a class-breaks renderer for one feature layer and lists its classes. Setting pLayer fills
 * the field, method and class-count combos. Changing any of them, or a ramp color, calls
 * FillRender, which builds a new renderer into lyrRender, and InitProperty then redraws the list
 * from it. Each row shows a class's value range, label, swatch and feature count, and
 * double-clicking a row swaps that class's symbol in place. The layer keeps its old renderer until
 * Submit copies lyrRender onto it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geometry;
using SymbolSelector;
using ESRI.ArcGIS.Geodatabase;

namespace SolteFen.Underground.PrireNo
{
    /// <summary>
    ///  根据图层数据实现符号化功能
    /// </summary>
    public class RangeRenderControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// The layer being edited. It is null when pLayer was given something that is not an
        /// IGeoFeatureLayer, and every method that reads its feature class needs it set.
        /// </summary>
        private IGeoFeatureLayer pGeoFtrLayer = null;
        /// <summary>
        /// Working renderer shared by FillRender, InitProperty and the double-click editor. It is a
        /// pending edit only. Once it is set, InitProperty reads it instead of the layer's own
        /// renderer.
        /// </summary>
        private IFeatureRenderer lyrRender;

        /// <summary>
        /// 构造函数
        /// </summary>
        public RangeRenderControl()
        {
            lyrRender = null;
            InitializeComponent();
        }

        /// <summary>
        /// 修改图层属性
        /// </summary>
        /// <returns></returns>
        public bool Submit()
        {
            // With no layer bound, or no class-breaks renderer built or read yet, the layer is
            // left untouched and true is still returned.
            if(this.pGeoFtrLayer != null && this.lyrRender != null)
            {
                this.pGeoFtrLayer.Renderer = lyrRender;
            }

            return true;
        }

        /// <summary>
        /// 默认图层属性控制
        /// </summary>
        public void InitProperty()
        {
            // The image list is cleared together with the rows, so each row's ImageIndex (its
            // break index) points at the swatch added in the same pass.
            this.imageList1.Images.Clear();
            this.listView1.Items.Clear();
            this.listView1.Refresh();

            IClassBreaksRenderer pClassBreaksRenderer;
            // Precondition: when nothing is cached yet, pGeoFtrLayer must be bound. The layer's
            // renderer is cached only if it is a class-breaks renderer; otherwise lyrRender stays
            // null and the default branch below runs.
            if (lyrRender != null)
                pClassBreaksRenderer = this.lyrRender as IClassBreaksRenderer;
            else
            {
                pClassBreaksRenderer = this.pGeoFtrLayer.Renderer as IClassBreaksRenderer;
                this.lyrRender = pClassBreaksRenderer as IFeatureRenderer;
            }
            //图层不直接是等级渲染器的情况
            if (pClassBreaksRenderer != null)
            {
                // Setting SelectedItem raises cmbTypeNum_SelectedIndexChanged only when the
                // selection changes. BreakCount is an int, which matches the int items added in
                // InitCombo.
                this.cmbTypeNum.SelectedItem = pClassBreaksRenderer.BreakCount;
            }
            else
            {
                // With no class-breaks renderer, the start and end buttons get swatches of default
                // symbols for the layer's geometry. The hidden btnColor1 and btnColor2 hold the
                // ramp colors that FillRender will use.
                IRgbColor pStartColor = Utils.GetRGBColor(250, 180, 0);
                ISymbol pStartSym = GetDefaultSymbol(pStartColor);
                Utils.DrawSym(pStartSym, this.btnStartColor);
                IRgbColor pEndColor = Utils.GetRGBColor(255, 0, 0);
                ISymbol pEndSym = GetDefaultSymbol(pEndColor);
                Utils.DrawSym(pEndSym, this.btnEndColor);

                btnColor1.BackColor = Color.FromArgb(250, 185, 0);
                btnColor2.BackColor = Color.FromArgb(255, 0, 0);
                return;
            }
            // dblMin walks from the renderer's minimum through each break, so class i runs from
            // the previous break up to break i. Example: minimum 0 and breaks 10, 20, 30 give the
            // rows 0-10, 10-20 and 20-30.
            double dblMin = pClassBreaksRenderer.MinimumBreak;
            double dblMax = pClassBreaksRenderer.MinimumBreak;
            
            this.listView1.Items.Clear();

            for (int i = 0; i < pClassBreaksRenderer.BreakCount; i++)
            {
                ISymbol pSym = pClassBreaksRenderer.get_Symbol(i);
                string strLabel = pClassBreaksRenderer.get_Label(i);
                dblMax = pClassBreaksRenderer.get_Break(i);
                string strRange = dblMin + "-" + dblMax;

                //获取过滤器图层，得到的个数
                int FilterCount = 0;
                string strFilter = "";

                // Every class but the last excludes its upper break, so a value on a break is
                // counted once, in the higher class. The last class includes its top so the
                // maximum is counted; in the example its filter is Field>=20 AND Field<=30.
                if (i == pClassBreaksRenderer.BreakCount - 1)
                {
                    strFilter = pClassBreaksRenderer.Field + ">=" + dblMin + " AND " + pClassBreaksRenderer.Field + "<=" + dblMax;
                }
                else
                {
                    strFilter = pClassBreaksRenderer.Field + ">=" + dblMin + " AND " + pClassBreaksRenderer.Field + "<" + dblMax;
                }
                // One FeatureCount query runs per class.
                FilterCount = GetFilterCount(pGeoFtrLayer.FeatureClass, strFilter);

                //画颜色列条
                Bitmap pBitmap = Utils.GetSymBitmap(pSym, 40, 20);                
                // White pixels of the swatch are shown as transparent in the list.
                imageList1.Images.Add(pBitmap, Color.White);

                // The centre pixel of the 40x20 swatch gives the ramp's start color from the first
                // class and its end color from the last, so the next FillRender keeps the current
                // ramp. With a single class only btnColor1 changes, because the first test wins.
                if (i == 0)
                    this.btnColor1.BackColor = pBitmap.GetPixel(20, 10);
                else if(i == pClassBreaksRenderer.BreakCount - 1)
                    this.btnColor2.BackColor = pBitmap.GetPixel(20, 10);

                if (i == 0)
                {   
                    this.btnStartColor.Image = pBitmap;
                }
                else if (i == pClassBreaksRenderer.BreakCount - 1)
                {   
                    this.btnEndColor.Image = pBitmap;
                }
                             
                //添加列表程序
                ListViewItem pItem = new ListViewItem();
                pItem.Text = strRange;
                // Tag keeps the symbol for the double-click editor, which also relies on the row
                // index equalling the break index.
                pItem.Tag = pSym;
                pItem.ImageIndex = i;
                pItem.SubItems.Add(strLabel);
                pItem.SubItems.Add(FilterCount.ToString());
                listView1.Items.Add(pItem);

                dblMin = dblMax;
            }
            // Only shows the field: the handler is detached so the renderer's classes are not
            // rebuilt from the combo values, which would drop them on a reopened page.
            this.cmbValueField.SelectedIndexChanged -= new System.EventHandler(this.cmbValueField_SelectedIndexChanged);
            cmbValueField.SelectedItem = pClassBreaksRenderer.Field;
            this.cmbValueField.SelectedIndexChanged += new System.EventHandler(this.cmbValueField_SelectedIndexChanged);
        }

        //获取满足过滤条件的要素个数
        private int GetFilterCount(IFeatureClass pFtrClass, string strFilter)
        {
            // The where clause is passed through unchanged, so it must use the syntax of the
            // feature class's data source.
            IQueryFilter pQueryFilter = new QueryFilterClass();
            pQueryFilter.WhereClause = strFilter;
            return pFtrClass.FeatureCount(pQueryFilter);
        }
        /// <summary>
        /// 初始化下拉框
        /// </summary>
        /// <returns></returns>
        bool InitCombo()
        {
            // The method combo's item order is the index handed to ClassifyRenderer. The counts
            // are boxed ints, which FillRender unboxes with an int cast and InitProperty matches
            // against BreakCount.
            cmbValueField.Items.Clear();
            cmbClassType.Items.Clear();
            cmbTypeNum.Items.Clear();

            cmbClassType.Items.Add("等间隔");
            cmbClassType.Items.Add("分位数");
            cmbClassType.Items.Add("自然间隔");
            // This selection, and the one on cmbTypeNum below, raise the change handlers.
            // FillRender returns at once because the field combo was just cleared, so no renderer
            // is built until a field is picked.
            cmbClassType.SelectedIndex = 0;

            for (int i = 1; i < 10; i++)
            {
                cmbTypeNum.Items.Add(i);
            }                    
            cmbTypeNum.SelectedItem = 4;

            int iFieldCount = pGeoFtrLayer.FeatureClass.Fields.FieldCount;
            // Returns true only when at least one double, integer, single or small-integer field
            // exists. With none, the field combo stays empty and FillRender never gets past its
            // guard.
            if (iFieldCount == 0) return false;

            for (int i = 0; i < iFieldCount; i++)
            {
                IField pField = pGeoFtrLayer.FeatureClass.Fields.get_Field(i);
                if (pField.Type == esriFieldType.esriFieldTypeDouble 
                    || pField.Type == esriFieldType.esriFieldTypeInteger
                    || pField.Type == esriFieldType.esriFieldTypeSingle
                    || pField.Type == esriFieldType.esriFieldTypeSmallInteger)
                {
                    cmbValueField.Items.Add(pField.Name);
                }
            }

            if (cmbValueField.Items.Count > 0)
                return true;

            return false;
        }

        private void cmbTypeNum_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            FillRender();
        }

        private void cmbClassType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            FillRender();
        }

        private void cmbValueField_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            FillRender();            
        }

        private void FillRender()
        {
            // This guard keeps the handlers harmless while InitCombo is still filling the combos.
            if (cmbValueField.SelectedItem == null
                    || cmbTypeNum.SelectedItem == null
                    || cmbClassType.SelectedItem == null)
                return;

            //设置分级图层
            string strField = cmbValueField.SelectedItem.ToString();
            int iTypeNum = (int)cmbTypeNum.SelectedItem;
            // The index, not the text, is passed to ClassifyRenderer, so the item order in
            // InitCombo matters.
            int classType = cmbClassType.SelectedIndex;

            // A fresh classification replaces the working renderer, so symbols picked by
            // double-click are lost. The colors come from the hidden buttons that InitProperty and
            // the color dialogs keep current.
            lyrRender = RenderClass.ClassifyRenderer(pGeoFtrLayer, strField, iTypeNum, classType, btnColor1.BackColor, btnColor2.BackColor);

            InitProperty();
        }
 
        private void listView1_DoubleClick(object sender, System.EventArgs e)
        {
            ISymbolSelector pSymbolSelector = new ISymbolSelector();
            
            // The row index is used directly as the break index.
            IClassBreaksRenderer pClassRender = this.lyrRender as IClassBreaksRenderer;

            int iCount = listView1.SelectedItems.Count;
            if (iCount > 0)
            {
                int item = listView1.SelectedItems[0].Index;
                ISymbol pOldSym = listView1.SelectedItems[0].Tag as ISymbol;
                // The symbol changes inside the working renderer only when the selector reports a
                // choice; the list is redrawn either way.
                if (pSymbolSelector.SelectSymbol(pOldSym))
                {
                    pClassRender.set_Symbol(item, pSymbolSelector.m_pSelectedSymbol);
                    lyrRender = pClassRender as IFeatureRenderer;
                }
            }
            InitProperty();
        }

        private void btnStartColor_Click(object sender, System.EventArgs e)
        {
            // The dialog opens on the current start color. Cancel changes nothing; OK reclassifies
            // with the new ramp.
            colorDialog1.Color = btnColor1.BackColor;
            if (DialogResult.OK == colorDialog1.ShowDialog())
            {
                btnColor1.BackColor = colorDialog1.Color;
                FillRender();
            }
        }

        private void btnEndColor_Click(object sender, System.EventArgs e)
        {
            colorDialog1.Color = btnColor2.BackColor;
            if (DialogResult.OK == colorDialog1.ShowDialog())
            {
                btnColor2.BackColor = colorDialog1.Color;
                FillRender();
            }
        }
        //获取symbol中的颜色
        private int GetSymbolColor(ISymbol symbol)
        {
            // Only the three simple symbol classes are recognized; any other symbol, or null,
            // yields 125. Otherwise the result is the color's packed RGB integer.
            if(symbol is SimpleMarkerSymbolClass)
            {
                ISimpleMarkerSymbol pMarkerSymbol = symbol as ISimpleMarkerSymbol;
                return pMarkerSymbol.Color.RGB;
            }
            else if(symbol is SimpleLineSymbolClass)
            {
                ISimpleLineSymbol pLineSym = symbol as ISimpleLineSymbol;
                return pLineSym.Color.RGB;
            }
            else if(symbol is SimpleFillSymbolClass)
            {
                ISimpleFillSymbol pFillSym = symbol as ISimpleFillSymbol;
                return pFillSym.Color.RGB;
            }
            return 125;                                
        }
        //获取缺省symbol
        private ISymbol GetDefaultSymbol(IColor color)
        {
            ISymbol pSymbol = null;
            // Shape type codes other than 1, 2 and 3 return null.
            if(Utils.GetLayerShapeType(pGeoFtrLayer) == 1)//点
            {
                pSymbol = new SimpleMarkerSymbolClass();
                ISimpleMarkerSymbol pSimSym = pSymbol as ISimpleMarkerSymbol;
                pSimSym.Color = color;
            }
            else if(Utils.GetLayerShapeType(pGeoFtrLayer) ==2)//线
            {
                pSymbol = new SimpleLineSymbolClass();
                ISimpleLineSymbol pSimSym = pSymbol as ISimpleLineSymbol;
                pSimSym.Color = color;
            }
            else if(Utils.GetLayerShapeType(pGeoFtrLayer) ==3)//面
            {
                pSymbol = new SimpleFillSymbolClass();
                ISimpleFillSymbol pSimSym = pSymbol as ISimpleFillSymbol;
                pSimSym.Color = color;
            }
            return pSymbol;
        }

        private void button3_Click(object sender, System.EventArgs e)
        {
            FillRender();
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
                // A layer that is not an IGeoFeatureLayer is stored as null and leaves the combos
                // as they were. Binding does not read the layer's renderer; InitProperty does
                // that.
                pGeoFtrLayer = value as IGeoFeatureLayer;
                if (pGeoFtrLayer != null)
                    InitCombo();
            }
        }
    
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region 组件设计器生成的代码
        /// <summary> 
        /// 设计器支持所需的方法 - 不要使用代码编辑器 
        /// 修改此方法的内容。
        /// </summary>
        
    
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.label3 = new System.Windows.Forms.Label();
            this.cmbTypeNum = new System.Windows.Forms.ComboBox();
            this.cmbClassType = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbValueField = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnColor2 = new System.Windows.Forms.Button();
            this.btnColor1 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.btnEndColor = new System.Windows.Forms.Button();
            this.btnStartColor = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // listView1
            // 
            this.listView1.CausesValidation = false;
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                    this.columnHeader4,
                    this.columnHeader5,
                    this.columnHeader7,
                    this.columnHeader1});
            this.listView1.LabelEdit = true;
            this.listView1.Location = new System.Drawing.Point(12, 116);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(408, 136);
            this.listView1.SmallImageList = this.imageList1;
            this.listView1.TabIndex = 25;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.DoubleClick += new System.EventHandler(this.listView1_DoubleClick);
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "范围";
            this.columnHeader4.Width = 168;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "标识";
            this.columnHeader5.Width = 150;
            // 
            // columnHeader7
            // 
            this.columnHeader7.Text = "数量";
            this.columnHeader7.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeader7.Width = 78;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "";
            this.columnHeader1.Width = 0;
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(40, 20);
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(20, 68);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(56, 16);
            this.label3.TabIndex = 23;
            this.label3.Text = "颜色梯度";
            // 
            // cmbTypeNum
            // 
            this.cmbTypeNum.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTypeNum.Location = new System.Drawing.Point(276, 68);
            this.cmbTypeNum.Name = "cmbTypeNum";
            this.cmbTypeNum.Size = new System.Drawing.Size(120, 20);
            this.cmbTypeNum.TabIndex = 22;
            this.cmbTypeNum.SelectedIndexChanged += new System.EventHandler(this.cmbTypeNum_SelectedIndexChanged);
            // 
            // cmbClassType
            // 
            this.cmbClassType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbClassType.Location = new System.Drawing.Point(276, 36);
            this.cmbClassType.Name = "cmbClassType";
            this.cmbClassType.Size = new System.Drawing.Size(120, 20);
            this.cmbClassType.TabIndex = 21;
            this.cmbClassType.SelectedIndexChanged += new System.EventHandler(this.cmbClassType_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(212, 36);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(64, 16);
            this.label2.TabIndex = 20;
            this.label2.Text = "分类方法";
            // 
            // cmbValueField
            // 
            this.cmbValueField.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbValueField.Location = new System.Drawing.Point(76, 36);
            this.cmbValueField.Name = "cmbValueField";
            this.cmbValueField.Size = new System.Drawing.Size(120, 20);
            this.cmbValueField.TabIndex = 19;
            this.cmbValueField.SelectedIndexChanged += new System.EventHandler(this.cmbValueField_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(20, 36);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(64, 16);
            this.label1.TabIndex = 18;
            this.label1.Text = "值字段";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnColor2);
            this.groupBox1.Controls.Add(this.btnColor1);
            this.groupBox1.Controls.Add(this.button3);
            this.groupBox1.Controls.Add(this.btnEndColor);
            this.groupBox1.Controls.Add(this.btnStartColor);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(408, 96);
            this.groupBox1.TabIndex = 24;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "字段与分类";
            // 
            // btnColor2
            // 
            this.btnColor2.BackColor = System.Drawing.Color.Red;
            this.btnColor2.Location = new System.Drawing.Point(112, 80);
            this.btnColor2.Name = "btnColor2";
            this.btnColor2.Size = new System.Drawing.Size(24, 8);
            this.btnColor2.TabIndex = 11;
            this.btnColor2.Text = "button5";
            this.btnColor2.UseVisualStyleBackColor = false;
            this.btnColor2.Visible = false;
            // 
            // btnColor1
            // 
            this.btnColor1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.btnColor1.Location = new System.Drawing.Point(32, 80);
            this.btnColor1.Name = "btnColor1";
            this.btnColor1.Size = new System.Drawing.Size(24, 8);
            this.btnColor1.TabIndex = 10;
            this.btnColor1.Text = "button4";
            this.btnColor1.UseVisualStyleBackColor = false;
            this.btnColor1.Visible = false;
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(200, 64);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(32, 24);
            this.button3.TabIndex = 9;
            this.button3.Text = "button3";
            this.button3.Visible = false;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // btnEndColor
            // 
            this.btnEndColor.Location = new System.Drawing.Point(144, 56);
            this.btnEndColor.Name = "btnEndColor";
            this.btnEndColor.Size = new System.Drawing.Size(40, 24);
            this.btnEndColor.TabIndex = 6;
            this.btnEndColor.Click += new System.EventHandler(this.btnEndColor_Click);
            // 
            // btnStartColor
            // 
            this.btnStartColor.Location = new System.Drawing.Point(64, 56);
            this.btnStartColor.Name = "btnStartColor";
            this.btnStartColor.Size = new System.Drawing.Size(40, 24);
            this.btnStartColor.TabIndex = 5;
            this.btnStartColor.Click += new System.EventHandler(this.btnStartColor_Click);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(232, 56);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(16, 16);
            this.label4.TabIndex = 4;
            this.label4.Text = "类";
            // 
            // RangeRenderControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cmbTypeNum);
            this.Controls.Add(this.cmbClassType);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cmbValueField);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.groupBox1);
            this.Name = "RangeRenderControl";
            this.Size = new System.Drawing.Size(432, 264);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ColumnHeader columnHeader7;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cmbTypeNum;
        private System.Windows.Forms.ComboBox cmbClassType;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cmbValueField;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox1;
        /// <summary>
        /// btnColor1 and btnColor2 are hidden and serve only to hold the ramp's start and end
        /// colors in BackColor.
        /// </summary>
        private System.Windows.Forms.Button btnColor2;
        private System.Windows.Forms.Button btnColor1;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Button btnEndColor;
        private System.Windows.Forms.Button btnStartColor;
        private System.Windows.Forms.Label label4;
        /// <summary>
        /// Its 40x20 image size matches the swatches made in InitProperty.
        /// </summary>
        private ImageList imageList1;
        private ColorDialog colorDialog1;
        private System.ComponentModel.IContainer components = null;
    }
}
