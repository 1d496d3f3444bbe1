/*
 * A category attribute that treats its constructor text as a resource name and returns the SR
 * lookup when the framework asks for the localized category.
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
    internal sealed class LocalizedCategoryAttribute : CategoryAttribute
    {
        public LocalizedCategoryAttribute(string category) : base(category) { }
        protected override string GetLocalizedString(string value)
        {
            return SR.GetString(value);
        }
    }
}
