/*
 * Code-behind for a XAML-compiled resource dictionary that loads its entries when constructed.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace WelriTec.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Styles : ResourceDictionary
    {
        public Styles()
        {
            // Without this call, the entries declared in XAML are never added.
            InitializeComponent();
        }
    }
}
