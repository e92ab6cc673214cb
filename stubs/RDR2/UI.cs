// Stand-in for ScriptHookRDR2DotNet's RDR2.UI (what the game draws on screen), so that the script runs without the game.
// The host reads back what is shown: the current subtitle and the text drawn in the last frame.
using System.Drawing;

namespace RDR2.UI
{
    public enum Alignment
    {
        Left
    }

    public class TextElement
    {
        private readonly string caption;

        public TextElement(string caption, PointF position, float scale, Color color, Alignment alignment, bool shadow, bool outline)
        {
            this.caption = caption;
        }

        public bool Enabled { get; set; }

        public void Draw()
        {
            if (Enabled)
            {
                Screen.Text = caption;
            }
        }
    }

    public class Sprite
    {
        public Sprite(string dictionary, string name, SizeF size, PointF position, Color color)
        {
        }

        public bool Enabled { get; set; }

        public void Draw()
        {
        }
    }

    public static class Screen
    {
        public static string Subtitle { get; private set; }

        public static string Text { get; internal set; }

        public static void DisplaySubtitle(string text)
        {
            Subtitle = text;
        }

        public static void PrintSubtitle(string text)
        {
            Subtitle = text;
        }
    }
}
