// Stand-in for the Android host: it creates Activity1 and starts it, as the system does on a phone.
namespace Launcher
{
    static class Program
    {
        static void Main()
        {
            new meldeZo.Activity1().PerformCreate(null);
        }
    }
}
