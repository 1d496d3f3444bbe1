using System;
using System.Drawing;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Globalization;
using System.Text;

namespace Infragistics.WebUI.Shared
{
	/// <summary>
	/// Represents the abstract class used serialize all of the classes into a particulare format.
	/// </summary>
	public abstract class RendererBase
	{
		protected RendererBase()
		{
		}

		#region Abstract Method VisitObjects

		/// <summary>
		/// Visits all of the relevant properties of this control.
		/// </summary>
		public abstract void VisitObjects( HtmlTextWriter output );

		#endregion Abstract Method VisitObjects

        #region Fields

		/// <summary>
		/// Set by Render. Every write helper needs it, including the StringBuilder overloads that
		/// append o.NewLine, so call them only while rendering.
		/// </summary>
		public HtmlTextWriter o = null;

        /// <summary>
        /// Written once per indent level by wi.
        /// </summary>
        public string inchar = "\t";
        public string newLine = "\r\n";
		private int _level = 0;
        /// <summary>
        /// Scratch arrays reused by WriteBorder, indexed top, right, bottom, left. Calls on one
        /// renderer instance must not overlap.
        /// </summary>
        private Color [] colors = new Color [4];
        private Unit [] widths = new Unit [4];
        private BorderStyle [] styles = new BorderStyle [4];
        /// <summary>
        /// Cached widths used when a border width is not given.
        /// </summary>
        private Unit pixel0 = Unit.Pixel(0);
        private Unit pixel1 = Unit.Pixel(1);

        #endregion // Fields

        #region Rendering

		/// <summary>
		/// Actual serialization code.
		/// </summary>
		/// <param name="output">The writer to write code with.</param>
		public virtual void Render( HtmlTextWriter output )
		{
			// Must be set before VisitObjects, which writes through o.
			this.o = output;

			VisitObjects( output );
		}
        #endregion // Rendering

		/// <summary>
		/// Method that indents the text and writes it out to the writer.
		/// </summary>
        /// <param name="t">A <see cref="System.String"/> containing text to be written as indented text.</param>
		protected virtual void iw( string t )
		{
			// Writes the indentation, then the text, with no line break.
			wi( );
			o.Write(t);
		}

		/// <summary>
		/// Method that writes text without new line characters out to the writer.
		/// </summary>
        /// <param name="t">A <see cref="System.String"/> containing text to be written without new line characters.</param>
		protected virtual void w( string t )
		{
			o.Write(t);
		}
		
		/// <summary>
		/// Method that writes a line of text without indentation and with newline.
		/// </summary>
        /// <param name="t">A <see cref="System.String"/> containing text to be written as a line.</param>
        protected virtual void wl(string t)
		{
			// Ends with the writer's NewLine, not with the newLine field.
			o.Write(t);
			o.Write(o.NewLine);
		}

		/// <summary>
		/// Method that writes a line.
		/// </summary>
        protected virtual void wl()
		{
			o.Write(o.NewLine);
		}

        /// <summary>
		/// Method that writes a line of text without indentation and without newline by appending them to the end of a "sb" StringBuilder.
		/// </summary>
        /// <param name="sb">A <see cref="System.Text.StringBuilder"/> object to which to append the new line.</param>
        /// <param name="t">A <see cref="System.String"/> containing text to be written as a line.</param>
        protected virtual void wl(StringBuilder sb, string t)
		{
			sb.Append(t);
            sb.Append(o.NewLine);
        }

        /// <summary>
		/// Method that writes a line of text without indentation and without newline by appending them to the end of a "sb" StringBuilder.
        /// </summary>
        /// <param name="sb">A <see cref="System.Text.StringBuilder"/> object to which to append the new line.</param>
        protected virtual void wl(StringBuilder sb)
        {
            sb.Append(o.NewLine);
        }

        /// <summary>
		/// Method that writes a line of text with indentation and with newline.
		/// </summary>
        /// <param name="t">A <see cref="System.String"/> containing text to be written as a line.</param>
        protected virtual void iwl(string t)
		{
			wi();

			wl( t );
		}

