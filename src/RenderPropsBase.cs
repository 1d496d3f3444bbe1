using System;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Infragistics.WebUI.Shared
{
	/// <summary>
	/// Base class for render properties that are kept in view state.
	/// </summary>
	public class RenderPropsBase : IStateManager
	{
		#region Consts

		/// <summary>
		/// Returned for as long as ImageDirectory has never been set.
		/// </summary>
		private const string imageDirectoryDefault      = "/ig_images2/";
		
		#endregion //Consts
		
		#region Private Variables

		private string				name;
		private string				uniqueID;
		protected bool				demo						 = false;
		private bool				_showDesignTimeDropDown		=	false;
		internal string				javaScriptFileNameDefault	=	"/igdrp_script/ig_WebDropDown.js";

		#endregion Private Variables

		#region Constructor
		public RenderPropsBase()
		{
		}
		#endregion Constructor

		#region Public Methods

		#region Properties
		#region CompactRendering
		/// <summary>
		/// Flag that describes whether items should be written out in an XML-style manner or not.
		/// </summary>
		public bool CompactRendering
		{
			get
			{
				// An unset value means true.
				object compactRendering = ViewState["CompactRendering"];

				if ( compactRendering == null )

					return true;
				else
					return (bool)compactRendering;
			}
			set
			{
				ViewState["CompactRendering"] = value;
			}
		}	
		#endregion //CompactRendering



		#region JavaScriptFileName
		/// <summary>
		/// This is the relative path that will be used for the src property of the script tag.
		/// </summary>
		public string JavaScriptFileName
		{
			get
			{
				// Falls back to javaScriptFileNameDefault, read at get time, so changing that
				// field changes the result for objects that never set this property.
				object fileName = ViewState["JSFileName"];

				if ( fileName == null )

					return this.javaScriptFileNameDefault;
				else
					return (string)fileName;
			}
			set
			{
				ViewState["JSFileName"] = value;
			}
		}

		#endregion JavaScriptFileName
		
		#region JavaScript File Name Common
		/// <summary>
		/// This is the relative path for the commin JavaScript file. This file contains functions that can be shared across all renderers.
		/// </summary>
		public string JavaScriptFileNameCommon
		{
			get
			{
				object fileName = ViewState["JavaScriptFileNameCommon"];
                if (fileName == null)
			    {
				    // Default used while the property has never been set.
				    return "/ig_common/scripts/ig_csom.js";
			    }
			    else
			    {
				    return (string)fileName;
			    }
			}
			set
			{
				ViewState["JavaScriptFileNameCommon"] = value;
			}
		}
		#endregion

		#region Image Directory
		/// <summary>
		/// Description:	Gets/Sets the ImageDir property.
		/// </summary>
		public string ImageDirectory
		{
			get
			{
				object imageDir = ViewState["ImageDir"];
				
				if ( imageDir == null )
				{
					return imageDirectoryDefault;
				}
				else
				{
					return (string)imageDir;
				}
			}
			set
			{
				string	imageDir = value;
				if ( imageDir != null )
				{
					//Description: Make sure that the value ends with a / or \ and
					//             replace any \'s with /'s the right way.
					imageDir = imageDir.Replace("\\","/");
					
					if ( imageDir != null )
					{
						if ( imageDir.Length > 0 )
						{
							if ( !imageDir.EndsWith("\\") && !imageDir.EndsWith("/") )
							{
								imageDir = imageDir + "/";
							}
						}
					}
				}
				
				ViewState["ImageDir"] = imageDir;
			}
		}
		#endregion
        #region Name

		/// <summary>
		/// Description: Gets/Sets the Name property.
		/// </summary>
		public string Name
		{
			get
			{
				return this.name;
			}
			set
			{
				this.name = value;
			}
		}
		#endregion
        #region UniqueID
		/// <summary>
		/// Description: Gets/Sets the UniqueID property.
		/// </summary>
		public string UniqueID
		{
			get
			{
				return this.uniqueID;
			}
			set
			{
				this.uniqueID = value;
			}
		}
		#endregion
		#endregion Properties

		#endregion Public Methods

		#region Private Methods
		/// <summary>
		/// Marks every stored key dirty, so the next SaveViewState saves the whole bag and not only
		/// the values changed since tracking began.
		/// </summary>
		internal void SetDirty()
		{
			if ( _viewState != null )
			{
				System.Collections.ICollection keys = _viewState.Keys;

				foreach ( string key in keys )
				{
					_viewState.SetItemDirty( key, true );
				}
			}																										
		}
		

		#endregion Private Methods

		#region IStateManager Members
		
		#region Private Vars

		private bool _isTrackingViewState	= false;
		private StateBag _viewState			= null;

		#endregion Private Vars

		#region Public Properties

		#region ViewState

		/// <summary>
		/// Gets/Sets the View State for this object.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected StateBag ViewState
		{
			get
			{
				// Created lazily. A bag made after tracking has started must track too, or changes
				// made from then on would be left out of saved state.
				if ( _viewState == null )
				{
					_viewState = new StateBag();

					if ( this._isTrackingViewState )
						((IStateManager)_viewState).TrackViewState();
				}

				return _viewState;
			}
		}

		#endregion ViewState

		#region IsTrackingViewState
		/// <summary>
		/// Flag indicating whether this object is tracking it's view state.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual bool IsTrackingViewState
		{
			get
			{
				return _isTrackingViewState;
			}
		}

		#endregion IsTrackingViewState

		#endregion Public Properties

		#region Public Methods

		#region LoadViewState
		/// <summary>
		/// Loads the View State of this object.
		/// </summary>
		/// <param name="savedState">Saved View State to load in.</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void LoadViewState( object savedState )
		{
			// A null state leaves the bag as it is.
			if ( savedState != null )
			{
				((IStateManager)ViewState).LoadViewState( savedState );
			}
		}

		#endregion LoadViewState

		#region SaveViewState

		/// <summary>
		/// Method that saves the View State of the object.
		/// </summary>
		/// <returns>An object that represents the saved View State</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual object SaveViewState()
		{
			return ((IStateManager)ViewState).SaveViewState();
		}

		#endregion SaveViewState

		#region TrackViewState
		
		/// <summary>
		/// Flags the object to track any modifications to it's View State.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void TrackViewState()
		{
			_isTrackingViewState = true;

			// A bag created later picks up tracking in the ViewState getter.
			if ( _viewState != null )
				((IStateManager)_viewState).TrackViewState();
		}

		#endregion TrackViewState

		#endregion Public Methods

		#endregion IStateManager Members

	}
}
