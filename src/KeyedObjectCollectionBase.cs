using System;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Globalization;


namespace Infragistics.WebUI.Shared
{
	/// <summary>
	/// A CollectionBase class that will be responsible for keepting a collection of IKeyedObjects.
	/// </summary>
	public abstract class KeyedObjectCollectionBase:CollectionBase
    {
        public KeyedObjectCollectionBase()
        {
        }

        abstract public bool IsReadOnly { get; }

        #region Private Vars

        /// <summary>
        /// Set only through SetOwner; stays null until then.
        /// </summary>
        private object owner = null;

        #endregion Private Vars

        #region Exposed Methods

        #region Owner

        /// <summary>
        /// Retrieves the Owner of this collection.  The owner is typically the objet that the collection is attached to.  For example, 
        /// the ColumnHeader is the owner of CellCollection.
        /// </summary>
        public object Owner { get { return this.owner; } }

        #endregion Owner

        #region SetOwner

        /// <summary>
        /// Sets the owner of the collection.
        /// </summary>
        /// <param name="owner">An object that represents the owner.</param>
        public void SetOwner(object owner)
        {
            this.owner = owner;
        }

        #endregion SetOwner

        #region GetItem

        /// <summary>
        /// Retrives an IKeyedObject at the specified index.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <returns>An IKeyedObject at the specified index.</returns>
        public virtual IKeyedObject GetItem(int index)
        {
            return (IKeyedObject)List[index];
        }

        #endregion GetItem

        #region IndexOf

        /// <summary>
        /// Returns the index of an item in this collection.
        /// </summary>
        /// <param name="key">IKeyedObject key to search for.</param>
        /// <returns></returns>
        public virtual int IndexOf(string key)
        {
			// A null or empty key never matches, so Exists returns false and GetItem(string)
			// throws for it.
			if ( key == null || key.Length < 1 )
				return -1;

            // Linear scan where the first match wins when keys repeat. Keys compare without case
            // under the current culture, so "Item" and "ITEM" count as the same key.
            for (int i = 0; i < List.Count; i++)
            {
				if (String.Compare(this.GetItem(i).Key, key, true, System.Globalization.CultureInfo.CurrentCulture) == 0)
                    return (i);
            }

            return (-1);
        }

        #endregion IndexOf

		/// <summary>
		/// Returns the item in the collection that has the specified key.
		/// </summary>
		/// <param name="key">Key to search for.</param>
		/// <returns>An IKeyedObject that matches the specialized key.</returns>
		/// <exception cref="ArgumentException">
		/// Thrown if no IKeyedObject is found in the collection that has a key equal to the one passed in.
		/// </exception>
        protected virtual IKeyedObject GetItem(string key)
        {
            // A missing key throws ArgumentException here; it does not return null.
            int index = this.IndexOf(key);

			if ( index < 0 )
				throw new ArgumentException(SR.GetString("LE_V2_Exception_0"), SR.GetString("LE_V2_Exception_1"));

            return (IKeyedObject)List[index];
        }

        #region Exists
		
        /// <summary>
        /// Returns a flag that indicates whether an item exists in this collection or not.
        /// </summary>
        /// <param name="key">IKeyedObject key to search for.</param>
        /// <returns></returns>
        public bool Exists(string key)
        {
            return( this.IndexOf(key) >= 0 );
        }

        #endregion Exists

        #region ValidateKeyDoesNotExist
        /// <summary>
        /// Validates that the key specified does not already exist in the collection.
        /// </summary>
        /// <param name="key">key to check</param>
        public void ValidateKeyDoesNotExist(string key)
        {
			this.ValidateKeyDoesNotExist(key, null);
        }

        /// <summary>
        /// Validates that the key specified does not already exist in the collection.
        /// </summary>
        /// <param name="key">key to check</param>
        /// <param name="ignoreObject">the object to ignore if the key is found</param>
        public void ValidateKeyDoesNotExist(string key, IKeyedObject ignoreObject)
        {
            // Look for the key specified in the collection
			int index = this.IndexOf( key );

			// If it is not found, just exit cause the key is fine
			if ( index < 0 )
				return;

			// Otherwise, if it is the ignore object, that is fine to
			if ( ignoreObject != null )
			{
				// Passes only if the first item found with this key is ignoreObject itself, so an
				// item being re-validated may keep its own key.
				if ( index == this.IndexOf( ignoreObject ) )
					return;
			}
                
			// Throw an exception because we found an existing one
			throw new ArgumentException(SR.GetString("LE_V2_Exception_2"), SR.GetString("LE_V2_Exception_1"));
        }

        #endregion ValidateKeyDoesNotExist

        #region All

