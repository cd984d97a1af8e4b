/*
 * Edits a copy of one symbol in a modal form. SelectSymbol clones the symbol, sorts it as a
 * marker, line or fill, fills in the size box and preview, and shows the form. The size and colour
 * handlers change that clone in place and redraw the preview. Callers should read
 * m_pSelectedSymbol only when SelectSymbol returned true, since it holds the clone even after
 * Cancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.esriSystem;
using SolteFen.Underground.PrireNo;

namespace SymbolSelector
{
    /// <summary>
    /// 符号选择器：修改符号副本的颜色与大小
    /// </summary>
    public class ISymbolSelector : System.Windows.Forms.Form
    {
        /// <summary>
        /// 选中的符号（确定后为修改后的副本）
        /// </summary>
        public ISymbol m_pSelectedSymbol = null;
        private IMarkerSymbol m_pMarkerSym = null;
        private ILineSymbol m_pLineSym = null;
        private IFillSymbol m_pFillSym = null;

        /// <summary>
        /// 构造函数
        /// </summary>
        public ISymbolSelector()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 选择符号
        /// </summary>
        /// <param name="pSym">原符号，不被修改</param>
        /// <returns>是否确定</returns>
        public bool SelectSymbol(ISymbol pSym)
        {
            // Edits go to the clone, so the caller's symbol is unchanged whatever button closes
            // the form.
            m_pSelectedSymbol = (ISymbol)((IClone)pSym).Clone();
            m_pMarkerSym = m_pSelectedSymbol as IMarkerSymbol;
            m_pLineSym = m_pSelectedSymbol as ILineSymbol;
            m_pFillSym = m_pSelectedSymbol as IFillSymbol;
            // Fills have no size.
            nudSize.Enabled = m_pMarkerSym != null || m_pLineSym != null;
            // Setting Value raises nudSize_ValueChanged, which writes the same size back and
            // redraws. Value must lie within the box's default range of 0 to 100; for a fill, the
            // box keeps its previous number.
            if (m_pMarkerSym != null)
                nudSize.Value = (decimal)m_pMarkerSym.Size;
            else if (m_pLineSym != null)
                nudSize.Value = (decimal)m_pLineSym.Width;
            Utils.DrawSym(m_pSelectedSymbol, picPreview);
            // True only from OK, whether clicked or reached by Enter through AcceptButton.
            return this.ShowDialog() == DialogResult.OK;
        }

        private void nudSize_ValueChanged(object sender, System.EventArgs e)
        {
            if (m_pMarkerSym != null)
                m_pMarkerSym.Size = (double)nudSize.Value;
            else if (m_pLineSym != null)
                m_pLineSym.Width = (double)nudSize.Value;
            Utils.DrawSym(m_pSelectedSymbol, picPreview);
        }

        private void btnColor_Click(object sender, System.EventArgs e)
        {
            // Marker is checked first, then line, then fill — the same order that
            // nudSize_ValueChanged uses.
            IColor pColor = m_pMarkerSym != null ? m_pMarkerSym.Color : m_pLineSym != null ? m_pLineSym.Color : m_pFillSym.Color;
            // IColor.RGB and an OLE colour share one layout: red + green×256 + blue×65536.
            colorDialog1.Color = ColorTranslator.FromOle(pColor.RGB);
            if (DialogResult.OK != colorDialog1.ShowDialog())
                return;
            // Only red, green and blue are taken from the dialog's colour.
            IRgbColor pNewColor = Utils.GetRGBColor(colorDialog1.Color.R, colorDialog1.Color.G, colorDialog1.Color.B);
            if (m_pMarkerSym != null)
                m_pMarkerSym.Color = pNewColor;
            else if (m_pLineSym != null)
                m_pLineSym.Color = pNewColor;
            else
                m_pFillSym.Color = pNewColor;
            Utils.DrawSym(m_pSelectedSymbol, picPreview);
        }

        #region 组件设计器生成的代码
        private void InitializeComponent()
        {
            this.picPreview = new System.Windows.Forms.PictureBox();
            this.btnColor = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.nudSize = new System.Windows.Forms.NumericUpDown();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.SuspendLayout();
            // 
            // picPreview
            // 
            this.picPreview.Location = new System.Drawing.Point(12, 12);
            this.picPreview.Name = "picPreview";
            this.picPreview.Size = new System.Drawing.Size(120, 80);
            this.picPreview.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            // 
            // btnColor
            // 
            this.btnColor.Location = new System.Drawing.Point(148, 12);
            this.btnColor.Name = "btnColor";
            this.btnColor.Size = new System.Drawing.Size(96, 24);
            this.btnColor.Text = "颜色";
            this.btnColor.Click += new System.EventHandler(this.btnColor_Click);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(148, 48);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(40, 16);
            this.label1.Text = "大小";
            // 
            // nudSize
            // 
            this.nudSize.Location = new System.Drawing.Point(188, 46);
            this.nudSize.Name = "nudSize";
            this.nudSize.Size = new System.Drawing.Size(56, 20);
            this.nudSize.ValueChanged += new System.EventHandler(this.nudSize_ValueChanged);
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(92, 104);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(72, 24);
            this.btnOK.Text = "确定";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(172, 104);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(72, 24);
            this.btnCancel.Text = "取消";
            // 
            // ISymbolSelector
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(256, 140);
            this.Controls.Add(this.picPreview);
            this.Controls.Add(this.btnColor);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.nudSize);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ISymbolSelector";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "符号选择器";
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.PictureBox picPreview;
        private System.Windows.Forms.Button btnColor;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown nudSize;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.ColorDialog colorDialog1;
    }
}
