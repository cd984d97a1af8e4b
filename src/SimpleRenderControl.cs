/*
 * Edits one symbol for all of a layer's features. Setting pLayer clears the pending symbol and
 * reloads it, and InitProperty shows it on the button. The button opens ISymbolSelector, and only
 * a confirmed choice replaces the pending symbol. Submit wraps that symbol in a new simple
 * renderer on the layer.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Carto;
using SymbolSelector;

namespace SolteFen.Underground.PrireNo
{
    /// <summary>
    /// 单一符号：图层的所有要素用同一个符号
    /// </summary>
    public class SimpleRenderControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// m_pSymbol is the pending symbol. The layer keeps its own renderer until Submit.
        /// </summary>
        private IGeoFeatureLayer pGeoFtrLayer = null;
        private ISymbol m_pSymbol = null;

        /// <summary>
        /// 构造函数
        /// </summary>
        public SimpleRenderControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 修改图层属性
        /// </summary>
        /// <returns></returns>
        public bool Submit()
        {
            if (this.pGeoFtrLayer != null && this.m_pSymbol != null)
            {
                // A new renderer is built each time. The selector edits a clone, so a symbol taken
                // from the layer's renderer is not changed before Submit.
                ISimpleRenderer pRender = new SimpleRendererClass();
                pRender.Symbol = m_pSymbol;
                this.pGeoFtrLayer.Renderer = pRender as IFeatureRenderer;
            }
            // Always returns true; with no layer or no symbol, the layer keeps its renderer.
            return true;
        }

        /// <summary>
        /// 默认图层属性控制
        /// </summary>
        public void InitProperty()
        {
            // The pending symbol, else the layer's single symbol, else a default one of its shape type.
            if (m_pSymbol == null)
            {
                ISimpleRenderer pRender = this.pGeoFtrLayer.Renderer as ISimpleRenderer;
                if (pRender != null)
                    m_pSymbol = pRender.Symbol;
                else
                    m_pSymbol = RenderClass.CreateSymbol(this.pGeoFtrLayer, Utils.GetRGBColor(120, 180, 240));
            }
            // The button doubles as the symbol preview.
            Utils.DrawSym(m_pSymbol, this.btnSymbol);
        }

        private void btnSymbol_Click(object sender, System.EventArgs e)
        {
            ISymbolSelector pSymbolSelector = new ISymbolSelector();
            if (pSymbolSelector.SelectSymbol(m_pSymbol))
            {
                m_pSymbol = pSymbolSelector.m_pSelectedSymbol;
                Utils.DrawSym(m_pSymbol, this.btnSymbol);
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
                pGeoFtrLayer = value as IGeoFeatureLayer;
                if (pGeoFtrLayer != null)
                {
                    // Cleared so that InitProperty reads the new layer rather than keeping the
                    // previous layer's pending symbol.
                    m_pSymbol = null;
                    InitProperty();
                }
            }
        }

        #region 组件设计器生成的代码
        private void InitializeComponent()
        {
            this.btnSymbol = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnSymbol
            // 
            this.btnSymbol.Location = new System.Drawing.Point(20, 20);
            this.btnSymbol.Name = "btnSymbol";
            this.btnSymbol.Size = new System.Drawing.Size(120, 32);
            this.btnSymbol.Text = "符号";
            this.btnSymbol.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnSymbol.Click += new System.EventHandler(this.btnSymbol_Click);
            // 
            // SimpleRenderControl
            // 
            this.Controls.Add(this.btnSymbol);
            this.Name = "SimpleRenderControl";
            this.Size = new System.Drawing.Size(432, 264);
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.Button btnSymbol;
    }
}
