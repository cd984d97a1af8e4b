/*
 * Property page that symbolizes a layer with one of three editors, for simple, unique-value or
 * class-breaks renderers. The Load handler creates the editors, docks them over each other in
 * panel1 and passes on any layer already bound; the pLayer setter passes on layers bound later.
 * InitProperty checks the radio button matching the layer's current renderer and fills that
 * editor, and the radio handlers switch which editor is visible.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;


using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geometry;


namespace SolteFen.Underground.PrireNo
{
	/// <summary>
	/// Hosts three renderer editors in panel1 and shows only one at a time. The checked radio button
	/// is the display mode the user picked, and only its editor is applied by Submit.
	/// </summary>
	public class SymbolizePropertyControl : System.Windows.Forms.UserControl ,IPropertyPage
	{
        private System.Windows.Forms.Panel panel1;
        private RadioButton radioButton3;
        private RadioButton radioButton2;
        private RadioButton radioButton1;

        /// <summary>
        /// Children receive this layer either in Load or in the setter, whichever runs once both
        /// the layer and the children exist.
        /// </summary>
        private ILayer m_pLayer = null; //当前图层
        private SimpleRenderControl simpleRender;//单一图层符号化
        private RangeRenderControl rangeRender;//等级图层符号化
        private CatalogRenderControl catalogRender;//分类图层符号化
		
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
            this.panel1 = new System.Windows.Forms.Panel();
            this.radioButton3 = new System.Windows.Forms.RadioButton();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(8, 32);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(424, 264);
            this.panel1.TabIndex = 9;
            // 
            // radioButton3
            // 
            this.radioButton3.Location = new System.Drawing.Point(288, 8);
            this.radioButton3.Name = "radioButton3";
            this.radioButton3.Size = new System.Drawing.Size(104, 24);
            this.radioButton3.TabIndex = 8;
            this.radioButton3.Text = "按值范围符号";
            this.radioButton3.CheckedChanged += new System.EventHandler(this.radioButton3_CheckedChanged);
            // 
            // radioButton2
            // 
            this.radioButton2.Location = new System.Drawing.Point(152, 8);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(104, 24);
            this.radioButton2.TabIndex = 7;
            this.radioButton2.Text = "按类别符号";
            this.radioButton2.CheckedChanged += new System.EventHandler(this.radioButton2_CheckedChanged);
            // 
            // radioButton1
            // 
            this.radioButton1.Checked = true;
            this.radioButton1.Location = new System.Drawing.Point(16, 8);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(104, 24);
            this.radioButton1.TabIndex = 6;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "单一符号";
            this.radioButton1.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
            // 
            // SymbolizePropertyControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.radioButton3);
            this.Controls.Add(this.radioButton2);
            this.Controls.Add(this.radioButton1);
            this.Name = "SymbolizePropertyControl";
            this.Size = new System.Drawing.Size(440, 304);
            this.Load += new System.EventHandler(this.SymbolizePropertyControl_Load);
            this.ResumeLayout(false);

        }
		#endregion
        private System.ComponentModel.IContainer components=null;
        /// <summary>
        /// 构造函数
        /// </summary>
        public SymbolizePropertyControl()
        {
            InitializeComponent();

        }
        //默认图层属性控制
        public void InitProperty()
        {
            // Requires Load to have run, since it calls into the child editors. A non-feature
            // layer, or a renderer of none of the three kinds, leaves the radio buttons and
            // editors unchanged. Checking a radio button also raises its handler, which shows the
            // matching editor.
            IGeoFeatureLayer pGeoFtrLayer = m_pLayer as IGeoFeatureLayer;
            if (pGeoFtrLayer != null)
            {
                IFeatureRenderer lyrRender = pGeoFtrLayer.Renderer;
                if (lyrRender is ISimpleRenderer)
                {
                    radioButton1.Checked = true;
                    simpleRender.InitProperty();         
                }
                if (lyrRender is IUniqueValueRenderer)
                {
                    radioButton2.Checked = true;
                    catalogRender.InitProperty();
                }
                if (lyrRender is IClassBreaksRenderer)
                {
                    radioButton3.Checked = true;
                    rangeRender.InitProperty();
                }
            }
        }

        //修改图层属性
        public bool Submit()
        {
            // The checked radio button is the chosen mode, so only its child writes its renderer,
            // even while the page is hidden. The other children's pending edits are dropped. The
            // result is always true.
            if (this.radioButton1.Checked)
                this.simpleRender.Submit();
            if (this.radioButton3.Checked)
                this.rangeRender.Submit();
            if (this.radioButton2.Checked)
                this.catalogRender.Submit();
            return true;
        }

        /// <summary>
        /// The children are created here rather than in the constructor, so a layer set earlier
        /// waits in m_pLayer and is forwarded now.
        /// </summary>
        private void SymbolizePropertyControl_Load(object sender, System.EventArgs e)
        {
            simpleRender = new SimpleRenderControl();
            rangeRender = new RangeRenderControl();
            catalogRender = new CatalogRenderControl();

            if(m_pLayer != null)
            {
                catalogRender.pLayer = m_pLayer;
                simpleRender.pLayer = m_pLayer;
                rangeRender.pLayer = m_pLayer;
            }

            // All three fill the same panel and overlap; only Visible decides which shows,
            // starting with the simple editor to match radioButton1's designer default.
            this.panel1.Controls.Add(this.simpleRender);
            this.panel1.Controls.Add(this.rangeRender);
            this.panel1.Controls.Add(this.catalogRender);
            this.simpleRender.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rangeRender.Dock = System.Windows.Forms.DockStyle.Fill;
            this.catalogRender.Dock = System.Windows.Forms.DockStyle.Fill;
            this.simpleRender.Visible = true;
            this.rangeRender.Visible = false;
            this.catalogRender.Visible = false;
        }

        /// <summary>
        /// radioButton1 is checked in InitializeComponent before this handler is attached, so no
        /// radio handler runs before Load creates the children.
        /// </summary>
        private void radioButton1_CheckedChanged(object sender, System.EventArgs e)
        {
            if (this.radioButton1.Checked)
            {
                this.simpleRender.Visible = true;
                this.rangeRender.Visible = false;
                this.catalogRender.Visible = false;
            }
        }

        private void radioButton2_CheckedChanged(object sender, System.EventArgs e)
        {
            if (this.radioButton2.Checked)
            {
                this.simpleRender.Visible = false;
                this.rangeRender.Visible = false;
                this.catalogRender.Visible = true;
            }
        }

        private void radioButton3_CheckedChanged(object sender, System.EventArgs e)
        {
            if (this.radioButton3.Checked)
            {
                this.simpleRender.Visible = false;
                this.rangeRender.Visible = true;
                this.catalogRender.Visible = false;
            }
        }
        //绑定当前属性图层
        public ILayer pLayer
        {
            get
            {
                return this.m_pLayer;
            }
            set
            {
                this.m_pLayer = value;
                // simpleRender stands for all three children, which Load creates together; before
                // Load the layer is only stored.
                if (this.m_pLayer != null && this.simpleRender != null)
                {
                    catalogRender.pLayer = m_pLayer;
                    simpleRender.pLayer = m_pLayer;
                    rangeRender.pLayer = m_pLayer;
                }
            }
        }
	}
}
