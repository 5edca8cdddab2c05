// Placeholder art: the designers name these images but none of them ships, so each is a blank
// bitmap of the same name.
using System.Drawing;

namespace DRAVOTRO.Properties
{
    internal static class Resources
    {
        /// <summary>
        /// Each call allocates a new 16 by 16 bitmap, so no two reads ever share an instance, and
        /// each caller holds its own bitmap.
        /// </summary>
        static Bitmap Blank()
        {
            return new Bitmap(16, 16);
        }

        /// <summary>
        /// Like every property here, each get returns a fresh bitmap, so a caller that reads it
        /// repeatedly, for example while painting, gets a new object on every read.
        /// </summary>
        internal static Bitmap _28 { get { return Blank(); } }
        internal static Bitmap av_base { get { return Blank(); } }
        internal static Bitmap av_bill { get { return Blank(); } }
        internal static Bitmap av_buy { get { return Blank(); } }
        internal static Bitmap av_oa { get { return Blank(); } }
        internal static Bitmap av_rpt { get { return Blank(); } }
        internal static Bitmap av_sale { get { return Blank(); } }
        internal static Bitmap av_sys { get { return Blank(); } }
        internal static Bitmap loginbg { get { return Blank(); } }
        internal static Bitmap logo1 { get { return Blank(); } }
        internal static Bitmap logo_bg { get { return Blank(); } }
        internal static Bitmap menu_bg { get { return Blank(); } }
        internal static Bitmap toolbar2 { get { return Blank(); } }
        internal static Bitmap toolbarbg11 { get { return Blank(); } }
        internal static Bitmap toolbarborder { get { return Blank(); } }
        internal static Bitmap toolbarborder2 { get { return Blank(); } }
        internal static Bitmap top_bg { get { return Blank(); } }
        internal static Bitmap top_exit1 { get { return Blank(); } }
        internal static Bitmap top_line { get { return Blank(); } }
        internal static Bitmap top_lock { get { return Blank(); } }
        internal static Bitmap top_support { get { return Blank(); } }
    }
}
