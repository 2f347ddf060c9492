/*
 * Runs a borderless-style score widget that the user can drag. The "scrolling" storyboard starts
 * as soon as the widget is built. ShowHighScore plays the blink and high-score animations, then
 * colours one of three score lines red and the others black.
 */
using Microsoft.Expression.Interactivity;
using Microsoft.Expression.Interactivity.Media;
using Microsoft.Expression.Media;
using System.Windows;
using System.Windows.Media.Animation;
using System.Windows.Controls;
using System.Windows.Media;

namespace MiniPomo
{
	/// <summary>
	/// Interaction logic for Widget.xaml
	/// </summary>
    public partial class Widget : System.Windows.Window
    {      
		#region Init and Form1_Load
        public Widget()
        {
            this.InitializeComponent();

            this.MouseLeftButtonDown += (obj, ev) => this.DragMove();
		    // FindResource throws if no resource with this key is found.
		    Storyboard storyboard = (Storyboard) this.FindResource("scrolling");           // UI様式のstyle部の名称参照
            storyboard.Begin();
        }
        #endregion

        public void
        ShowHighScore(int placement)
        {
            Storyboard sb = (Storyboard)FindResource("BlinkScore");           // UI様式のstyle部の名称参照
            sb.Begin();

                Storyboard sb2 = (Storyboard)FindResource("AnimHighScore");           // UI様式のstyle部の名称参照
                // AutoReverse plays the high-score animation forward and then back to its start
                // values.
                sb2.AutoReverse = true;
                sb2.Begin();

            HighLightScore(placement);
        }

        private void HighLightScore(int placement)
        {
            SolidColorBrush brush = System.Windows.Media.Brushes.Red;
            ResetAllHiLight();
            // For example, placement 2 turns scoretop2 red while 1 and 3 stay black; any placement
            // other than 1 to 3 leaves all three black.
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
        /// Resets all three score lines to black so only the chosen placement stays highlighted.
        /// </summary>
        void ResetAllHiLight()
        {
            SolidColorBrush brush2 = System.Windows.Media.Brushes.Black;

            scoretop1.Foreground = brush2;
            scoretop2.Foreground = brush2;
            scoretop3.Foreground = brush2;
        }
    }
}
