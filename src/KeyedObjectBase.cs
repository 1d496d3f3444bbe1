using System;

namespace Infragistics.WebUI.Shared
{
    /// <summary>
    /// Base class for the items of a <see cref="KeyedObjectCollectionBase"/>.
    /// </summary>
    public class KeyedObjectBase : IKeyedObject
    {
        #region Private Vars
        private string key;
        private KeyedObjectCollectionBase primaryCollection;
        #endregion Private Vars

        #region Key
        /// <summary>
        /// Gets/Sets the key of the item.
        /// </summary>
        /// <exception cref="ArgumentException">
        /// Thrown if another item of the PrimaryCollection already has the key.
        /// </exception>
        public string Key
        {
            get
            {
                return this.key;
            }
            set
            {
                // The item itself is ignored, so it may keep its own key in another case.
                if (this.primaryCollection != null)
                    this.primaryCollection.ValidateKeyDoesNotExist(value, this);

                this.key = value;
            }
        }
        #endregion Key

        #region PrimaryCollection
        /// <summary>
        /// Gets the collection that the item was last added to.
        /// </summary>
        public KeyedObjectCollectionBase PrimaryCollection
        {
            get
            {
                return this.primaryCollection;
            }
            internal set
            {
                this.primaryCollection = value;
            }
        }
        #endregion PrimaryCollection

        #region IKeyedObject Members
        /// <summary>
        /// Called after the item has been added to a collection.
        /// </summary>
        /// <param name="collection">The collection that now holds the item.</param>
        public virtual void OnAddedToCollection(KeyedObjectCollectionBase collection)
        {
        }

        /// <summary>
        /// Called before the item is removed from a collection; clears PrimaryCollection when the
        /// item leaves that collection.
        /// </summary>
        /// <param name="collection">The collection that the item leaves.</param>
        public virtual void OnRemovedFromCollection(KeyedObjectCollectionBase collection)
        {
            if (collection == this.primaryCollection)
                this.primaryCollection = null;
        }
        #endregion IKeyedObject Members
    }
}
