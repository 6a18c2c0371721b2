using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Database;
using Android.OS;
using Android.Provider;
using Microsoft.Xna.Framework;

namespace MyAndroidGame
{
    /// <summary>
    /// The start activity: runs the game in landscape and hands the picture picked in the gallery
    /// chooser (request code 0) on to the game.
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

        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            if (requestCode == 0 && resultCode == Result.Ok)
            {
                ICursor cursor = ContentResolver.Query(data.Data, new[] { MediaStore.Images.Media.InterfaceConsts.Data }, null, null, null);
                cursor.MoveToFirst();
                Sliders.selectedPic = cursor.GetString(cursor.GetColumnIndexOrThrow(MediaStore.Images.Media.InterfaceConsts.Data));
                cursor.Close();
                Puzzle.choosePic = true;
            }
        }
    }
}
