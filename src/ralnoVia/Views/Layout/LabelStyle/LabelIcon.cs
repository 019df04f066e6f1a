/*
 * A Label subclass configured by its XAML, which the constructor loads through
 * InitializeComponent.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ralnoVia.Views.Layout.LabelStyle
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LabelIcon : Label
    {
        public LabelIcon()
        {
            InitializeComponent();
        }
    }
}
