/*
 * Holds an integer Mm paired with a ColorString, both set by the constructor and writable
 * afterwards.
 */
namespace MelnoFen.UserControls
{
    public class FocalLengthPair
    {
        public FocalLengthPair (int mm, string colorString)
        {
            ColorString = colorString;
            Mm = mm;
        }
        public string ColorString { get; set; }
        public int Mm { get; set; }
    }
}
