/*
 * Fills one Style with font, colours, a whole border with a heavier bottom side, margin, padding,
 * cursor and custom rules, then writes it to the console as a CSS rule through a RendererBase
 * subclass. It then puts two keyed items in a collection and finds the second by its key written
 * in other letter case.
 */
using System;
using System.Drawing;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Infragistics.WebUI.Shared.Example
{
    /// <summary>
    /// Writes one CSS rule for its Style with the indenting helpers.
    /// </summary>
    class CssRenderer : RendererBase
    {
        public Style Style = new Style();

        public override void VisitObjects(HtmlTextWriter output)
        {
            iwl(".box {");
            indent();
            // Passing a newline as the separator and then splitting on it, with empty pieces
            // dropped and each piece trimmed, puts each group of declarations on its own indented
            // line.
            foreach (string rule in writeStyles(Style, "\n").Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries))
                iwl(rule.Trim());
            outdent();
            iwl("}");
        }
    }

    /// <summary>
    /// A keyed collection that refuses a second item with the same key.
    /// </summary>
    class Items : KeyedObjectCollectionBase
    {
        public override bool IsReadOnly { get { return false; } }

        public int Add(KeyedObjectBase item)
        {
            // The check runs before InternalAdd, so a clashing key throws and the collection is
            // left unchanged.
            ValidateKeyDoesNotExist(item.Key);
            return InternalAdd(item);
        }

        public IKeyedObject this[string key] { get { return GetItem(key); } }
    }

    class Program
    {
        static void Main()
        {
            CssRenderer renderer = new CssRenderer();
            Style style = renderer.Style;
            style.Font.Names = new string[] { "Verdana", "Arial" };
            style.Font.Bold = true;
            style.BackColor = Color.LightYellow;
            style.ForeColor = Color.Navy;
            style.BorderStyle = BorderStyle.Solid;
            style.BorderWidth = Unit.Pixel(1);
            style.BorderColor = Color.Gray;
            // Only the bottom side is set here; the other sides keep the whole border's 1px gray.
            style.BorderDetails.WidthBottom = Unit.Pixel(3);
            style.BorderDetails.ColorBottom = Color.Navy;
            style.Margin.Top = Unit.Pixel(10);
            style.Padding.Left = Unit.Pixel(4);
            style.Padding.Right = Unit.Pixel(4);
            style.Cursor = Cursor.Pointer;
            style.CustomRules = "text-align:center;white-space:nowrap";

            HtmlTextWriter output = new HtmlTextWriter(Console.Out);
            renderer.Render(output);
            // Flushing pushes the rule to the console before the next line is written straight to
            // Console.Out.
            output.Flush();

            Items items = new Items();
            KeyedObjectBase first = new KeyedObjectBase();
            first.Key = "First";
            KeyedObjectBase second = new KeyedObjectBase();
            second.Key = "Second";
            items.Add(first);
            items.Add(second);
            // Keys are matched without regard to case, so "SECOND" finds the item keyed "Second":
            // the count is 2 and the index is 1.
            Console.WriteLine("items: " + items.Count + ", \"SECOND\" is at " + items.IndexOf("SECOND")
                + ", found: " + (items["SECOND"] == second));
        }
    }
}
