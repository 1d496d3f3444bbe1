/*
 * Checks the CSS and HTML written by a RendererBase subclass that opens up its protected helpers.
 * writeStyles should turn a Style into one line of declarations. WriteBorder should either
 * collapse a border to single values or list four per-side values. DrawText should wrap text in a
 * font element, and RenderAttributes should copy a control's inline style. A final test checks
 * that a Style's view state carries its Margin, Padding and BorderDetails, whether they were made
 * before or after tracking began.
 */
using System.Drawing;
using System.IO;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;
using Xunit;

namespace Infragistics.WebUI.Shared.Tests
{
    public class RendererTests
    {
        // The caller's part: writes one CSS rule for its Style.
        private class CssRenderer : RendererBase
        {
            public Style Style = new Style();

            public override void VisitObjects(HtmlTextWriter output)
            {
                iwl(".item {");
                indent();
                // An empty separator keeps every declaration on the one indented line that the
                // expected strings hold.
                iwl(writeStyles(Style, ""));
                outdent();
                iwl("}");
            }

            public string Border(System.Web.UI.WebControls.Style style, BorderDetails bd, bool onePixel)
            {
                StringBuilder str = new StringBuilder();
                // WriteBorder returns false when it writes nothing, which shows up here as null.
                return WriteBorder(str, style, bd, onePixel) ? str.ToString() : null;
            }

            public void Text(Style style, string text) { DrawText(style, text); }

            public string Attributes(WebControl control)
            {
                StringBuilder str = new StringBuilder();
                RenderAttributes(str, control);
                return str.ToString();
            }
        }

        private static string Render(CssRenderer renderer)
        {
            StringWriter text = new StringWriter();
            // A fixed newline keeps the expected strings the same on every platform.
            text.NewLine = "\n";
            renderer.Render(new HtmlTextWriter(text));
            return text.ToString();
        }

        [Fact]
        public void StyleIsWrittenAsCss()
        {
            CssRenderer renderer = new CssRenderer();
            Style style = renderer.Style;
            style.Font.Names = new string[] { "Arial" };
            style.Font.Bold = true;
            style.BackColor = Color.Red;
            style.ForeColor = Color.FromArgb(0x12, 0x34, 0x56);
            style.Width = Unit.Pixel(100);
            style.Height = Unit.Pixel(20);
            style.Margin.Top = Unit.Pixel(5);
            style.Margin.Left = Unit.Pixel(2);
            style.Padding.Bottom = Unit.Pixel(1);
            style.Cursor = Cursor.Pointer;
            style.BackgroundImage = "bg.png";
            style.CustomRules = "a:1;;b:2;";

            // The margin shorthand lists top, right, bottom and left, writing 0 for unset sides,
            // giving 5px 0 0 2px. Empty pieces of CustomRules are dropped, so a:1;;b:2; yields
            // a:1; and b:2;.
            Assert.Equal(".item {\n\tfont-family:Arial;font-weight:bold; background-color:Red; color:#123456; width:100px; height:20px;"
                + "margin:5px 0 0 2px;padding:0 0 1px 0; cursor:Pointer; background-image:url(bg.png); a:1; b:2;\n}\n", Render(renderer));

            // A first name too short to write must not take the font-family prefix with it.
            renderer.Style = new Style();
            renderer.Style.Font.Names = new string[] { "X", "Arial" };
            Assert.Equal(".item {\n\tfont-family:Arial;\n}\n", Render(renderer));
        }

