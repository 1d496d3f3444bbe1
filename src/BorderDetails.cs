using System;
using System.ComponentModel;
using System.Drawing;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Infragistics.WebUI.Shared
{
    /// <summary>
    /// The colour, width and style of each side of a border. A side left unset takes the values
    /// of the whole border.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class BorderDetails : IStateManager
    {
        public BorderDetails() : this(false) { }
        internal BorderDetails(bool trackViewState) { isTrackingViewState = trackViewState; }

        #region Private Variables
        bool isTrackingViewState;
        StateBag viewState;
        #endregion

        #region Colors
        /// <summary>
        /// Gets/Sets the color of the top side.
        /// </summary>
        public Color ColorTop { get { return GetColor("ColorTop"); } set { ViewState["ColorTop"] = value; } }
        /// <summary>
        /// Gets/Sets the color of the right side.
        /// </summary>
        public Color ColorRight { get { return GetColor("ColorRight"); } set { ViewState["ColorRight"] = value; } }
        /// <summary>
        /// Gets/Sets the color of the bottom side.
        /// </summary>
        public Color ColorBottom { get { return GetColor("ColorBottom"); } set { ViewState["ColorBottom"] = value; } }
        /// <summary>
        /// Gets/Sets the color of the left side.
        /// </summary>
        public Color ColorLeft { get { return GetColor("ColorLeft"); } set { ViewState["ColorLeft"] = value; } }
        #endregion Colors

        #region Widths
        /// <summary>
        /// Gets/Sets the width of the top side.
        /// </summary>
        public Unit WidthTop { get { return GetUnit("WidthTop"); } set { ViewState["WidthTop"] = value; } }
        /// <summary>
        /// Gets/Sets the width of the right side.
        /// </summary>
        public Unit WidthRight { get { return GetUnit("WidthRight"); } set { ViewState["WidthRight"] = value; } }
        /// <summary>
        /// Gets/Sets the width of the bottom side.
        /// </summary>
        public Unit WidthBottom { get { return GetUnit("WidthBottom"); } set { ViewState["WidthBottom"] = value; } }
        /// <summary>
        /// Gets/Sets the width of the left side.
        /// </summary>
        public Unit WidthLeft { get { return GetUnit("WidthLeft"); } set { ViewState["WidthLeft"] = value; } }
        #endregion Widths

        #region Styles
        /// <summary>
        /// Gets/Sets the style of the top side.
        /// </summary>
        public BorderStyle StyleTop { get { return GetStyle("StyleTop"); } set { ViewState["StyleTop"] = value; } }
        /// <summary>
        /// Gets/Sets the style of the right side.
        /// </summary>
        public BorderStyle StyleRight { get { return GetStyle("StyleRight"); } set { ViewState["StyleRight"] = value; } }
        /// <summary>
        /// Gets/Sets the style of the bottom side.
        /// </summary>
        public BorderStyle StyleBottom { get { return GetStyle("StyleBottom"); } set { ViewState["StyleBottom"] = value; } }
        /// <summary>
        /// Gets/Sets the style of the left side.
        /// </summary>
        public BorderStyle StyleLeft { get { return GetStyle("StyleLeft"); } set { ViewState["StyleLeft"] = value; } }
        #endregion Styles

        #region Private Methods
        // An unset value reads as Color.Empty, Unit.Empty or BorderStyle.NotSet, without creating
        // the bag.
        private Color GetColor(string key)
        {
            object value = (viewState == null) ? null : viewState[key];
            return (value is Color) ? (Color)value : Color.Empty;
        }

        private Unit GetUnit(string key)
        {
            object value = (viewState == null) ? null : viewState[key];
            return (value is Unit) ? (Unit)value : Unit.Empty;
        }

        private BorderStyle GetStyle(string key)
        {
            object value = (viewState == null) ? null : viewState[key];
            return (value is BorderStyle) ? (BorderStyle)value : BorderStyle.NotSet;
        }
        #endregion Private Methods

        #region IStateManager Related
        /// <summary>
        /// Description: Gets the ViewState property.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        protected StateBag ViewState
        {
            get
            {
                if (this.viewState == null)
                {
                    this.viewState = new StateBag();
                    if (isTrackingViewState)
                        ((IStateManager)viewState).TrackViewState();
                }
                return this.viewState;
            }
        }

        bool IStateManager.IsTrackingViewState
        {
            get { return this.isTrackingViewState; }
        }

        void IStateManager.LoadViewState(Object savedState)
        {
            ((IStateManager)ViewState).LoadViewState(savedState);
        }

        Object IStateManager.SaveViewState()
        {
            return (viewState == null) ? null : ((IStateManager)viewState).SaveViewState();
        }

        void IStateManager.TrackViewState()
        {
            isTrackingViewState = true;
            if (viewState != null)
                ((IStateManager)viewState).TrackViewState();
        }
        #endregion IStateManager Related
    }
}
