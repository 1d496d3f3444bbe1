/*
 * Checks a keyed collection through a subclass that makes its protected add, insert, lookup and
 * removal members callable. Keys are matched regardless of case, and one key may belong to only
 * one item. An item's PrimaryCollection is set when it joins the collection and cleared when it
 * leaves. A missing key and a null item each throw with a set message or parameter name.
 */
using System;
using Xunit;

namespace Infragistics.WebUI.Shared.Tests
{
    public class KeyedObjectCollectionTests
    {
        // The caller's part: a collection that checks keys as it adds.
        private class Items : KeyedObjectCollectionBase
        {
            public override bool IsReadOnly { get { return false; } }
            public int Add(IKeyedObject item)
            {
                // A null item skips the key check, so InternalAdd itself raises the
                // ArgumentNullException that the tests expect.
                if (item != null)
                    ValidateKeyDoesNotExist(item.Key);
                return InternalAdd(item);
            }
            public void Insert(int index, IKeyedObject item) { InternalInsert(index, item); }
            public IKeyedObject this[string key] { get { return GetItem(key); } }
            public void Remove(IKeyedObject item) { InternalRemove(item); }
            /// <summary>
            /// new hides the inherited member of the same name, so the test reaches the Internal
            /// version.
            /// </summary>
            public new void RemoveAt(int index) { InternalRemoveAt(index); }
            public new void Clear() { InternalClear(); }
        }

        /// <summary>
        /// The key is set before the item joins any collection, so no uniqueness check runs here.
        /// </summary>
        private static KeyedObjectBase Item(string key)
        {
            KeyedObjectBase item = new KeyedObjectBase();
            item.Key = key;
            return item;
        }

        [Fact]
        public void ItemsAreFoundByKeyInAnyCase()
        {
            Items items = new Items();
            KeyedObjectBase one = Item("One"), two = Item("Two"), zero = Item("Zero");
            items.Add(one);
            items.Add(two);
            items.Insert(0, zero);

            // Inserting zero at index 0 gives the order Zero, One, Two, so TWO is found at 2.
            Assert.Equal(2, items.IndexOf("TWO"));
            Assert.True(items.Exists("one"));
            Assert.False(items.Exists(""));
            Assert.Same(zero, items["zero"]);
            Assert.Same(items, zero.PrimaryCollection);

            ArgumentException missing = Assert.Throws<ArgumentException>(() => items["three"]);
            Assert.StartsWith("No item in the collection has this key.", missing.Message);
            Assert.Equal("key", missing.ParamName);
        }

        [Fact]
        public void KeysStayUnique()
        {
            Items items = new Items();
            KeyedObjectBase one = Item("One"), two = Item("Two");
            items.Add(one);
            items.Add(two);

            ArgumentException duplicate = Assert.Throws<ArgumentException>(() => items.Add(Item("ONE")));
            Assert.StartsWith("An item with this key already exists in the collection.", duplicate.Message);
            // two already belongs to items, so taking One's key in another case throws. One may
            // change the case of its own key because the check skips the item itself.
            Assert.Throws<ArgumentException>(() => two.Key = "one");
            one.Key = "ONE";
            Assert.Equal("ONE", one.Key);

            Assert.Equal("obj", Assert.Throws<ArgumentNullException>(() => items.Add(null)).ParamName);
        }

        [Fact]
        public void RemovalNotifiesItemsAndAllReplacesThem()
        {
            Items items = new Items();
            KeyedObjectBase a = Item("a"), b = Item("b"), c = Item("c"), d = Item("d");
            items.All = new object[] { a, b, c, d };
            Assert.Equal(new object[] { a, b, c, d }, items.All);
            Assert.Same(items, d.PrimaryCollection);

            items.Remove(a);
            // After a is removed, b has moved to index 0, so this removes b.
            items.RemoveAt(0);
            Assert.Null(a.PrimaryCollection);
            Assert.Null(b.PrimaryCollection);
            Assert.Equal(new object[] { c, d }, items.All);

            items.Clear();
            Assert.Empty(items.All);
            Assert.Null(d.PrimaryCollection);
        }
    }
}
