using System.Drawing;

namespace SensorSPTools.Common
{
    /// <summary>
    /// A product in cmbProChoice: its name, and the image drawn beside it (null when it has none).
    /// </summary>
    public class MyItem
    {
        public string Text { get; }

        public Image Img { get; }

        public MyItem(string text, Image img)
        {
            Text = text;
            Img = img;
        }

        public override string ToString()
        {
            return Text;
        }
    }
}
