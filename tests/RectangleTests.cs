/*
 * Checks the side-by-side behaviour of Margin and Padding: emptiness, the text listing of set
 * sides, and equality across the two types. It also covers merging, copying, resetting, view-state
 * round trips and the descriptions and categories read from the resource table.
 */
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;
using Xunit;

namespace Infragistics.WebUI.Shared.Tests
{
    public class RectangleTests
    {
        [Fact]
        public void SidesAreSetAndCompared()
        {
            Margin margin = new Margin();
            Assert.True(margin.IsEmpty());
            Assert.Equal("", margin.ToString());

            margin.Top = Unit.Pixel(5);
            margin.Right = Unit.Pixel(2);
            Padding padding = new Padding();
            padding.Right = Unit.Pixel(2);
            padding.Top = Unit.Pixel(5);

            Assert.False(margin.IsEmpty());
            Assert.Equal("top=5px, right=2px", margin.ToString());
            // Sides are compared by value, whatever order they were set in and whichever of the
            // two types holds them.
            Assert.True(margin.Equals(padding));
            padding.Left = Unit.Pixel(1);
            Assert.False(margin.Equals(padding));
        }

        [Fact]
        public void CopyMergeAndReset()
        {
            Margin secondary = new Margin();
            secondary.Top = Unit.Pixel(2);
            secondary.Left = Unit.Pixel(3);

            Margin merged = new Margin();
            merged.Top = Unit.Pixel(1);
            merged.MergeWith(secondary);
            // MergeWith keeps merged's own top and only fills in the left side it lacked.
            Assert.Equal("top=1px, left=3px", merged.ToString());

            Margin empty = new Margin();
            empty.MergeWith(secondary);
            Assert.Equal("top=2px, left=3px", empty.ToString());

            Margin copied = new Margin();
            copied.Top = Unit.Pixel(1);
            copied.Bottom = Unit.Pixel(4);
            copied.Copy(secondary);
            // Copy overwrites top, adds left and keeps bottom, which secondary leaves unset.
            Assert.Equal("top=2px, left=3px, bottom=4px", copied.ToString());

            copied.Reset();
            Assert.True(copied.IsEmpty());
        }

        [Fact]
        public void ViewStateRoundTrip()
        {
            Margin margin = new Margin();
            ((IStateManager)margin).TrackViewState();
            // Tracking starts before Left is set, so the change is marked and carried by
            // SaveViewState.
            margin.Left = Unit.Pixel(7);

            Margin loaded = new Margin();
            ((IStateManager)loaded).LoadViewState(((IStateManager)margin).SaveViewState());

            Assert.Equal(Unit.Pixel(7), loaded.Left);
            // A Margin with no sides set saves null rather than an empty state.
            Assert.Null(((IStateManager)new Margin()).SaveViewState());
        }

        [Fact]
        public void DescriptionsAndCategoriesComeFromTheResourceTable()
        {
            Assert.Equal("The space at the top side.", TypeDescriptor.GetProperties(typeof(Margin))["Top"].Description);
            Assert.Equal("Layout", TypeDescriptor.GetProperties(typeof(Style))["Padding"].Category);
        }
    }
}
