/*
 * Builds each custom label type after launching the app, and checks that its Style is the very
 * object its resources hold under the given key.
 */
using System;
using ralnoVia.Views.Layout.LabelStyle;
using Xamarin.Forms;
using Xunit;

namespace WelriTec.Tests
{
    public class LabelTests
    {
        /// <summary>
        /// LabelAvviso and LabelBody are expected to share one style key.
        /// </summary>
        [Theory]
        [InlineData(typeof(LabelAvviso), "LabelBodyStyle")]
        [InlineData(typeof(LabelBody), "LabelBodyStyle")]
        [InlineData(typeof(LabelGesture), "LabelGestureStyle")]
        [InlineData(typeof(LabelIcon), "LabelIconStyle")]
        [InlineData(typeof(LabelIconSetting), "LabelIconStyleSetting")]
        [InlineData(typeof(LabelNormal), "LabelNormalStyle")]
        [InlineData(typeof(LabelTitolo), "LabelTitleStyle")]
        public void EachLabel_TakesItsStyleFromStylesXaml(Type control, string key)
        {
            Launching.Launch();
            var label = (Label)Activator.CreateInstance(control);
            Assert.True(label.Resources.TryGetValue(key, out object style));
            // Assert.Same demands the identical Style object, not an equal copy.
            Assert.Same(style, label.Style);
        }
    }
}