        /// <summary>
		/// Method that writes a line of text with indentation and without newline by appending them to the end of a "sb" StringBuilder.
        /// </summary>
        /// <param name="sb">A <see cref="System.Text.StringBuilder"/> object to which to append the new line.</param>
        /// <param name="t">A <see cref="System.String"/> containing text to be written as a line.</param>
        protected virtual void iwl(StringBuilder sb, string t)
		{
			wi( sb );

			wl( sb, t );
		}

		/// <summary>
		/// Method that increases the indentation level of the text.
		/// </summary>
		protected virtual void indent()
		{
			_level++;
		}

		/// <summary>
		/// Method that decreases the indentation level of the text.
		/// </summary>
		protected virtual void outdent()
		{
			// There is no lower bound. A negative level writes no indentation, so indent and
			// outdent calls must pair.
			_level--;
		}

		/// <summary>
		/// Method that writes the proper indentation level out to the writer.
		/// </summary>
		protected virtual void wi()
		{
			for (int i = 0; i < _level; i++)
				o.Write(inchar);
		}

        /// <summary>
		/// Method that writes the proper indentation level out to a "sb" StringBuilder by a given number line of indentation characters.
        /// </summary>
        /// <param name="sb">A <see cref="System.Text.StringBuilder"/> object to which to append the new line.</param>
        protected virtual void wi(StringBuilder sb)
        {
            for (int i = 0; i < _level; i++)
                sb.Append(inchar);
        }

		/// <summary>
		/// Method that writes out text using format specification.
		/// </summary>
        /// <param name="t">A <see cref="System.String"/> containing text to format.</param>
		/// <param name="p">A <see cref="System.Object"/> array containing zero or more items to format.</param>
		protected virtual void wf(string t, params object[] p)
		{
			// t is a composite format string, so a literal brace must be doubled, e.g. "{{" for
			// "{".
			w(String.Format(t,p));
		}
        
        #region writeStyles
        /// <summary>
        /// Method that serializes a style into a <see cref="System.String"/> object using the Style -> CSS formatting rules.
        /// </summary>
        /// <param name="style">A <see cref="Infragistics.WebUI.Shared.Style"/> object instance.</param>
        /// <param name="newLine">A <see cref="System.String"/> containing new line characters.</param>
        /// <returns>A <see cref="System.String"/> object containing serialized styles.</returns>
        protected virtual string writeStyles(Style style, string newLine)
        {
            // The output order is font, background colour, border, colour, width, height, margin,
            // padding, cursor, background image, then custom rules. Each written part is followed
            // by newLine. A null style gives an empty string.
            StringBuilder sb = new StringBuilder();

            if (style == null) { return string.Empty; }

            if (!style.IsFontEmpty())
            {
                WriteFont(sb, style.Font);
                sb.Append(newLine);
            }

            if (style.BackColor != Color.Empty)
            {
                // Empty and Transparent both write no background-color.
                if (!style.BackColor.Equals(Color.Transparent))
                {
                    string c = this.writeColor(style.BackColor);

                    sb.Append(" background-color:");
                    sb.Append(c);
                    sb.Append(";");
                    sb.Append(newLine);
                }
            }

            if (this.WriteBorder(sb, style))
                sb.Append(newLine);

            if (style.ForeColor != Color.Empty)
            {
                if (!style.ForeColor.Equals(Color.Transparent))
                {
                    string c = this.writeColor(style.ForeColor);

                    sb.Append(" color:");
                    sb.Append(c);
                    sb.Append(";");
                    sb.Append(newLine);
                }
            }

            if (style.Width != Unit.Empty)
            {
                sb.Append(" width:");
                sb.Append(style.Width.ToString());
                sb.Append(";");
                sb.Append(newLine);
            }

            if (style.Height != Unit.Empty)
            {
                sb.Append(" height:");
                sb.Append(style.Height.ToString());
                sb.Append(";");
                sb.Append(newLine);
            }

            if (this.WriteRect(sb, style.Margin))
                sb.Append(newLine);
            
            if (this.WriteRect(sb, style.Padding))
                sb.Append(newLine);

            // Auto is left out; any other value is written as its enum name.
            if (style.Cursor != Infragistics.WebUI.Shared.Cursor.Auto)
            {
                sb.Append(" cursor:");
                sb.Append(style.Cursor.ToString());
                sb.Append(";");
                sb.Append(newLine);
            }

            if (style.BackgroundImage != null && style.BackgroundImage.Length > 0)
            {
                sb.Append(" background-image:url(");
                sb.Append(style.BackgroundImage);
                sb.Append(");");
                sb.Append(newLine);
            }

            // Split on ';' with empty pieces dropped, e.g. "a:1;;b:2;" gives " a:1;" and " b:2;".
            // The text itself is copied as given.
            if (style.CustomRules != null && style.CustomRules.Length > 0)
            {
                char[] c = { ';' };
                string[] toks = style.CustomRules.Split(c);

                for (int i = 0; i < toks.Length; i++)
                {
                    if (toks[i].Length > 0)
                    {
                        sb.Append(" ");
                        sb.Append(toks[i]);
                        sb.Append(";");
                        sb.Append(newLine);
                    }
                }
            }

            return sb.ToString();
        }
        #endregion // writeStyles

