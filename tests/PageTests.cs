/*
 * Drives the symbolize property page on a shown Form. Pages builds a one-field feature layer from
 * a DataTable, opens the page as a host would, and finds child controls by name. Each test gives
 * the layer a renderer, opens the page and picks an editor by its radio button. It then calls
 * Submit and checks which renderer the layer carries, and reopens the page to see that renderer
 * read back. The tests share Application.OpenForms and the message loop, so parallel test runs are
 * turned off for the whole assembly.
 */
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using SolteFen.Underground.PrireNo;
using SymbolSelector;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Pages
{
    /// <summary>A layer of one field "V", a feature a value.</summary>
    public static IGeoFeatureLayer Layer(esriGeometryType shape, string field, params object[] values)
    {
        DataTable table = new DataTable();
        // The column type follows the first value, so ints, doubles and strings each give a field
        // of their own type. With no values the column is double and the table has no rows.
        table.Columns.Add(field, values.Length > 0 ? values[0].GetType() : typeof(double));
        foreach (object value in values)
            table.Rows.Add(value);
        return new FeatureLayerClass { FeatureClass = new FeatureClassClass(table, shape) };
    }

    /// <summary>The page as the example joins it: pLayer, then InitProperty after the page's Load.</summary>
    public static SymbolizePropertyControl Open(ILayer layer)
    {
        SymbolizePropertyControl page = new SymbolizePropertyControl();
        IPropertyPage property = page;
        property.pLayer = layer;
        // Load is raised by dialog.Show() below, so by the time Open returns the page has already
        // read the layer.
        page.Load += delegate { property.InitProperty(); };
        Form dialog = new Form();
        dialog.Controls.Add(page);
        // Show, not ShowDialog, so Open returns and the test keeps control; each test disposes the
        // form through FindForm when it is done.
        dialog.Show();
        return page;
    }

    public static T Find<T>(Control parent, string name) where T : Control
    {
        // Searches all descendants. An unknown name gives an empty array, so [0] throws
        // IndexOutOfRangeException and the test fails at the lookup.
        return (T)parent.Controls.Find(name, true)[0];
    }

    public static ListView List(Control page, string editor)
    {
        // Each editor holds its own listView1, so the search is first narrowed to the named
        // editor.
        return Find<ListView>(Find<Control>(page, editor), "listView1");
    }
}

/// <summary>
/// Implements ILayer with no members, so the page meets a layer that is not an IGeoFeatureLayer.
/// </summary>
class NotAFeatureLayer : ILayer { }

public class PageTests
{
    [Fact]
    public void PageOpensOnTheLayersEditorAndSubmitsOnlyTheChosenOne()
    {
        IGeoFeatureLayer layer = Pages.Layer(esriGeometryType.esriGeometryPolygon, "V", 1.0, 2.0, 5.0);
        // Values 1, 2 and 5 are split into two equal-interval classes (method 0). The layer
        // therefore starts with a class-breaks renderer, which should open the page on the range
        // editor with two rows.
        layer.Renderer = RenderClass.ClassifyRenderer(layer, "V", 2, 0, Color.Blue, Color.Red);
        SymbolizePropertyControl page = Pages.Open(layer);
        Assert.True(Pages.Find<RadioButton>(page, "radioButton3").Checked);
        Assert.True(Pages.Find<Control>(page, "RangeRenderControl").Visible);
        Assert.Equal(2, Pages.List(page, "RangeRenderControl").Items.Count);

        // Switching to the simple editor hides the range editor and puts a preview image on
        // btnSymbol.
        Pages.Find<RadioButton>(page, "radioButton1").Checked = true;
        Assert.False(Pages.Find<Control>(page, "RangeRenderControl").Visible);
        Assert.NotNull(Pages.Find<Button>(page, "btnSymbol").Image);
        // The host may submit while the page is hidden, e.g. behind another tab.
        page.Hide();
        ((IPropertyPage)page).Submit();
        // On a polygon layer the simple renderer gets a fill symbol, even though Submit ran while
        // the page was hidden.
        Assert.IsAssignableFrom<IFillSymbol>(((ISimpleRenderer)layer.Renderer).Symbol);
        page.FindForm().Dispose();

        page = Pages.Open(new NotAFeatureLayer());
        // A layer that is not a feature layer falls back to the simple editor, and Submit still
        // returns true.
        Assert.True(Pages.Find<RadioButton>(page, "radioButton1").Checked);
        Assert.True(((IPropertyPage)page).Submit());
        page.FindForm().Dispose();
    }

