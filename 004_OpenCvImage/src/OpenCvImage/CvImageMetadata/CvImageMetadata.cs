using System; 
namespace OpenCvImage.CvImageMetadata { 
	/// <summary>
	/// Pixel dimensions stored as 16-bit values, so each axis is at most 32767.
	/// </summary>
	public struct Resolution { 
		public Int16 x;
		public Int16 y; 
	}
	public class CvImageMetadata { 
		public static void UpdateMetadada(String name, Resolution resolution) { 
		}
	}
}
