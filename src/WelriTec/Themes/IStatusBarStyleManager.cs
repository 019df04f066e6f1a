/*
 * Contract for switching the status bar between a light and a dark style.
 */
namespace WelriTec.Themes
{
    public interface IStatusBarStyleManager
    {
        void SetLightTheme();
        void SetDarkTheme();
    }
}