    [Fact]
    public void CategoriesListEachValueWithItsCountAndReopen()
    {
        // Strings b, a, b, c give three distinct values, with b appearing twice.
        IGeoFeatureLayer layer = Pages.Layer(esriGeometryType.esriGeometryPolygon, "KIND", "b", "a", "b", "c");
        ISimpleRenderer simple = new SimpleRendererClass { Symbol = new SimpleFillSymbolClass() };
        layer.Renderer = (IFeatureRenderer)simple;
        SymbolizePropertyControl page = Pages.Open(layer);
        Pages.Find<RadioButton>(page, "radioButton2").Checked = true;
        // Applying before a field is chosen keeps the layer's renderer.
        ((IPropertyPage)page).Submit();
        Assert.Same(simple, layer.Renderer);

        // Setting SelectedItem in code raises the same selection events a user would, so the
        // editor fills its list without any click.
        Pages.Find<ComboBox>(Pages.Find<Control>(page, "CatalogRenderControl"), "cmbValueField").SelectedItem = "KIND";
        // Column 0 holds the value and column 1 its feature count. The rows come out sorted, not
        // in the table's order b, a, b, c.
        string[] rows = Pages.List(page, "CatalogRenderControl").Items.Cast<ListViewItem>().Select(i => i.Text + " " + i.SubItems[1].Text).ToArray();
        Assert.Equal(new[] { "a 1", "b 2", "c 1" }, rows);
        ((IPropertyPage)page).Submit();
        IUniqueValueRenderer unique = (IUniqueValueRenderer)layer.Renderer;
        Assert.Equal(new[] { "a", "b", "c" }, Enumerable.Range(0, unique.ValueCount).Select(unique.get_Value));
        // Kept so that, after reopening, the test can check that the page reuses the layer's
        // symbols instead of making new ones.
        ISymbol symbolOfB = unique.get_Symbol("b");
        page.FindForm().Dispose();

        page = Pages.Open(layer);
        // Reopening reads the unique-value renderer back and selects the category editor with all
        // three values.
        Assert.True(Pages.Find<RadioButton>(page, "radioButton2").Checked);
        Assert.Equal(3, Pages.List(page, "CatalogRenderControl").Items.Count);
        ((IPropertyPage)page).Submit();
        Assert.Same(symbolOfB, ((IUniqueValueRenderer)layer.Renderer).get_Symbol("b"));
        page.FindForm().Dispose();
    }

    [Fact]
    public void RangesCountTheirFeaturesAndKeepTheRampColours()
    {
        // Ten integers 1 to 10 on a line layer, so the classes get line symbols.
        IGeoFeatureLayer layer = Pages.Layer(esriGeometryType.esriGeometryPolyline, "V", 1, 2, 3, 4, 5, 6, 7, 8, 9, 10);
        layer.Renderer = new SimpleRendererClass { Symbol = new SimpleLineSymbolClass() };
        SymbolizePropertyControl page = Pages.Open(layer);
        Pages.Find<RadioButton>(page, "radioButton3").Checked = true;
        Control range = Pages.Find<Control>(page, "RangeRenderControl");
        Pages.Find<ComboBox>(range, "cmbValueField").SelectedItem = "V";
        Pages.Find<ComboBox>(range, "cmbTypeNum").SelectedItem = 5;
        ((IPropertyPage)page).Submit();

        IClassBreaksRenderer renderer = (IClassBreaksRenderer)layer.Renderer;
        ListView list = Pages.List(page, "RangeRenderControl");
        Assert.Equal(5, renderer.BreakCount);
        Assert.Equal(5, list.Items.Count);
        // Column 2 holds each class's feature count, and the counts add up to the layer's ten
        // features.
        Assert.Equal(10, list.Items.Cast<ListViewItem>().Sum(i => int.Parse(i.SubItems[2].Text)));
        // Read back from the drawn classes: the designer's start colour and red.
        Assert.Equal(ColorTranslator.ToOle(Color.FromArgb(255, 192, 192)), ((ILineSymbol)renderer.get_Symbol(0)).Color.RGB);
        Assert.Equal(ColorTranslator.ToOle(Color.Red), ((ILineSymbol)renderer.get_Symbol(4)).Color.RGB);
        page.FindForm().Dispose();

        // Reopened and applied unchanged, the layer keeps its classes.
        page = Pages.Open(layer);
        ((IPropertyPage)page).Submit();
        // Submitting with nothing changed leaves the very same renderer object on the layer.
        Assert.Same(renderer, layer.Renderer);
        page.FindForm().Dispose();
    }

    [Fact]
    public void SymbolButtonOpensTheSelectorWhichEditsACopyOnlyWhenConfirmed()
    {
        // The original size-8 symbol is checked at the end to show that the selector never edits
        // it.
        SimpleMarkerSymbolClass old = new SimpleMarkerSymbolClass { Size = 8 };
        IGeoFeatureLayer layer = Pages.Layer(esriGeometryType.esriGeometryPoint, "V", 1.0);
        layer.Renderer = new SimpleRendererClass { Symbol = old };
        SymbolizePropertyControl page = Pages.Open(layer);
        foreach (string button in new[] { "btnCancel", "btnOK" })
        {
            // A user on the dialog: the timer ticks in its modal loop.
            Timer timer = new Timer { Interval = 50 };
            // The click below blocks inside the selector's modal loop, so the timer acts for the
            // user. It returns early on each tick until a selector form is open.
            timer.Tick += delegate
            {
                ISymbolSelector selector = Application.OpenForms.OfType<ISymbolSelector>().FirstOrDefault();
                if (selector == null)
                    return;
                // Stopped first, so a later tick cannot act on the closed dialog or on the next
                // round's selector.
                timer.Stop();
                Pages.Find<NumericUpDown>(selector, "nudSize").Value = 12;
                Pages.Find<Button>(selector, button).PerformClick();
            };
            timer.Start();
            Pages.Find<Button>(page, "btnSymbol").PerformClick();
            ((IPropertyPage)page).Submit();
            // After Cancel the layer keeps size 8; after OK it gets 12. The OK round starts from
            // the 8 that Cancel left.
            Assert.Equal(button == "btnOK" ? 12 : 8, ((IMarkerSymbol)((ISimpleRenderer)layer.Renderer).Symbol).Size);
        }
        // Even after OK the original object still has size 8, so the renderer holds a copy.
        Assert.Equal(8, old.Size);
        page.FindForm().Dispose();
    }
}
