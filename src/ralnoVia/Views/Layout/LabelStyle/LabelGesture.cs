/*
 * A Label subclass whose setup is defined in its compiled XAML partial class.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ralnoVia.Views.Layout.LabelStyle
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LabelGesture : Label
    {
        public LabelGesture()
        {
            // Applies the properties declared in XAML to this instance when it is constructed.
            InitializeComponent();
        }
    }
}
