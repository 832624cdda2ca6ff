// Stand-in for MonoGame's Android layer, which DesktopGL lacks: AndroidGameActivity, Game.Activity and
// the GamerServices namespace that the game's files import.
using Android.App;
using Android.OS;

namespace Microsoft.Xna.Framework
{
    public class AndroidGameActivity : Activity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            Game.Activity = this;
        }
    }

    public static class GameActivityExtension
    {
        private static AndroidGameActivity activity;

        extension(Game)
        {
            /// <summary>
            /// The activity the game runs in.
            /// </summary>
            public static AndroidGameActivity Activity
            {
                get { return activity; }
                set { activity = value; }
            }
        }
    }
}

namespace Microsoft.Xna.Framework.GamerServices
{
    /// <summary>
    /// Keeps the namespace in the assembly: the game's files import it and use nothing from it.
    /// </summary>
    internal static class NamespaceHolder
    {
    }
}
