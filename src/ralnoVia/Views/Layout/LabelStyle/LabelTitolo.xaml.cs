/*
 * Label subclass with no logic of its own; InitializeComponent loads its compiled XAML styling.
 */
namespace ralnoVia.Views.Layout.LabelStyle {
    
    
    [global::Xamarin.Forms.Xaml.XamlCompilationAttribute(global::Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class LabelTitolo : global::Xamarin.Forms.Label {
        
        public LabelTitolo() {
            this.InitializeComponent();
        }
    }
}
