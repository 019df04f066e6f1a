/*
 * A Label subclass that takes its look from its paired, build-time-compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ralnoVia.Views.Layout.LabelStyle
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LabelBody : Label
    {
        public LabelBody()
        {
            // The XAML settings never reach this label unless this call runs.
            InitializeComponent();
        }
    }
}
