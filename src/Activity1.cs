using Android.App;
using Android.Content.PM;
using Android.OS;
using Microsoft.Xna.Framework;

namespace MyAndroidGame
{
    /// <summary>
    /// The start activity: runs the game in landscape.
    /// </summary>
    [Activity(Label = "MyAndroidGame", MainLauncher = true, ScreenOrientation = ScreenOrientation.Landscape)]
    public class Activity1 : AndroidGameActivity
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            Game1 game = new Game1();
            game.Run();
        }
    }
}