		/// <summary>
		/// Property that returns an array of all objects in the collection.  An array of length 0 is returned if 
		/// the collection is empty.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public object[] All
		{
			get
			{
				// The array is typed IKeyedObject[] and sized to Count; an empty collection gives
				// a length-0 array, never null.
				object[]	all = this.CreateArray();

                if (this.Count > 0)
                    this.List.CopyTo(all, 0);

				return all;
			}
			set
			{
				if (this.IsReadOnly)
					throw new NotSupportedException();

				// Cleared through List directly, so the old items get no OnRemovedFromCollection
				// here, unlike in InternalClear.
				this.List.Clear();
				
				if ( value != null && value.Length > 0 )
				{
					// Each element must be an IKeyedObject or the foreach cast throws. Every item
					// goes through InternalAdd, so a null entry throws partway and leaves the
					// earlier items added.
					foreach ( IKeyedObject obj in value )
						this.InternalAdd( obj );
				}
			}
		}

		/// <summary>
		/// Method that will instantiate an array of objects of the length of the collection's current count.
		/// </summary>
		/// <returns></returns>
		protected object[] CreateArray()
		{
			return new IKeyedObject[this.Count];
		}

        #endregion All

        #region CopyTo

		/// <summary>
		/// Copies all objects of the collection into another typed array starting at the specified index.
		/// </summary>
        /// <param name="array">An preallocated IKeyedObject array</param>
        /// <param name="index">Index to start copying objects at.</param>
        public void CopyTo(IKeyedObject[] array, int index)
		{
			this.List.CopyTo( array, index );
		}

		#endregion CopyTo
    
        #region Contains

		/// <summary>
		/// Method that determines whether an object exists in the collection.
		/// </summary>
		/// <param name="value">The object to search for in the collection</param>
		/// <returns>boolean that indicates whether the object exists in the collection or not.</returns>
        public bool Contains(IKeyedObject value)
		{
			return this.List.Contains( value );
		}

        #endregion Contains
    
        #region IndexOf - IKeyedObject

		/// <summary>
		/// Method that returns the index of a particular object in the collection.
		/// </summary>
		/// <param name="value">Object to search for</param>
		/// <returns>Index of the objet.  -1 if object does not exist in the collection.</returns>
        public int IndexOf(IKeyedObject value)
		{
			return this.List.IndexOf( value );
		}

		#endregion Indexof - IKeyedObject

        #region InternalAdd
        /// <summary>
        /// Method that handles the adding of an IKeyedObject to the collection.
        /// </summary>
        /// <param name="obj">The IKeyedObject to add.</param>
        /// <returns>An integer that represents the position in the collection that the object is added.</returns>
        /// <exception cref="ArgumentNullException">Thrown if the IKeyedObject passed in is null.</exception>
        protected int InternalAdd(IKeyedObject obj)
        {
			if ( obj == null )
				throw new ArgumentNullException(SR.GetString("LE_V2_Exception_3"));

            // The item joins the list before the owner link and the notification, so
            // OnAddedToCollection sees it as a member. The cast requires KeyedObjectBase; any
            // other IKeyedObject throws after it is already in the list.
            int		returnVal = this.List.Add(obj);

			((KeyedObjectBase)obj).PrimaryCollection = this;
			obj.OnAddedToCollection( this );

            return returnVal;
        }

        #endregion //InternalAdd

        #region InternalInsert
		/// <summary>
		/// Method that handles the insertion of an IKeyedObject at a specified location to the collection.
		/// </summary>
		/// <param name="index">The index at which to place the new object.</param>
		/// <param name="value">The new IKeyedObject to add.</param>
        protected void InternalInsert(int index, IKeyedObject value)
		{
			// index may equal Count to append; a larger index throws ArgumentOutOfRangeException
			// before any notification.
			this.List.Insert( index, value );
			((KeyedObjectBase)value).PrimaryCollection = this;
			value.OnAddedToCollection( this );
		}

		#endregion InternalInsert

        #region InternalClear

		/// <summary>
		/// Method that clears the collection.
		/// </summary>
        protected void InternalClear()
		{
            // Each item is notified while it is still in the list; the list is emptied only
            // afterwards.
            for( int i = 0; i < this.Count; i++ )
                this.GetItem( i ).OnRemovedFromCollection( this );

			this.List.Clear();
		}

		#endregion InternalClear

        #region InternalRemove
		/// <summary>
		/// Method that removes a specified IKeyedObject from the collection.
		/// </summary>
		/// <param name="value">The IKeyedObject to remove.</param>
        protected void InternalRemove(IKeyedObject value)
		{
			// Notified before removal, so the handler still sees the item in the collection.
			value.OnRemovedFromCollection( this );
			this.List.Remove( value );
		}

		#endregion InternalRemove

        #region InternalRemoveAt

		/// <summary>
		/// Method that will remove an IKeyedObject at the specified index.
		/// </summary>
		/// <param name="index">The index of the IKeyedObject to remove.</param>
        protected void InternalRemoveAt(int index)
		{
			// A bad index throws in GetItem before any notification is sent.
			this.GetItem( index ).OnRemovedFromCollection( this );
			this.List.RemoveAt( index );
		}
        #endregion InternalRemoveAt
        #endregion Exposed Methods
    }
}
