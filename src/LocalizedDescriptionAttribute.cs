/*
 * A description attribute that treats its constructor text as a resource key and replaces it with
 * the looked-up string on first read.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Infragistics.WebUI.Shared
{
    [AttributeUsage(AttributeTargets.All)]
    internal sealed class LocalizedDescriptionAttribute : DescriptionAttribute
    {
        private bool loaded = false;

        public LocalizedDescriptionAttribute(string description) : base(description) { }
        public override string Description
        {
            get
            {
                // The flag limits the lookup to one run; afterwards DescriptionValue holds the
                // resolved text, which base.Description then returns.
                if (!loaded)
                {
                    loaded = true;
                    DescriptionValue = SR.GetString(base.Description);
                }
                return base.Description;
            }
        }
    }
}
