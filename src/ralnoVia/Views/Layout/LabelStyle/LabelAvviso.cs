/*
 * A Label subclass whose properties are set in its XAML partial, which is compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ralnoVia.Views.Layout.LabelStyle
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LabelAvviso : Label
    {
        public LabelAvviso()
        {
            InitializeComponent();
        }
    }
}
