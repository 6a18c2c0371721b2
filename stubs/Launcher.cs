// Stand-in for the Android device (no Android here): the launcher that starts the app's main
// activity, and the touch screen, whose one finger is the mouse.
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using Android.App;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input.Touch;

namespace Android
{
	public static class Launcher
	{
		static void Main()
		{
			TouchScreen.Attach();
			Type main = typeof(Launcher).Assembly.GetTypes().Single(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
			((Activity)Activator.CreateInstance(main)).Create(null);
		}
	}

	/// <summary>Hands SDL's mouse events to MonoGame's TouchPanel as the one finger of a touch screen.</summary>
	public static class TouchScreen
	{
		delegate int EventFilter(IntPtr userdata, IntPtr sdlEvent);

		[DllImport("libSDL2-2.0.so.0")]
		static extern void SDL_AddEventWatch(EventFilter filter, IntPtr userdata);

		static readonly MethodInfo addEvent = typeof(TouchPanel).GetMethod("AddEvent", BindingFlags.Static | BindingFlags.NonPublic,
			[typeof(int), typeof(TouchLocationState), typeof(Vector2)]);
		static readonly EventFilter watch = OnEvent;
		static bool down;

		public static void Attach() => SDL_AddEventWatch(watch, IntPtr.Zero);

		static int OnEvent(IntPtr userdata, IntPtr sdlEvent)
		{
			int type = Marshal.ReadInt32(sdlEvent);
			if (type == 0x401 || type == 0x402 || (type == 0x400 && down))
			{
				down = type != 0x402;
				TouchLocationState state = type == 0x401 ? TouchLocationState.Pressed : type == 0x402 ? TouchLocationState.Released : TouchLocationState.Moved;
				Finger(state, Marshal.ReadInt32(sdlEvent, 20), Marshal.ReadInt32(sdlEvent, 24));
			}
			return 1;
		}

		/// <summary>One finger's touch at window pixel (x, y), as the device reports it to MonoGame.</summary>
		public static void Finger(TouchLocationState state, int x, int y) => addEvent.Invoke(null, [0, state, new Vector2(x, y)]);
	}
}
