/*
 * Runs a small draggable score window whose brand text scrolls from load on. ShowHighScore plays
 * blink and scaling animations and paints one of the top three score lines red.
 */
#region

using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;

#endregion

namespace MiniPomo.Source.WindowsXaml
{
    public partial class Widget : Window
    {
        public Widget()
        {
            InitializeComponent();
            // TitleBar Move by drag
            MouseLeftButtonDown += (obj, ev) => DragMove();
            //TitleBar brand text
            var brandScrolling = (Storyboard)FindResource("scrolling");
            brandScrolling.Begin();
        }

        public void ShowHighScore(int placement)
        {
            var blink = (Storyboard)FindResource("BlinkScore");
            blink.Begin();
            var scaling = (Storyboard)FindResource("AnimHighScore");
            // AutoReverse makes the scale animation play back to its starting size after it grows.
            scaling.AutoReverse = true;
            scaling.Begin();

            HighLightScore(placement);
        }
        //high lighting
        void HighLightScore(int placement)
        {
            // Placement 1 to 3 picks the line to paint; any other value leaves all three lines
            // black after the reset.
            var brush = Brushes.Red;
            ResetAllHiLight();
            switch (placement)
            {
                case 1:
                    scoretop1.Foreground = brush;
                    break;
                case 2:
                    scoretop2.Foreground = brush;
                    break;
                case 3:
                    scoretop3.Foreground = brush;
                    break;
            }
        }

        /// <summary>
        /// Called before each highlight so that at most one line is red at a time.
        /// </summary>
        void ResetAllHiLight()
        {
            var noBrush = Brushes.Black;
            scoretop1.Foreground = noBrush;
            scoretop2.Foreground = noBrush;
            scoretop3.Foreground = noBrush;
        }
    }
}
