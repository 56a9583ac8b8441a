/*
 * Plain holder for a position, size, font size and font family.
 */
using System.Drawing;

namespace WgaApp.ui
{
	public class OriginalSizeInfo
	{
		public double x;
		public double y;
		public double width;
		public double height;
		public double font;
		public FontFamily fontFamily;
	}
}
