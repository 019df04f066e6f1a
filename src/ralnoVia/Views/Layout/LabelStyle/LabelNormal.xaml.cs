/*
 * Label subclass styled entirely by its build-time compiled XAML, which the constructor loads
 * through InitializeComponent.
 */
namespace ralnoVia.Views.Layout.LabelStyle {
    
    
    [global::Xamarin.Forms.Xaml.XamlCompilationAttribute(global::Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class LabelNormal : global::Xamarin.Forms.Label {
        
        public LabelNormal() {
            this.InitializeComponent();
        }
    }
}
