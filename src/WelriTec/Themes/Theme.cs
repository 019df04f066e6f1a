/*
 * Two theme values, Light and Dark; IEnvironment reports the operating system theme as one.
 */
namespace WelriTec.Themes
{
    public enum Theme
    {
        Light,
        Dark
    }
}
