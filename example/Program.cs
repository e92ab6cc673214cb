// Plays the host's part for the RDR2Ranching script, as the game with ScriptHookRDR2DotNet does:
// creates the script, runs its frames on typed commands and prints what the game shows.
using System;
using System.Collections.Generic;
using System.Globalization;
using RDR2;
using RDR2.Math;
using RDR2.UI;

namespace Host
{
    /// <summary>
    /// Feeds the script one frame at a time from commands typed on standard input and prints to the
    /// console each change the script makes to the screen or the world. Main runs one frame before
    /// reading input. After that, "goto" moves the player and runs a frame, "press" holds a control
    /// for one frame, and "wait" runs frames until the game clock reaches the target. After each
    /// frame, frame() compares the screen with the last values it printed and reads the world lists
    /// from counts it keeps, so each change is printed once.
    /// </summary>
    public static class Program
    {
        private static readonly Script script = new RDR2Ranching.RDR2Ranching();
        /// <summary>
        /// Blips already reported as deleted; HashSet.Add returns false for a repeat, so each
        /// deletion prints only once even though deleted blips stay in World.Blips.
        /// </summary>
        private static readonly HashSet<Blip> deleted = new HashSet<Blip>();
        private static string subtitle;
        private static string text;
        /// <summary>
        /// Count of World.Props entries already printed; the list only grows here, so frame()
        /// prints just the entries past this count.
        /// </summary>
        private static int props;
        /// <summary>
        /// Same as props, for World.Blips.
        /// </summary>
        private static int blips;

        public static void Main()
        {
            frame();
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                eInputType control;
                if (words.Length == 4 && words[0] == "goto")
                {
                    Game.Player.Character.Position = new Vector3(number(words[1]), number(words[2]), number(words[3]));
                    frame();
                }
                else if (words.Length == 2 && words[0] == "press" && Enum.TryParse(words[1], true, out control))
                {
                    Game.Press(control);
                    frame();
                }
                else if (words.Length == 2 && words[0] == "wait")
                {
                    // The end time is fixed before the loop and each frame moves GameTime forward,
                    // so with 33 ms frames "wait 100" runs 4 frames (at +0, +33, +66 and +99); a
                    // zero or negative wait runs none.
                    int end = Game.GameTime + (int)number(words[1]);
                    while (Game.GameTime < end)
                    {
                        frame();
                    }
                }
                else if (words.Length > 0)
                {
                    Console.WriteLine("commands: goto X Y Z | press jump|duck|up|down|accept|back | wait MS");
                }
            }
        }

        private static float number(string word)
        {
            // InvariantCulture makes "1.5" parse the same on any locale; text that is not a number
            // throws and ends Main.
            return float.Parse(word, CultureInfo.InvariantCulture);
        }

        private static string where(Vector3 pos)
        {
            return string.Format(CultureInfo.InvariantCulture, "at {0} {1} {2}", pos.X, pos.Y, pos.Z);
        }

        private static void frame()
        {
            script.Frame();
            if (Screen.Subtitle != subtitle)
            {
                subtitle = Screen.Subtitle;
                Console.WriteLine("subtitle: " + subtitle);
            }
            if (Screen.Text != text)
            {
                text = Screen.Text;
                // Script.Frame sets Text to null at the start of every frame, so text that
                // disappears updates the stored value but prints nothing.
                if (text != null)
                {
                    Console.WriteLine("help text: " + text);
                }
            }
            for (; props < World.Props.Count; props++)
            {
                Console.WriteLine("prop made: " + World.Props[props].Model + " " + where(World.Props[props].Position));
            }
            for (; blips < World.Blips.Count; blips++)
            {
                Console.WriteLine("blip made: " + World.Blips[blips].Label + " " + where(World.Blips[blips].Position));
            }
            foreach (Blip blip in World.Blips)
            {
                if (!blip.Exists && deleted.Add(blip))
                {
                    Console.WriteLine("blip deleted: " + blip.Label + " " + where(blip.Position));
                }
            }
        }
    }
}
