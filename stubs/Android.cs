// Stand-in for the Android host (no Android here): only the Android members that src/ and the
// start call, doing the device's part on this machine.
using System;
using System.IO;
using Android.Content;
using Android.Database;
using Android.OS;

namespace Android.App
{
	public enum Result { Canceled = 0, Ok = -1 }

	[AttributeUsage(AttributeTargets.Class)]
	public class ActivityAttribute : Attribute
	{
		public string Label;
		public bool MainLauncher;
		public Content.PM.ScreenOrientation ScreenOrientation;
	}

	public class Activity
	{
		/// <summary>The app's private storage: the folder MYANDROIDGAME_FILES names, else one under the user's local data.</summary>
		static string FilesDir => Environment.GetEnvironmentVariable("MYANDROIDGAME_FILES")
			?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "MyAndroidGame");

		public ContentResolver ContentResolver { get; } = new ContentResolver();

		internal void Create(Bundle savedInstanceState) => OnCreate(savedInstanceState);

		protected virtual void OnCreate(Bundle savedInstanceState) { }

		protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data) { }

		public Stream OpenFileInput(string name)
		{
			string path = Path.Combine(FilesDir, name);
			if (!File.Exists(path))
				throw new Java.IO.FileNotFoundException(path);
			return File.OpenRead(path);
		}

		public Stream OpenFileOutput(string name, FileCreationMode mode)
		{
			Directory.CreateDirectory(FilesDir);
			return File.Create(Path.Combine(FilesDir, name));
		}

		/// <summary>
		/// The device's picture chooser: asks on the terminal for a picture file; an empty answer
		/// (or none) cancels. The answer comes back through OnActivityResult.
		/// </summary>
		public void StartActivityForResult(Intent intent, int requestCode)
		{
			// Here the chooser is a terminal prompt answered at once, so OnActivityResult runs
			// before this call returns; on Android the result arrives later, after the chosen
			// activity finishes.
			Console.Write("{0} ({1}), path or empty to cancel: ", intent.Title, (intent.Target ?? intent).Type);
			string answer = Console.ReadLine()?.Trim();
			if (string.IsNullOrEmpty(answer))
				OnActivityResult(requestCode, Result.Canceled, null);
			else
				OnActivityResult(requestCode, Result.Ok, new Intent(Intent.ActionPick, Net.Uri.Parse(new System.Uri(Path.GetFullPath(answer)).AbsoluteUri)));
		}
	}
}

namespace Android.Content
{
	public enum FileCreationMode { Private = 0 }

	public class Intent
	{
		public const string ActionPick = "android.intent.action.PICK";
		public const string ActionGetContent = "android.intent.action.GET_CONTENT";
		public const string ActionChooser = "android.intent.action.CHOOSER";
		public const string CategoryOpenable = "android.intent.category.OPENABLE";

		public string Action, Type, Category, Title;
		public Net.Uri Data;
		public Intent Target;

		public Intent(string action, Net.Uri uri = null)
		{
			Action = action;
			Data = uri;
		}

		public void SetType(string type) => Type = type;
		/// <summary>
		/// This stub keeps only the last category set, where Android's Intent adds each one to a
		/// set.
		/// </summary>
		public void AddCategory(string category) => Category = category;
		public void SetAction(string action) => Action = action;

		public static Intent CreateChooser(Intent target, string title) => new Intent(ActionChooser) { Target = target, Title = title };
	}

	/// <summary>Answers a query for a picture's MediaStore data column with the file the Uri names.</summary>
	public class ContentResolver
	{
		public ICursor Query(Net.Uri uri, string[] projection, string selection, string[] selectionArgs, string sortOrder)
			=> new FileCursor(projection, new System.Uri(uri.ToString()).LocalPath);

		class FileCursor(string[] columns, string path) : ICursor
		{
			/// <summary>
			/// Always true here, even when the Uri names no file; Android's cursor gives false when
			/// it holds no rows.
			/// </summary>
			public bool MoveToFirst() => true;
			public int GetColumnIndexOrThrow(string column) => Array.IndexOf(columns, column) is int i and >= 0 ? i : throw new ArgumentException(column);
			public string GetString(int column) => columns[column] == Provider.MediaStore.Images.Media.InterfaceConsts.Data ? path : null;
			public void Close() { }
		}
	}
}

namespace Android.Content.PM
{
	public enum ScreenOrientation { Landscape = 0 }
}

namespace Android.Database
{
	public interface ICursor
	{
		bool MoveToFirst();
		int GetColumnIndexOrThrow(string column);
		string GetString(int column);
		void Close();
	}
}

namespace Android.Net
{
	public class Uri
	{
		readonly string text;
		Uri(string text) => this.text = text;
		public static Uri Parse(string text) => new Uri(text);
		public override string ToString() => text;
	}
}

namespace Android.OS
{
	public class Bundle { }
}

namespace Android.Provider
{
	public static class MediaStore
	{
		public static class Images
		{
			public static class Media
			{
				public static readonly Net.Uri ExternalContentUri = Net.Uri.Parse("content://media/external/images/media");

				public static class InterfaceConsts
				{
					public const string Data = "_data";
				}
			}
		}
	}
}

namespace Java.IO
{
	public class FileNotFoundException(string message) : Exception(message) { }
}
