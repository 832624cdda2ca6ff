/*
 * Keeps every texture, font, sound and song the game uses in static fields, filled once by Load
 * from the content manager. Other classes read them directly, e.g. Note picks its image from Notes
 * by height and length index and Composer plays the matching entry of Piano. Load must run before
 * any of these fields is read; it also stores the graphics device that the private texture helpers
 * rely on.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;
using System.IO;

namespace meldeZo
{
    static class Art
    {
        static public Texture2D[] Ships = new Texture2D[1];
        static public Texture2D Bullet;
		static public Texture2D Asteroid;
        static public Texture2D Muncher;
        static public Texture2D Vortex;
        static public Texture2D Cetis;
        static public Texture2D FBLink;
        static public Texture2D[] Worlds = new Texture2D[1];
        static GraphicsDevice device;

        static public SpriteFont FontA, FontB;
        /// <summary>
        /// Notes and Piano share one indexing: the first index is a letter's position in "CDEFGAB"
        /// (0 to 6), the second picks the "2", "4" or "8" variant (0 to 2).
        /// </summary>
        static public Texture2D[,] Notes = new Texture2D[7,3];
        static public SoundEffect[,] Piano = new SoundEffect[7,3];

        static public SoundEffect[] Levels = new SoundEffect[5];
        static public Song Theme;

        static public void Load(GraphicsDevice GraphicsDevice, ContentManager content)
        {
            device = GraphicsDevice;

            string allNotes = "CDEFGAB";

			Worlds[0] = content.Load<Texture2D>("images/Background1");
			Bullet = content.Load<Texture2D>("images/bullet");
			Asteroid = content.Load<Texture2D>("images/asteroid01");
			Vortex = content.Load<Texture2D>("images/vortex");			

            Muncher = content.Load<Texture2D>("images/critter5");
            Cetis = content.Load<Texture2D>("images/joinus");
            FBLink = content.Load<Texture2D>("images/fb");


            for (int i = 0; i < 7; i++)
            {
                // For example, i = 3 gives 'F', so this pass loads images/F2, F4, F8 and
                // sounds/piano-F2, piano-F4, piano-F8.
                char current = allNotes[i];
                // loading all images...
                Notes[i, 0] = content.Load<Texture2D>("images/" + current.ToString() + "2");
                Notes[i, 1] = content.Load<Texture2D>("images/" + current.ToString() + "4");
                Notes[i, 2] = content.Load<Texture2D>("images/" + current.ToString() + "8");

                //loading all sounds
                Piano[i, 0] = content.Load<SoundEffect>("sounds/piano-" + current.ToString() + "2");
                Piano[i, 1] = content.Load<SoundEffect>("sounds/piano-" + current.ToString() + "4");
				Piano[i, 2] = content.Load<SoundEffect>("sounds/piano-" + current.ToString() + "8");
            }

            FontA = content.Load<SpriteFont>("fonts/SpriteFontA");
            FontB = content.Load<SpriteFont>("fonts/RaceSlo");

            // The counter runs 1 to 5 to match the asset names Level1 to Level5, while the array
            // slots are 0 to 4.
            for (int i = 1; i <= 5; i++)
            {
                Levels[i-1] = content.Load<SoundEffect>("sounds/Level"+i.ToString());
            }

            Theme = content.Load<Song>("sounds/Song01");
        }

        /// <summary>
        /// Resizes an image.  
        /// </summary>
        private static Texture2D Resize(Texture2D texture, int width, int height)
        {
            // Encodes the texture as a PNG of the requested size into memory, then decodes it into
            // a new texture on the device stored by Load.
            MemoryStream stream = new MemoryStream();
            texture.SaveAsPng(stream, width, height);
            // Saving leaves the stream position at the end; without the rewind FromStream would
            // have nothing left to read.
            stream.Seek(0, SeekOrigin.Begin);
            Texture2D finalTexture = Texture2D.FromStream(device, stream);
            stream.Close();
            stream = null;
            return finalTexture;
        }
		static Texture2D StreamLoadTexture(string filename)
		{
			Texture2D texture;
			// Reads a raw image file from the Content folder through the title container instead
			// of the content pipeline, so the name must include its extension; it needs the device
			// set by Load.
			using(var stream = TitleContainer.OpenStream("Content/" + filename))
			{
				texture = Texture2D.FromStream(device, stream);
			}
			return texture;
		}
    }
}
