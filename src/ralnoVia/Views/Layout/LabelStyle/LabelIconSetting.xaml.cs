/*
 * Label subclass whose look comes from its XAML, compiled at build time and loaded by
 * InitializeComponent.
 */
namespace ralnoVia.Views.Layout.LabelStyle {
    
    
    [global::Xamarin.Forms.Xaml.XamlCompilationAttribute(global::Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class LabelIconSetting : global::Xamarin.Forms.Label {
        
        public LabelIconSetting() {
            this.InitializeComponent();
        }
    }
}
