/*
 * Contract for asynchronously reading the operating system's current theme as a Theme value.
 */
using System.Threading.Tasks;

namespace WelriTec.Themes
{
    public interface IEnvironment
    {
        Task<Theme> GetOperatingSystemTheme();
    }
}
