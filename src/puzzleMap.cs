/*
 * Builds the puzzle grid from Puzzle.selectedHeight and Puzzle.selectedWidth as read at
 * construction, numbering cells from 0 in row order. In a 4-wide grid, the cell at row 1, column 2
 * gets 6.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace MyAndroidGame
{
	public class puzzleMap
	{


		public List<MapRow> Rows = new List<MapRow>();
		int count = 0;
		
		public puzzleMap()
		{
			for (int y = 0; y < Puzzle.selectedHeight; y++)
			
			{
				
				MapRow row = new MapRow();
				
				for (int x = 0; x < Puzzle.selectedWidth; x++)
				{		
					row.Columns.Add(new MapCell(count));
					count++;
				}
				
				Rows.Add(row);
			
			}

		}
			
		public class MapRow
		{
			public List<MapCell> Columns = new List<MapCell>();
		}
			

	}
}
