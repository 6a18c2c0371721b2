// Stand-in for MonoGame's Android activity and its static Game.Activity, which DesktopGL's Game
// lacks (no Android here).
using Android.OS;

namespace Microsoft.Xna.Framework
{
	public class AndroidGameActivity : Android.App.Activity
	{
		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
			Game.Activity = this;
		}
	}

	public static class GameActivity
	{
		static AndroidGameActivity activity;

		extension(Game)
		{
			public static AndroidGameActivity Activity { get => activity; set => activity = value; }
		}
	}
}
