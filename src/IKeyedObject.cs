using System;

namespace Infragistics.WebUI.Shared
{
    /// <summary>
    /// An object that a <see cref="KeyedObjectCollectionBase"/> can hold and find by its key.
    /// </summary>
    public interface IKeyedObject
    {
        /// <summary>
        /// The key that the collection finds the object by.
        /// </summary>
        string Key { get; }

        /// <summary>
        /// Called after the object has been added to a collection.
        /// </summary>
        /// <param name="collection">The collection that now holds the object.</param>
        void OnAddedToCollection(KeyedObjectCollectionBase collection);

        /// <summary>
        /// Called before the object is removed from a collection.
        /// </summary>
        /// <param name="collection">The collection that the object leaves.</param>
        void OnRemovedFromCollection(KeyedObjectCollectionBase collection);
    }
}
