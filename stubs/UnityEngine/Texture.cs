// Stand-in for the engine's textures: a name and a size, and for Texture2D the image it holds. There
// is no renderer: LoadImage takes a PNG's bytes and reads its size from the header.
using System;
using System.Linq;

namespace UnityEngine
{
	public class Texture : Object
	{
		public int width;
		public int height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}

		private static readonly byte[] pngSignature = { 137, 80, 78, 71, 13, 10, 26, 10 };

		/// <summary>The image bytes that LoadImage took.</summary>
		public byte[] data { get; private set; }

		/// <summary>Takes a PNG image; false, leaving the texture as it was, for anything else.</summary>
		public bool LoadImage(byte[] bytes)
		{
			if (bytes == null || bytes.Length < 24 || !bytes.Take(8).SequenceEqual(pngSignature))
			{
				return false;
			}
			width = BigEndian(bytes, 16);
			height = BigEndian(bytes, 20);
			data = bytes;
			return true;
		}

		private static int BigEndian(byte[] bytes, int at)
		{
			return bytes[at] << 24 | bytes[at + 1] << 16 | bytes[at + 2] << 8 | bytes[at + 3];
		}
	}
}
