/*
 * Turns a level number into a short tune and puts its notes on screen one at a time. ChooseSong
 * must be called first: it picks the level's pairs of note heights and lengths and sets the count
 * of notes still to show. Each ShowNextNote then creates the next note at a random spot, adds it
 * to the screen and the notes list, and plays it. CheckCollision removes and replays every note
 * the given sprite touches and reports whether the oldest note was the one hit.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using MonoFireFly;
using System;
using System.Collections.Generic;
using System.Linq;

namespace meldeZo
{
    /// <summary>
    /// Generates the screen and manages notes
    /// </summary>
    public class Composer : XNABase
    {

        private Screen screen;
        private Layer parentLayer;
        private GraphicsDevice graphicsDevice;

        private Riddle currentSong;
        private int notes2add;
        private const int NoteInitSize = 1024;

        /// <summary>
        /// Each NH array holds letter indices into Art's note tables and the NL array beside it the
        /// matching variant index; entries at the same position form one note, e.g. level 2
        /// position 1 is height 4, length 1, giving Art.Notes[4, 1].
        /// </summary>
        private int[] NHLevel1 = new int[] { 0, 1, 2 };
        private int[] NLLevel1 = new int[] { 0, 1, 0 };
        private int[] NHLevel2 = new int[] { 1,4,0,2 };
        private int[] NLLevel2 = new int[] { 0,1,2,0 };
        private int[] NHLevel3 = new int[] { 2,6,4,2 };
        private int[] NLLevel3 = new int[] { 0,1,0,1 };
        private int[] NHLevel4 = new int[] { 1,3,5,2,4 };
        private int[] NLLevel4 = new int[] { 0,2,1,1,0 };
        private int[] NHLevel5 = new int[] { 3,5,3,6,4,2 };
        private int[] NLLevel5 = new int[] { 1,0,2,2,1,0 };

        public List<Note> notes = new List<Note>();
        /// <summary>
        /// Counts the notes still on screen; a null list counts as 0.
        /// </summary>
        public int NotesLeft => this.notes?.Count ?? 0;
        public int NOTEMINSIZE = 64;

        private Random rand = new Random();

        public Composer(Screen gamescreen, GraphicsDevice device, Layer parent)
        {
            this.screen = gamescreen;
            this.graphicsDevice = device;
            this.parentLayer = parent;
        }

        public void ChooseSong(int level)
        {
            currentSong = new Riddle();
            // Any level outside 2 to 5, including 0 or above 5, falls back to the level 1 tune.
            switch (level)
            {
                case 5:
                    currentSong.noteheights = NHLevel5;
                    currentSong.notelenghts = NLLevel5;
                    break;
                case 4:
                    currentSong.noteheights = NHLevel4;
                    currentSong.notelenghts = NLLevel4;
                    break;
                case 3:
                    currentSong.noteheights = NHLevel3;
                    currentSong.notelenghts = NLLevel3;
                    break;
                case 2:
                    currentSong.noteheights = NHLevel2;
                    currentSong.notelenghts = NLLevel2;
                    break;
                default:
                    currentSong.noteheights = NHLevel1;
                    currentSong.notelenghts = NLLevel1;
                    break;
            }

            // The length comes from the heights array, so each lengths array must be at least as
            // long; all five pairs here have equal lengths.
            currentSong.length = currentSong.noteheights.Length;
            notes2add = currentSong.length;
        }
        
        /// <summary>
        /// Takes the note off the screen, plays its sound once more and drops it from the list, so
        /// notes[0] moves on to the next oldest note.
        /// </summary>
        private void RemoveNote (Note nt)
        {
            screen.Children.Remove(nt);
            PlayNote(nt.NOTEHEIGHT, nt.NOTELENGTH);
            notes.Remove(nt);
        }
        public int CheckCollision (Sprite spr)
        {
            int ret = 0;
            bool gotnote = false;
            bool lost = false;
            // Reverse buffers a copy of the list, which lets RemoveNote change the list during the
            // loop.
            foreach (var n in notes.AsEnumerable().Reverse())
            {
                bool wascollided = n.CheckCollision(spr);
                if (wascollided)
                {
                    //out of order detection
                    if (n != notes[0] )
                        lost = true;
                    RemoveNote(n);
                }
                gotnote |= wascollided;
            }
            // Result: 0 nothing hit, 1 notes hit in order, 2 at least one hit out of order; 2
            // overrides 1.
            if (gotnote)
                ret = 1;
            if (lost)
                ret = 2;
            return ret;
        }

        public Note ShowNextNote()
        {
            // The index is the number already shown, e.g. a 4-note tune with 4 left gives index 0,
            // then 1, 2 and 3; it is only valid while Notes2Add is above 0.
            int current = currentSong.length - notes2add;
            notes2add--;

            int height = currentSong.noteheights[current];
            int lenght = currentSong.notelenghts[current];

            // Rotation speed is GetRandom(5) - 2, so -2 to 2; direction is 0 to 359 degrees; speed
            // is 2 * (1 + 0..4), so 2, 4, 6, 8 or 10.
            var nt = new Note(graphicsDevice, parentLayer,
                    height,
                    lenght,
                    GetRandom(5) - 2,
                    GetRandomDirection(),
                    2 * (1 + GetRandom(5)));
            notes.Add(nt);

            screen.AddSprite(nt, GetRandomCoord());

            PlayNote(height, lenght);
            return nt;
        }


        /// <summary>
        /// Any failure while playing is swallowed, so a missing or bad sound never stops gameplay.
        /// </summary>
        private void PlayNote (int nH, int nL)
        {
            try
            {
                Art.Piano[nH, nL].Play();
            }
            catch
            { }
           
        }

        /// <summary>
        /// Keeps a NOTEMINSIZE margin on each side, e.g. a 2560-wide display gives x from 64 up to
        /// 2495.
        /// </summary>
        private XPoint GetRandomCoord()
        {
            var randomGenerator = new Random();
            int x = NOTEMINSIZE + randomGenerator.Next(graphicsDevice.DisplayMode.Width - 2 * NOTEMINSIZE);
            int y = NOTEMINSIZE + randomGenerator.Next(graphicsDevice.DisplayMode.Height - 2 * NOTEMINSIZE);
            return new XPoint(x, y);
        }

        private int GetRandomDirection()
        {
            return rand.Next(360);
        }

        private int GetRandom (int k)
        {
            return rand.Next(k);
        }

        public int Notes2Add => notes2add;
        /// <summary>
        /// Applies the flag to every note currently in the list; Note.UpdateMovement does nothing
        /// while it is false.
        /// </summary>
        public void SetNotesMoving (bool timetomove)
        {
            foreach (var n in notes)
            {
                n.timetomove = timetomove;
            }
        }
    }
}