        [Fact]
        public void BorderIsWrittenPerSide()
        {
            CssRenderer renderer = new CssRenderer();
            System.Web.UI.WebControls.Style style = new System.Web.UI.WebControls.Style();
            style.BorderStyle = BorderStyle.Dashed;
            style.BorderWidth = Unit.Pixel(2);
            style.BorderColor = Color.Blue;
            // Without per-side details, each property has one value.
            Assert.Equal("border-width:2px;border-style:Dashed;border-color:Blue;", renderer.Border(style, null, false));

            // A Style of this library brings its own BorderDetails.
            Style own = new Style();
            own.CopyFrom(style);
            own.BorderDetails.WidthBottom = Unit.Pixel(3);
            own.BorderDetails.StyleLeft = BorderStyle.Dotted;
            own.BorderDetails.ColorRight = Color.Red;
            // Per-side values come in the order top, right, bottom, left, and each unset side
            // falls back to the whole border, so only the bottom width, the left style and the
            // right colour change.
            Assert.Equal("border-width:2px 2px 3px 2px;border-style:Dashed Dashed Dashed Dotted;border-color:Blue Red Blue Blue;",
                renderer.Border(own, null, false));

            // Sides that agree replace the values of the whole border.
            BorderDetails same = new BorderDetails();
            same.StyleTop = same.StyleRight = same.StyleBottom = same.StyleLeft = BorderStyle.Double;
            same.ColorTop = same.ColorRight = same.ColorBottom = same.ColorLeft = Color.Green;
            // Widths stay unset in same, so the whole border's 2px is kept.
            Assert.Equal("border-width:2px;border-style:Double;border-color:Green;", renderer.Border(style, same, false));

            style.BorderStyle = BorderStyle.None;
            // A border style of None writes no border at all.
            Assert.Null(renderer.Border(style, null, false));
            // With onePixel set, an empty Style gets a 1px solid gray border.
            Assert.Equal("border-width:1px;border-style:Solid;border-color:Gray;", renderer.Border(new Style(), null, true));
        }

        [Fact]
        public void TextAndAttributes()
        {
            CssRenderer renderer = new CssRenderer();
            StringWriter text = new StringWriter();
            // DrawText writes to the renderer's o writer, so o is pointed at the captured text
            // first.
            renderer.o = new HtmlTextWriter(text);

            Style style = new Style();
            style.Font.Size = FontUnit.Point(10);
            renderer.Text(style, "");
            // Empty text is written as a non-breaking space.
            Assert.Equal("<font style=\"font-size:10pt;\"> &nbsp; </font>", text.ToString());

            text.GetStringBuilder().Clear();
            style.Font.Names = new string[] { "Arial" };
            style.Font.Bold = style.Font.Italic = true;
            style.ForeColor = Color.Red;
            renderer.Text(style, "Hi");
            // Bold and italic become nested b and i elements around the text, and the font name
            // appears both as the face attribute and in the inline style.
            Assert.Equal("<font face=\"Arial\" style=\"font-size:10pt;color:Red;font-face:Arial;\"><b><i> Hi </i></b></font>", text.ToString());

            WebControl control = new WebControl(HtmlTextWriterTag.Span);
            control.Style["color"] = "red";
            Assert.Equal("color:red;", renderer.Attributes(control));
        }

        [Fact]
        public void StyleViewStateCarriesItsParts()
        {
            Style style = new Style();
            // Padding is made before tracking starts, Margin and BorderDetails after.
            style.Padding.ToString();
            ((IStateManager)style).TrackViewState();
            style.Margin.Top = Unit.Pixel(4);
            style.Padding.Left = Unit.Pixel(3);
            style.BorderDetails.StyleTop = BorderStyle.Groove;
            style.Cursor = Cursor.Move;
            style.BackColor = Color.Blue;

            Style loaded = new Style();
            ((IStateManager)loaded).LoadViewState(((IStateManager)style).SaveViewState());

            // Padding got tracking from Style's TrackViewState, while Margin and BorderDetails got
            // it from being made while tracking was on. Each of the four parts of the saved array
            // is then loaded back.
            Assert.Equal(Unit.Pixel(4), loaded.Margin.Top);
            Assert.Equal(Unit.Pixel(3), loaded.Padding.Left);
            Assert.Equal(BorderStyle.Groove, loaded.BorderDetails.StyleTop);
            Assert.Equal(Cursor.Move, loaded.Cursor);
            Assert.Equal(Color.Blue, loaded.BackColor);
        }
    }
}
