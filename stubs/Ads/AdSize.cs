// Stand-in for the Google Mobile Ads SDK (outside code): the banner sizes the scripts ask for.
namespace GoogleMobileAds.Api
{
	public class AdSize
	{
		// Width and height in density-independent pixels; a smart banner spans the screen's width (-1).
		public int Width;
		public int Height;

		public AdSize(int width, int height)
		{
			Width = width;
			Height = height;
		}

		public static AdSize SmartBanner { get { return new AdSize(-1, 50); } }
		public static AdSize MediumRectangle { get { return new AdSize(300, 250); } }

		public override string ToString()
		{
			return Width + "x" + Height;
		}
	}
}
