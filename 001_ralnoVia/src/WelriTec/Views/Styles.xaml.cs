using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.CommunityToolkit;
using Xamarin.CommunityToolkit.Extensions;

namespace WelriTec.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Styles : ResourceDictionary
    {
        public Styles()
        {
            // Loads every key from Styles.xaml; without it the dictionary stays empty.
            InitializeComponent();
        }
    }
}
