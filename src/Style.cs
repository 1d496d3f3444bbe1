using System;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Infragistics.WebUI.Shared
{
    /// <summary>
    /// A style with margin, padding, per-side border details, cursor, background image and custom
    /// CSS rules besides the members of <see cref="System.Web.UI.WebControls.Style"/>.
    /// </summary>
    public class Style : System.Web.UI.WebControls.Style, IStateManager
    {
        #region Private Variables
        private Margin margin;
        private Padding padding;
        private BorderDetails borderDetails;
        #endregion

        #region Properties

        #region Margin
        /// <summary>
        /// Gets the margin, created on first read.
        /// </summary>
        [LocalizedDescription("LD_Style_P_Margin")]
        [LocalizedCategory("LC_Style_Layout")]
        public Margin Margin
        {
            get
            {
                if (this.margin == null)
                    this.margin = new Margin(IsTrackingViewState);
                return this.margin;
            }
        }
        #endregion Margin

        #region Padding
        /// <summary>
        /// Gets the padding, created on first read.
        /// </summary>
        [LocalizedDescription("LD_Style_P_Padding")]
        [LocalizedCategory("LC_Style_Layout")]
        public Padding Padding
        {
            get
            {
                if (this.padding == null)
                    this.padding = new Padding(IsTrackingViewState);
                return this.padding;
            }
        }
        #endregion Padding

        #region BorderDetails
        /// <summary>
        /// Gets the border details of each side, created on first read.
        /// </summary>
        [LocalizedDescription("LD_Style_P_BorderDetails")]
        [LocalizedCategory("LC_Style_Appearance")]
        public BorderDetails BorderDetails
        {
            get
            {
                if (this.borderDetails == null)
                    this.borderDetails = new BorderDetails(IsTrackingViewState);
                return this.borderDetails;
            }
        }
        #endregion BorderDetails

        #region Cursor
        /// <summary>
        /// Gets/Sets the cursor; Auto when unset.
        /// </summary>
        [LocalizedDescription("LD_Style_P_Cursor")]
        [LocalizedCategory("LC_Style_Appearance")]
        public Cursor Cursor
        {
            get
            {
                object cursor = ViewState["Cursor"];
                return (cursor == null) ? Cursor.Auto : (Cursor)cursor;
            }
            set
            {
                ViewState["Cursor"] = value;
            }
        }
        #endregion Cursor

        #region BackgroundImage
        /// <summary>
        /// Gets/Sets the address of the background image; null when unset.
        /// </summary>
        [LocalizedDescription("LD_Style_P_BackgroundImage")]
        [LocalizedCategory("LC_Style_Appearance")]
        public string BackgroundImage
        {
            get { return (string)ViewState["BackgroundImage"]; }
            set { ViewState["BackgroundImage"] = value; }
        }
        #endregion BackgroundImage

        #region CustomRules
        /// <summary>
        /// Gets/Sets further CSS rules separated by ';'; null when unset.
        /// </summary>
        [LocalizedDescription("LD_Style_P_CustomRules")]
        [LocalizedCategory("LC_Style_Appearance")]
        public string CustomRules
        {
            get { return (string)ViewState["CustomRules"]; }
            set { ViewState["CustomRules"] = value; }
        }
        #endregion CustomRules

        #endregion Properties

        #region IsFontEmpty
        /// <summary>
        /// Method that determines whether no font property is set.
        /// </summary>
        public bool IsFontEmpty()
        {
            FontInfo font = Font;
            return font.Names.Length == 0 && font.Size.IsEmpty && !font.Bold && !font.Italic
                && !font.Underline && !font.Overline && !font.Strikeout;
        }
        #endregion IsFontEmpty

        #region IStateManager Related
        // The base class's LoadViewState is not virtual, so the interface is implemented again:
        // the state of Margin, Padding and BorderDetails travels with the Style's own.

        bool IStateManager.IsTrackingViewState
        {
            get { return IsTrackingViewState; }
        }

        void IStateManager.TrackViewState()
        {
            TrackViewState();
            if (margin != null)
                ((IStateManager)margin).TrackViewState();
            if (padding != null)
                ((IStateManager)padding).TrackViewState();
            if (borderDetails != null)
                ((IStateManager)borderDetails).TrackViewState();
        }

        Object IStateManager.SaveViewState()
        {
            object[] state = new object[] { SaveViewState(), SaveViewState(margin), SaveViewState(padding), SaveViewState(borderDetails) };
            return Array.TrueForAll(state, delegate(object part) { return part == null; }) ? null : state;
        }

        void IStateManager.LoadViewState(Object savedState)
        {
            object[] state = (object[])savedState;
            if (state == null)
                return;

            LoadViewState(state[0]);
            if (state[1] != null)
                ((IStateManager)Margin).LoadViewState(state[1]);
            if (state[2] != null)
                ((IStateManager)Padding).LoadViewState(state[2]);
            if (state[3] != null)
                ((IStateManager)BorderDetails).LoadViewState(state[3]);
        }

        private static object SaveViewState(IStateManager part)
        {
            return (part == null) ? null : part.SaveViewState();
        }
        #endregion IStateManager Related
    }
}
