/*
 * Builds an eight-row attribute table and wraps it as a polygon feature class in a layer that
 * starts with one simple symbol. It then hosts a SymbolizePropertyControl for that layer in a
 * modal dialog. The page receives the layer first and reads its properties when the control loads.
 * OK and Apply both call Submit and then print which renderer the layer now holds, while Cancel
 * closes the dialog without submitting.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using SolteFen.Underground.PrireNo;

namespace Example
{
    /// <summary>
    /// 示例：宿主程序的部分。建一个面图层，在对话框中显示符号化属性页，应用后打印图层的渲染器
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main()
        {
            // Two text and two numeric columns. KIND has four distinct values (住宅 three times, 商业
            // and 工业 twice each, 绿地 once), while FLOORS and AREA each have eight distinct values,
            // so a value-range classification can make at most eight classes.
            DataTable pTable = new DataTable();
            pTable.Columns.Add("NAME", typeof(string));
            pTable.Columns.Add("KIND", typeof(string));
            pTable.Columns.Add("FLOORS", typeof(int));
            pTable.Columns.Add("AREA", typeof(double));
            pTable.Rows.Add("东一", "住宅", 6, 120.5);
            pTable.Rows.Add("东二", "住宅", 18, 860.0);
            pTable.Rows.Add("西一", "商业", 3, 410.2);
            pTable.Rows.Add("西二", "商业", 5, 95.8);
            pTable.Rows.Add("南一", "工业", 1, 1520.0);
            pTable.Rows.Add("南二", "住宅", 11, 333.3);
            pTable.Rows.Add("北一", "绿地", 0, 2400.0);
            pTable.Rows.Add("北二", "工业", 2, 760.4);

            // A newly added layer draws all its features with one symbol.
            IGeoFeatureLayer pLayer = new FeatureLayerClass();
            pLayer.FeatureClass = new FeatureClassClass(pTable, esriGeometryType.esriGeometryPolygon);
            ISimpleRenderer pRender = new SimpleRendererClass();
            pRender.Symbol = RenderClass.CreateSymbol(pLayer, Utils.GetRGBColor(200, 220, 160));
            pLayer.Renderer = pRender as IFeatureRenderer;

            SymbolizePropertyControl pControl = new SymbolizePropertyControl();
            IPropertyPage pPage = pControl;
            // The layer goes to the page before the dialog is shown; its properties are read only
            // later, in InitProperty at Load.
            pPage.pLayer = pLayer;
            // Subscribed after the page's own Load handler, so InitProperty runs after it.
            pControl.Load += delegate { pPage.InitProperty(); };

            Form pDialog = new Form();
            pDialog.Text = "图层属性";
            pDialog.ClientSize = new Size(440, 340);
            pDialog.Controls.Add(pControl);
            // Buttons sit at x = 184, 268 and 352, each 76 wide with 8 pixels between; the last
            // ends at 428, 12 short of the 440-wide client area.
            Button btnOK = AddButton(pDialog, "确定", 184);
            Button btnApply = AddButton(pDialog, "应用", 268);
            Button btnCancel = AddButton(pDialog, "取消", 352);
            // OK's Click handler still runs before the modal dialog closes. Cancel closes with no
            // submit, and Apply, which has no DialogResult, submits and leaves the dialog open.
            btnOK.DialogResult = DialogResult.OK;
            btnCancel.DialogResult = DialogResult.Cancel;
            pDialog.AcceptButton = btnOK;
            pDialog.CancelButton = btnCancel;
            // Printing the renderer stands in for the map redraw.
            EventHandler pSubmit = delegate
            {
                pPage.Submit();
                Console.WriteLine(Describe(pLayer.Renderer));
            };
            // One shared handler, so Apply followed by OK submits twice.
            btnOK.Click += pSubmit;
            btnApply.Click += pSubmit;
            pDialog.ShowDialog();
        }

        private static Button AddButton(Form pDialog, string strText, int iLeft)
        {
            Button pButton = new Button();
            pButton.Text = strText;
            pButton.Location = new Point(iLeft, 308);
            pButton.Size = new Size(76, 24);
            pDialog.Controls.Add(pButton);
            return pButton;
        }

        //渲染器的种类、字段及值或分级
        private static string Describe(IFeatureRenderer pRenderer)
        {
            // Unique values are tested first, then class breaks, and anything else falls through
            // to the single-symbol case. Class breaks print the minimum and then each upper bound,
            // e.g. 95.8 | 671.85 | 1247.9 | 1823.95 | 2400 for four equal intervals of AREA.
            IUniqueValueRenderer pUnique = pRenderer as IUniqueValueRenderer;
            if (pUnique != null)
            {
                string strValues = "";
                for (int i = 0; i < pUnique.ValueCount; i++)
                    strValues += (i > 0 ? ", " : "") + pUnique.get_Value(i);
                return "按类别符号 " + pUnique.get_Field(0) + ": " + strValues;
            }
            IClassBreaksRenderer pBreaks = pRenderer as IClassBreaksRenderer;
            if (pBreaks != null)
            {
                string strBreaks = pBreaks.MinimumBreak.ToString();
                for (int i = 0; i < pBreaks.BreakCount; i++)
                    strBreaks += " | " + pBreaks.get_Break(i);
                return "按值范围符号 " + pBreaks.Field + ": " + strBreaks;
            }
            ISimpleRenderer pSimple = pRenderer as ISimpleRenderer;
            // The fill cast matches the polygon layer built in Main.
            Color pColor = ColorTranslator.FromOle(((IFillSymbol)pSimple.Symbol).Color.RGB);
            return "单一符号 RGB(" + pColor.R + ", " + pColor.G + ", " + pColor.B + ")";
        }
    }
}
