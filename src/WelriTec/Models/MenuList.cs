/*
 * Plain data holder for one menu entry: a text, an image source and two colors.
 */
using Xamarin.Forms;

namespace WelriTec.Models
{
    public class MenuList
    {
        public string Titolo { get; set; }
        public ImageSource Immagine { get; set; }
        public Color colore { get; set; }
        public Color coloreLabel { get; set; }
    }
}
