/*
 * Keeps ten high-score tables in a static array and stores them with XmlSerializer in the app's
 * private file. On LoadContent it reads that file. If the file is missing, it builds default
 * tables of five entries each and writes them out. saveGame puts the current name, seconds and
 * minutes into one slot, can shift the lower entries down one place, and then rewrites the whole
 * file.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;
using Java.IO;
using System.IO;
using System.Xml.Serialization;
using Android.Content;

namespace MyAndroidGame
{
	public class SaveHighscores : DrawableGameComponent

	{
		bool done;
		[Serializable]
		public struct HighScore
		{
			public String[] PlayerName;
			public String[] Level;
			public int[] Time;
			public int[] minutes;


			public HighScore(int count)
			{
				PlayerName = new String[count];
				Time = new int[count];
				minutes = new int[count];
				Level = new String[count];
			}
		}

		public static HighScore[] data = new HighScore[10];

		public static  String[] highScores;
		public static int lastHighscoreread;
		public static int currentHighscore;

		public static int currentMinutes;
		public static int lastMinutesRead;

		public static String lastNameread;
		public static String currentName;



		public SaveHighscores (Game game)
			: base (game)
		{
		}
		protected override void LoadContent()
		{
			loadGame();
			base.LoadContent();
		}

		public override void Update (GameTime gameTime)
		{
			base.Update (gameTime);
		}

		/// <summary>
		/// Entry j of table i takes the current values. With regroup, the old entry moves to j+1,
		/// that one moves to j+2, and so on, and the one in slot 4 is dropped. For example, saving
		/// at j=2 moves old 2 to 3 and old 3 to 4. i and j must index an existing table and entry.
		/// </summary>
		public static void saveGame(int i, int j, bool regroup)
		{
			
			lastHighscoreread = data[i].Time[j];
			lastMinutesRead = data[i].minutes[j];
			lastNameread = data[i].PlayerName[j];
			

			
			data[i].Time[j] = currentHighscore;
			data[i].PlayerName[j] = currentName;
			data[i].minutes[j] = currentMinutes;
			
			MyAndroidGame.HighScore.tab[Sliders.difCount].selected = true;
			
			int tempTime;
			int tempMinutes;
			string tempPlayerName;
			
			
			if (regroup) {
				
				for (int k = j+1; k < 5; k++) {

					tempTime = data[i].Time[k];
					tempMinutes = data[i].minutes[k];
					tempPlayerName = data[i].PlayerName[k];
					

					data[i].Time[k] = lastHighscoreread;
					data[i].minutes[k] = lastMinutesRead;
					data[i].PlayerName[k] = lastNameread;
					
					lastHighscoreread = tempTime;
					lastNameread = tempPlayerName;
					lastMinutesRead = tempMinutes;
				}
			}
			
			Stream fileStream = Game.Activity.OpenFileOutput ("highscores.txt", FileCreationMode.Private);
			
			XmlSerializer xmlSerializer = new XmlSerializer (typeof(HighScore[]));
			
			xmlSerializer.Serialize (fileStream, data);

			fileStream.Close();
		}

		
		public void loadGame()
		{
			try {
				Stream fileStream = Game.Activity.OpenFileInput ("highscores.txt");
				XmlSerializer xmlSerializer = new XmlSerializer (typeof(HighScore[]));

				data = (HighScore[])xmlSerializer.Deserialize (fileStream);

				fileStream.Close ();


			} catch (Java.IO.FileNotFoundException) {
				for (int i = 0; i < data.Length; i++) {
					
					// Each default table holds five entries with zero time and a placeholder name.
					// Its Level label runs from "3x3" for table 0 up to "12x12" for table 9.
					data [i] = new HighScore (5);
					for (int j = 0; j < 5; j++) {
						
						data [i].Level [j] = (3 + i)+ "x" +(3+i);
						
						data [i].Time [j] = 0;
						data [i].PlayerName [j] = "no name";
					}
				}
				
				
				// done is set only here, so the finally block writes the file only after defaults
				// were built.
				done = true;
			}
			
			finally {
				if(done)
				{	
					Stream fileStream = Game.Activity.OpenFileOutput ("highscores.txt", FileCreationMode.Private);
					XmlSerializer xmlSerializer = new XmlSerializer (typeof(HighScore[]));
					xmlSerializer.Serialize (fileStream, data);
					
					fileStream.Close ();
				}

			}
		}
		
		
		public override void Draw (GameTime gameTime)
		{

			base.Draw(gameTime);
		}






	}
}