        #region WriteFont
        /// <summary>
        /// Method that writes out a FontInfo object serialized into a <see cref="System.String"/> object using the rules of CSS.
        /// </summary>
        /// <param name="font">A <see cref="System.Web.UI.WebControls.FontInfo"/> containing the font object.</param>
        /// <param name="newLine">A <see cref="System.String"/> containing newline characters.</param>
        /// <returns>A <see cref="System.String"/> object containing serialized styles.</returns>
        protected virtual string WriteFont(FontInfo font, string newLine)
        {
            StringBuilder sb = new StringBuilder();
            WriteFont(sb, font);
            sb.Append(newLine);
            return sb.ToString();
        }
        #endregion // WriteFont

        #region Public methods - General Purpose and/or Style Related
        /// <summary>
        /// Converts border style to string
        /// </summary>
        /// <param name="bs"></param>
        /// <returns></returns>
        protected string borderStyleToString(BorderStyle bs)
        {
            // Invariant culture keeps the enum name unchanged, e.g. "Dashed".
            return bs.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Method that stringizes a color object into its hexadecimal representation.
        /// </summary>
        /// <param name="color">A <see cref="System.Drawing.Color"/> object.</param>
        /// <returns>A <see cref="System.String"/> object containing the hexadecimal representation of a color.</returns>
		private string writeColor(Color color)
        {
            // Named colours come out as names (Color.Red gives "Red") and others as "#RRGGBB",
            // e.g. Color.FromArgb(255,0,0) gives "#FF0000".
            return System.Drawing.ColorTranslator.ToHtml(color);
        }
        #endregion // Public Methods
        
        #region Protected Methods - CSS/Styles Serialization
        /// <summary>
        /// Method that writes out the FontInfo object to a StringBuilder.
        /// </summary>
        /// <param name="str">A <see cref="System.Text.StringBuilder"/> object to write to.</param>
        /// <param name="font">A <see cref="System.Web.UI.WebControls.FontInfo"/> containing CSS properties.</param>
        protected virtual void WriteFont(StringBuilder str, FontInfo font)
        {
            // No trailing separator is written; callers add their own.
            if (font == null)
                return;
            
            this.WriteFontName(str, font, "font-family:", ";");

            if (!font.Size.IsEmpty)
                str.Append("font-size:").Append(font.Size.ToString(CultureInfo.InvariantCulture)).Append(';');

            if (font.Bold)
                str.Append("font-weight:bold;");

            if (font.Italic)
                str.Append("font-style:italic;");

            // Decorations are space-separated in the order underline, overline, line-through.
            // Underline with Strikeout gives "text-decoration:underline line-through;", and
            // Overline alone gives a leading space.
            if (font.Underline || font.Overline || font.Strikeout)
            {
                str.Append("text-decoration:");
                
                if (font.Underline)
                    str.Append("underline");

                if (font.Overline)
                    str.Append(" overline");

                if (font.Strikeout)
                    str.Append(" line-through");

                str.Append(';');
            }
        }

        /// <summary>
        /// Method that writes out the font names of a FontInfo object to a StringBuilder.
        /// </summary>
        /// <param name="str">A <see cref="System.Text.StringBuilder"/> object to write to.</param>
        /// <param name="f">A <see cref="System.Web.UI.WebControls.FontInfo"/> containing the font names.</param>
        /// <param name="start">A <see cref="System.String"/> written before the names.</param>
        /// <param name="end">A <see cref="System.String"/> written after the names.</param>
        protected virtual void WriteFontName(StringBuilder str, FontInfo f, string start, string end)
        {
            bool needComma = false;
            
            for (int i = 0; i < f.Names.Length; i++)
            {
                // Names of one character or fewer are skipped, and commas go only between written
                // names, e.g. {"Arial","Verdana"} gives "font-family:Arial,Verdana;".
                if (f.Names[i].Length > 1)
                {
                    if (!needComma) 
                        str.Append(start); 
                    
                    if (needComma) 
                        str.Append(','); 
                    
                    str.Append(f.Names[i]); 
                    needComma = true;
                }
            }

            // end is written only if at least one name was written.
            if (needComma) 
                str.Append(end);
        }

        /// <summary>
        /// Method that writes out a Margin object to the StringBuilder using the CSS formatting rules.
        /// </summary>
        /// <param name="str">A <see cref="System.Text.StringBuilder"/> object to write to.</param>
        /// <param name="r">A <see cref="Infragistics.WebUI.Shared.Rectangle"/> object.</param>
        /// <returns>A <see cref="System.Boolean"/> indicating whether the object contained serializable properties.</returns>
        protected virtual bool WriteRect(StringBuilder str, Rectangle r)
        {
            // Nothing is written for a null or empty rectangle, and returning false tells the
            // caller to add no line break.
            if (r == null || r.IsEmpty())
                return false;
            
            // Only Padding is written as "padding"; Margin and any other Rectangle are written as
            // "margin".
            str.Append(r is Padding ? "padding" : "margin").Append(':');

            // Sides go in CSS shorthand order top, right, bottom, left, and an empty side is
            // written as "0". Top=5px, Left=2px gives "margin:5px 0 0 2px;".
            str.Append(r.Top.IsEmpty ? "0" : r.Top.ToString(CultureInfo.InvariantCulture)).Append(' ');
            str.Append(r.Right.IsEmpty ? "0" : r.Right.ToString(CultureInfo.InvariantCulture)).Append(' ');
            str.Append(r.Bottom.IsEmpty ? "0" : r.Bottom.ToString(CultureInfo.InvariantCulture)).Append(' ');
            str.Append(r.Left.IsEmpty ? "0" : r.Left.ToString(CultureInfo.InvariantCulture)).Append(';');
            
            return true;
        }

        /// <summary>
        /// Method that writes out the border of a style to the StringBuilder using the CSS formatting rules.
        /// </summary>
        /// <param name="str">A <see cref="System.Text.StringBuilder"/> object to write to.</param>
        /// <param name="style">A <see cref="System.Web.UI.WebControls.Style"/> instance.</param>
        /// <returns>A <see cref="System.Boolean"/> indicating whether the object contained serializable properties.</returns>
        protected virtual bool WriteBorder(StringBuilder str, System.Web.UI.WebControls.Style style)
        {
            // Passes no side details and no forced pixel; a shared-library Style still supplies
            // its own BorderDetails further on.
            return WriteBorder(str, style, null, false);
        }

        /// <summary>
        /// Method that writes out the border of a style to the StringBuilder using the CSS formatting rules.
        /// </summary>
        /// <param name="str">A <see cref="System.Text.StringBuilder"/> object to write to.</param>
        /// <param name="style">A <see cref="System.Web.UI.WebControls.Style"/> instance.</param>
        /// <param name="bd">A <see cref="Infragistics.WebUI.Shared.BorderDetails"/> object containing the border details.</param>
        /// <param name="onePixel">A <see cref="System.Boolean"/> value indicating whether at least one pixel should be drawn in the border.</param>
        /// <returns>A <see cref="System.Boolean"/> indicating whether the object contained serializable properties.</returns>
        /// <remarks>
        /// This is a sophisticated routine that handles all kinds of borders, and is capable of rendering even different borders for every border side - 
        /// top, left, right, and bottom, each with its own width, style and color
        /// </remarks>
        protected virtual bool WriteBorder(StringBuilder str, System.Web.UI.WebControls.Style style, BorderDetails bd, bool onePixel)
        {
            // There are four border sides - top right bottom left.
            // As their rendering attributes - color, width, and style
            // are going to be serialized, we create 3 arrays of 4 elements each
            // so that each element holds the border attributes for a special 
            // border side.

            // As general properties (color, width and style) are defined for the entire border
            // we need to get them first, by constructing arrays and then override the values with
            // the ones specified for separate sides (if any)
            
            Color clr = style.BorderColor;
            // Transparent is treated as no colour.
            if (clr == Color.Transparent) clr = Color.Empty;
            
            Unit width = style.BorderWidth;
            BorderStyle sty = style.BorderStyle;

            // A missing width is derived: 0px for style None, 1px when a style, a colour or
            // onePixel is given, otherwise 0px.
            if (width.IsEmpty)
            {
                if (sty == BorderStyle.None)
                    width = this.pixel0;
                else if (sty != BorderStyle.NotSet || clr != Color.Empty || onePixel)
                    width = this.pixel1;
                else
                    width = this.pixel0;
            }

            if (sty == BorderStyle.NotSet) sty = (clr == Color.Empty && width == Unit.Empty) ? BorderStyle.None : BorderStyle.Solid;

            this.colors[0] = clr;
            this.widths[0] = width;
            this.styles[0] = sty;

            bool isSpecified_for_color = false;
            bool isSpecified_for_width = false;
            bool isSpecified_for_style = false;

            // Side details come from the argument first, then from a shared-library Style.
            if (bd == null && style is Style) bd = ((Style)style).BorderDetails;

            // now any property of the border, overriden by the side
            if (bd != null)
            {
                // Side values replace the general ones. Any side left empty, Transparent or NotSet
                // falls back to the general value in the loop below.
                this.colors[0] = bd.ColorTop;
                this.colors[1] = bd.ColorRight;
                this.colors[2] = bd.ColorBottom;
                this.colors[3] = bd.ColorLeft;
                this.widths[0] = bd.WidthTop;
                this.widths[1] = bd.WidthRight;
                this.widths[2] = bd.WidthBottom;
                this.widths[3] = bd.WidthLeft;
                this.styles[0] = bd.StyleTop;
                this.styles[1] = bd.StyleRight;
                this.styles[2] = bd.StyleBottom;
                this.styles[3] = bd.StyleLeft;

                // loop thru all of the values
                for (int i = 0; i < 4; i++)
                {
                    // specific color is empty, substite it with general color properly
                    if (this.colors[i].IsEmpty || this.colors[i].Equals(Color.Transparent))
                        this.colors[i] = clr;

                    // compare current color with the first one (color of the top side)
                    // to see if colors are different
                    // if they are, we need individual color attributes for each border side
                    if (!this.colors[0].Equals(this.colors[i]))
                        isSpecified_for_color = true;

                    // repeat the same for the width attribute
                    if (this.widths[i].IsEmpty) this.widths[i] = width;
                    // Each side is compared with the top side, and any difference switches that
                    // attribute to four values.
                    if (!this.widths[0].Equals(this.widths[i])) isSpecified_for_width = true;

                    // repeat the same for the style attribute
                    if (this.styles[i] == BorderStyle.NotSet)
                        this.styles[i] = sty;
                
                    if (this.styles[0] != this.styles[i])
                        isSpecified_for_style = true;
                }
            }
            
            // check for if all border widths are 0 - hence the border is a waste of space to draw
            if ((!isSpecified_for_width && (this.widths[0].Value == 0)) || (!isSpecified_for_style && (this.styles[0] == BorderStyle.None)))
                return false;
            
            // finally, begin actual serialization

            // border width. serialize as as usual, if only 1 width is specified,
            // using the foreach loop if all border sides are to be serialized
            str.Append("border-width:");
            
            // One value is written when all sides agree; otherwise four in top, right, bottom,
            // left order, e.g. "1px 1px 2px 1px". Uniform zero width and uniform style None have
            // already returned false.
            if (!isSpecified_for_width) 
                str.Append(this.widths[0].ToString(CultureInfo.InvariantCulture));
            else 
                for (int i = 0; i < 4; i++)
                {
                    str.Append(this.widths[i].ToString(CultureInfo.InvariantCulture));
                    if (i < 3) str.Append(' ');
                }
            str.Append(';');

            // border style. serialize as as usual, if only 1 style is specified,
            // using the foreach loop if all border sides are to be serialized
            str.Append("border-style:");
            // Style names come from the enum, e.g. "Solid"; CSS reads these keywords without
            // regard to case.
            if (!isSpecified_for_style)
                str.Append(this.styles[0].ToString(System.Globalization.CultureInfo.InvariantCulture));
            else 
                for (int i = 0; i < 4; i++)  
                {
                    str.Append(this.styles[i].ToString(System.Globalization.CultureInfo.InvariantCulture));
                    if (i < 3) str.Append(' ');
                }
            str.Append(';');

            // we output an empty border color, even if we don't need specific colors for the border sides
            // because we are going to have an empty border. but the empty border is much better than the 
            // transparent border
            if (isSpecified_for_color || !this.colors[0].IsEmpty || onePixel) 
            {
                str.Append("border-color:");
				
                // A uniform empty colour reaches here only when onePixel is set, and it falls back
                // to Gray.
                if (!isSpecified_for_color) 
                    str.Append(ColorTranslator.ToHtml(this.colors[0].IsEmpty ? Color.Gray : this.colors[0]));
                // in this case, each border side needs a property
                // output color for top, right, bottom, left - in sequence, space delimited
                else 
                    for (int i = 0; i < 4; i++) 
                    {
                        // Empty side colours were already filled with the general colour in the
                        // loop above.
                        str.Append(ColorTranslator.ToHtml(colors[i]));
                        if (i < 3) str.Append(' ');
                    }

                str.Append(';');
            }

            return true;
        }
        
        /// <summary>
        /// Method that writes out the CSS style attributes of a web control to the StringBuilder.
        /// </summary>
        /// <param name="str">A <see cref="System.Text.StringBuilder"/> object to write to.</param>
        /// <param name="c">A <see cref="System.Web.UI.WebControls.WebControl"/> object.</param>
        protected virtual void RenderAttributes(StringBuilder str, System.Web.UI.WebControls.WebControl c)
        {
            // Writes the control's inline style entries as "key:value;" pairs. Nothing is written
            // for a null control or an empty collection.
            if (c == null || c.Attributes == null)
                return;
                
            CssStyleCollection attrstyles = c.Attributes.CssStyle;

            if (attrstyles == null || attrstyles.Count < 1)
                return;
                
            foreach (string key in attrstyles.Keys)
                str.Append(key).Append(':').Append(attrstyles[key]).Append(';');
        }
        #endregion

        #region DrawText
        /// <summary>
        /// Method that writes out text enclosed in a font tag that simulates the given style.
        /// </summary>
        /// <param name="style"></param>
        /// <param name="text"></param>
        protected virtual void DrawText(System.Web.UI.WebControls.Style style, string text)
        {
            // Wraps the text in a font tag, with b and i tags imitating the style. style and text
            // must be non-null.
            FontInfo fi = style.Font;
            StringBuilder str = new StringBuilder("<font");

            // Face, colour and decoration are written only for non-empty text.
            if (text.Length > 0)
                WriteFontName(str, fi, " face=\"", "\"");

            str.Append(" style=\"");
            
            if (!fi.Size.IsEmpty)
                str.Append("font-size:").Append(fi.Size.ToString(CultureInfo.InvariantCulture)).Append(';');

            // apply text color and text font-decoration properties 
            if (text.Length > 0)
            {
                Color clr = style.ForeColor;

                if (!clr.IsEmpty)
                    str.Append("color:").Append(ColorTranslator.ToHtml(clr)).Append(";");

                this.WriteFontName(str, fi, "font-face:", ";");
                if (fi.Underline)
                    str.Append("text-decoration:underline;");
            }
            
            str.Append("\">");

            // print text with empty as blank and the string itself. Enclose string in tags that simulate style of text
            if (text.Length > 0)
            {
                // b opens before i and closes after it, so the tags nest.
                if (fi.Bold)
                    str.Append("<b>");

                if (fi.Italic)
                    str.Append("<i>");
            }

            // Empty text becomes "&nbsp;" so the tag still takes up space. The text is padded with
            // one space on each side.
            str.Append(" ").Append(text.Length == 0 ? "&nbsp;" : text).Append(" ");

            if (text.Length > 0)
            {
                if (fi.Italic)
                    str.Append("</i>");

                if (fi.Bold)
                    str.Append("</b>");
            }

            str.Append("</font>");

            this.w(str.ToString());
        }
        #endregion // DrawText

    }
}
