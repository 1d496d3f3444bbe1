using System;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Drawing.Design;
using System.Drawing;

namespace Infragistics.WebUI.Shared
{
    /// <summary>
    /// Defines a margin rectangle that is contained by a parent rectangle.
    /// </summary>
    public class Margin : Rectangle
    {
        /// <summary>
        /// A public instance starts without tracking; the internal overload lets an owner start
        /// tracking at construction.
        /// </summary>
        public Margin() : base(false) { }
        internal Margin(bool trackViewState) : base(trackViewState) { }
    }

    /// <summary>
    /// Defines rectangle indents (or intervals) that represent padding spaces inside a rectangle boundary.
    /// </summary>
    public class Padding : Rectangle
    {
        public Padding() : base(false) { }
        internal Padding(bool trackViewState) : base(trackViewState) { }
    }

    /// <summary>
    /// This class represents positions of the 4 sides of a defined rectangle at which the rectangles can be placed.
    /// </summary>
    [PersistenceMode(PersistenceMode.Attribute)]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class Rectangle : IStateManager
    {
        /// <summary>
        /// The constructor is internal, so only this assembly can derive from Rectangle.
        /// </summary>
        internal Rectangle(bool trackViewState) { isTrackingViewState = trackViewState; }
        #region Private Variables
        bool isTrackingViewState;
        #endregion


        #region Public Methods and Properties

        #region Top
        /// <summary>
        /// Description: Gets/Sets the Top property.
        /// </summary>
        [LocalizedDescription("LD_Rectangle_P_Top")]
        [NotifyParentProperty(true)]
        [DefaultValue(typeof(Unit), "")]
        public Unit Top
        {
            get
            {
                object top = ViewState["top"];
                // Anything other than a Unit, including a missing key, reads as Unit.Empty.
                if (!(top is Unit))
                    return Unit.Empty;

                return (Unit)top;
            }
            set
            {
                ViewState["top"] = value;
            }
        }
        #endregion Top

        #region Left
        /// <summary>
        /// Description: Gets/Sets the Left property.
        /// </summary>
        [LocalizedDescription("LD_Rectangle_P_Left")]
        [NotifyParentProperty(true)]
        [DefaultValue(typeof(Unit), "")]
        public Unit Left
        {
            get
            {
                object left = ViewState["left"];
                if (!(left is Unit))
                    return Unit.Empty;

                return (Unit)left;
            }
            set
            {
                ViewState["left"] = value;
            }
        }
        #endregion Left

        #region Right
        /// <summary>
        /// Description: Gets/Sets the Right property.
        /// </summary>
        [LocalizedDescription("LD_Rectangle_P_Right")]
        [NotifyParentProperty(true)]
        [DefaultValue(typeof(Unit), "")]
        public Unit Right
        {
            get
            {
                object right = ViewState["right"];
                if (!(right is Unit))
                    return Unit.Empty;

                return (Unit)right;
            }
            set
            {
                ViewState["right"] = value;
            }
        }
        #endregion Right

        #region Bottom
        /// <summary>
        /// Description: Gets/Sets the Bottom property.
        /// </summary>
        [LocalizedDescription("LD_Rectangle_P_Bottom")]
        [NotifyParentProperty(true)]
        [DefaultValue(typeof(Unit), "")]
        public Unit Bottom
        {
            get
            {
                object bottom = ViewState["bottom"];
                if (!(bottom is Unit))
                    return Unit.Empty;

                return (Unit)bottom;
            }
            set
            {
                ViewState["bottom"] = value;
            }
        }
        #endregion Bottom

        /// <summary>
        /// Overrided ToString() method that return a string-friendly representation of the object.
        /// </summary>
        public override string ToString()
        {
            // Lists only non-empty sides in the order top, left, right, bottom. Top=5px, Right=2px
            // gives "top=5px, right=2px", and an empty rectangle gives "".
            string ret = "";

            if (!Top.IsEmpty)
                ret += "top=" + Top.ToString();
            if (!Left.IsEmpty)
                ret += ((ret.Length > 0) ? ", " : "") + "left=" + Left.ToString();
            if (!Right.IsEmpty)
                ret += ((ret.Length > 0) ? ", " : "") + "right=" + Right.ToString();
            if (!Bottom.IsEmpty)
                ret += ((ret.Length > 0) ? ", " : "") + "bottom=" + Bottom.ToString();

            return ret;
        }

        #region IsEmpty
        /// <summary>
        /// Method that determines whether all 4 properties of the rectangle are empty.
        /// </summary>
        public bool IsEmpty()
        {
            // Checked first so that reading an unused rectangle does not create its StateBag
            // through the ViewState getter.
            if (!HasData(this))
                return true;
            return Top.IsEmpty && Left.IsEmpty && Right.IsEmpty && Bottom.IsEmpty;
        }
        #endregion IsEmpty

        #region Copy
        /// <summary>
        /// Method that copies the non-empty properties of another rectangle into this object.
        /// </summary>
        /// <param name="rect">A <see cref="Rectangle"/> object whose properties are copied into this object.</param> 
        public void Copy(Rectangle rect)
        {
            // Only non-empty sides of rect overwrite this object. This Top=1px and rect Top=2px
            // gives Top=2px, while an empty side of rect keeps this object's value.
            if (!HasData(rect))
                return;
            Unit v = rect.Bottom;
            if (!v.IsEmpty) Bottom = v;
            v = rect.Left;
            if (!v.IsEmpty) Left = v;
            v = rect.Top;
            if (!v.IsEmpty) Top = v;
            v = rect.Right;
            if (!v.IsEmpty) Right = v;
        }
        #endregion Copy

        #region MergeWith
        /// <summary>
        /// Merges this object (primary) values with the values of the secondary object.
        /// </summary>
        /// <param name="secondary">A <see cref="Rectangle"/> object with which to merge.</param> 
        public virtual void MergeWith(Rectangle secondary)
        {
            // in case there is nothing to merge, return
            if (secondary.IsEmpty())
                return;

            // if there is nothing to overwrite, copy it over
            if (IsEmpty())
            {
                // secondary must be non-null, since its IsEmpty is called first. With nothing set
                // here, every non-empty side of secondary is taken.
                this.Copy(secondary);
                return;
            }

            // merge that property, if primary's property value is empty,
            // AND the secondary's value is NOT empty

            if (this.Left.IsEmpty && !secondary.Left.IsEmpty)
                this.Left = secondary.Left;

            // A side is filled only when it is empty here, so values already set win. Top=1px
            // merged with Top=2px, Left=3px gives Top=1px, Left=3px.
            if (this.Right.IsEmpty && !secondary.Right.IsEmpty)
                this.Right = secondary.Right;

            if (this.Top.IsEmpty && !secondary.Top.IsEmpty)
                this.Top = secondary.Top;

            if (this.Bottom.IsEmpty && !secondary.Bottom.IsEmpty)
                this.Bottom = secondary.Bottom;

            return;
        }
        #endregion MergeWith

        #region Reset
        /// <summary>
        /// Method that resets the viewState by clearing its objects to empty states. [Note: This allows state to be reset for "bubbled" properties].
        /// </summary>
        public void Reset()
        {
            // Clearing the bag makes every side read as empty and IsEmpty return true.
            if (viewState != null)
                viewState.Clear();
        }
        #endregion Reset

        #endregion

        #region Private Methods

        /// <summary>
        /// True only if the rectangle exists and its bag holds at least one entry; the check never
        /// allocates a bag.
        /// </summary>
        internal static bool HasData(Rectangle rect)
        {
            if (rect == null)
                return false;
            if (rect.viewState == null)
                return false;
            if (rect.viewState.Count <= 0)
                return false;
            else
                return true;
        }
        #endregion




        #region Overrides
        /// <summary>
        /// Overridden. Determines whether two rectangle objects are identical.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            if (!(obj is Rectangle))
                return false;

            Rectangle r = (Rectangle)obj;

            // Sides are compared by value, so two rectangles with no sides set are equal.
            return
                this.Left.Equals(r.Left) &&
                this.Top.Equals(r.Top) &&
                this.Right.Equals(r.Right) &&
                this.Bottom.Equals(r.Bottom);
        }

        public override int GetHashCode()
        {
            return this.Left.GetHashCode() ^ this.Top.GetHashCode() ^ this.Right.GetHashCode() ^ this.Bottom.GetHashCode();
        }

        #endregion Overrides

        #region IStateManager Related

        #region ViewState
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
                    // A bag created after tracking has started must track at once, or later
                    // changes would not be saved.
                    if (isTrackingViewState)
                        ((IStateManager)viewState).TrackViewState();
                }
                return this.viewState;
            }
        }
        #endregion ViewState

        #region Private variables
        StateBag viewState;
        #endregion
        bool IStateManager.IsTrackingViewState
        {
            get { return this.isTrackingViewState; }
        }

        /// <summary>
        /// Goes through the getter, so loading creates the bag when needed.
        /// </summary>
        void IStateManager.LoadViewState(Object savedState)
        {
            ((IStateManager)ViewState).LoadViewState(savedState);
        }

        Object IStateManager.SaveViewState()
        {
            // A rectangle whose bag was never created saves null and adds nothing to page state.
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
