/*
 * Shared plain data for the game: Riddle groups a count with two int arrays for note heights and
 * lengths, and ElementType lists the obstacle kinds, where ScreenGame passes Random to
 * RockController.AddElement.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;

using MonoFireFly;
using Microsoft.Xna.Framework.Input;

using System.Resources;

namespace meldeZo
{
	//============================================================================
	public struct Riddle
	{
		public int length;
		public int[] noteheights;
		public int[] notelenghts;
	}

	//============================================================================
	public enum ElementType { Asteroid, Vortex, Random }
}
