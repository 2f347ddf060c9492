using System.Windows.Media.Imaging;

namespace MiniPomo.Source.WindowsXaml.Converter
{
    public static class StringConverter
    {
        /// <summary>
        /// A frozen copy of the image that any thread can read.
        /// </summary>
        public static BitmapSource BitmapSource(BitmapImage img)
        {
            var frame = BitmapFrame.Create(img);
            frame.Freeze();
            return frame;
        }
    }
}
