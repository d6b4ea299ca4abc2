using System; 
using System.IO;
using System.Text;
namespace OpenCvImage.CvImageMetadata { 
	/// <summary>
	/// Pixel dimensions stored as 16-bit values, so each axis is at most 32767.
	/// </summary>
	public struct Resolution { 
		public Int16 x;
		public Int16 y; 
	}
	public class CvImageMetadata { 
		/// <summary>
		/// Writes the pixels per inch into the file's own resolution. A JPEG keeps them in its JFIF
		/// segment, which OpenCV writes right after the start marker. The file is reached through
		/// managed file calls only.
		/// </summary>
		public static void UpdateMetadada(String name, Resolution resolution) { 
			byte[] data = File.ReadAllBytes(name);
			if (data.Length > 17 && data[0] == 0xFF && data[1] == 0xD8 && data[2] == 0xFF && data[3] == 0xE0
				&& Encoding.ASCII.GetString(data, 6, 5) == "JFIF\0") {
				data[13] = 1; // density in dots per inch
				data[14] = (byte)(resolution.x >> 8);
				data[15] = (byte)resolution.x;
				data[16] = (byte)(resolution.y >> 8);
				data[17] = (byte)resolution.y;
				File.WriteAllBytes(name, data);
			}
		}
	}
}
