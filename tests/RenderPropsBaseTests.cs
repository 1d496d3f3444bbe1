/*
 * Checks the RenderPropsBase defaults, the rewriting of ImageDirectory, and that changed settings
 * survive a view-state round trip.
 */
using Xunit;

namespace Infragistics.WebUI.Shared.Tests
{
    public class RenderPropsBaseTests
    {
        [Fact]
        public void DefaultsAndImageDirectory()
        {
            RenderPropsBase props = new RenderPropsBase();

            Assert.True(props.CompactRendering);
            Assert.Equal("/igdrp_script/ig_WebDropDown.js", props.JavaScriptFileName);
            Assert.Equal("/ig_common/scripts/ig_csom.js", props.JavaScriptFileNameCommon);
            Assert.Equal("/ig_images2/", props.ImageDirectory);

            // Backslashes become forward slashes, and a trailing slash is added.
            props.ImageDirectory = @"a\b";
            Assert.Equal("a/b/", props.ImageDirectory);
        }

        [Fact]
        public void ViewStateRoundTrip()
        {
            RenderPropsBase props = new RenderPropsBase();
            // Tracking begins before the two changes, so SaveViewState includes them and the new
            // instance reads them back.
            props.TrackViewState();
            props.CompactRendering = false;
            props.JavaScriptFileName = "/scripts/list.js";

            RenderPropsBase loaded = new RenderPropsBase();
            loaded.LoadViewState(props.SaveViewState());

            Assert.False(loaded.CompactRendering);
            Assert.Equal("/scripts/list.js", loaded.JavaScriptFileName);
        }
    }
}
