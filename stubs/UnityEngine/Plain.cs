// Stand-in for parts of the Unity engine (UnityEngine) that only unreached code calls: line
// drawing, quality levels and device facts. Written for this project; not the engine maker's code.
using System;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
	/// <summary>
	/// Every GL call is empty here, so nothing is drawn; Unity draws immediate-mode geometry.
	/// </summary>
	public static class GL
	{
		public const int LINES = 1;

		public static void PushMatrix() { }
		public static void PopMatrix() { }
		public static void LoadPixelMatrix() { }
		public static void Begin(int mode) { }
		public static void End() { }
		public static void Vertex3(float x, float y, float z) { }
	}

	public static class QualitySettings
	{
		/// <summary>
		/// The level starts at 3 within 0 to 5 here. Unity takes the levels from the project's
		/// quality settings.
		/// </summary>
		static int level = 3;

		public static int GetQualityLevel() { return level; }
		public static void DecreaseLevel() { if (level > 0) level--; }
		public static void IncreaseLevel() { if (level < 5) level++; }
	}

	public static class SystemInfo
	{
		public static string graphicsDeviceName { get { return "none"; } }
		public static string graphicsDeviceVersion { get { return "none"; } }
		public static string graphicsDeviceVendor { get { return "none"; } }
		public static int graphicsMemorySize { get { return 0; } }
		public static bool supportsShadows { get { return false; } }
		public static bool supportsImageEffects { get { return false; } }
		public static bool supportsRenderTextures { get { return false; } }
	}

	/// <summary>A plain PNG writer (RGBA, no filtering) for Texture2D.EncodeToPNG.</summary>
	static class Png
	{
		static uint[] table;

		internal static byte[] Encode(int width, int height, byte[] rgba)
		{
			MemoryStream png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
			byte[] header = new byte[13];
			Big(header, 0, (uint)width);
			Big(header, 4, (uint)height);
			header[8] = 8;
			header[9] = 6;
			Chunk(png, "IHDR", header);
			MemoryStream data = new MemoryStream();
			using (ZLibStream z = new ZLibStream(data, CompressionLevel.Fastest, true))
				for (int y = 0; y < height; y++)
				{
					z.WriteByte(0);
					z.Write(rgba, y * width * 4, width * 4);
				}
			Chunk(png, "IDAT", data.ToArray());
			Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		static void Chunk(Stream s, string type, byte[] body)
		{
			byte[] head = new byte[8];
			Big(head, 0, (uint)body.Length);
			for (int i = 0; i < 4; i++) head[4 + i] = (byte)type[i];
			s.Write(head, 0, 8);
			s.Write(body, 0, body.Length);
			uint crc = Crc(Crc(0xFFFFFFFF, head, 4, 4), body, 0, body.Length) ^ 0xFFFFFFFF;
			byte[] tail = new byte[4];
			Big(tail, 0, crc);
			s.Write(tail, 0, 4);
		}

		static uint Crc(uint crc, byte[] bytes, int start, int count)
		{
			if (table == null)
			{
				table = new uint[256];
				for (uint n = 0; n < 256; n++)
				{
					uint c = n;
					for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xEDB88320 ^ (c >> 1) : c >> 1;
					table[n] = c;
				}
			}
			for (int i = start; i < start + count; i++) crc = table[(crc ^ bytes[i]) & 0xFF] ^ (crc >> 8);
			return crc;
		}

		static void Big(byte[] b, int at, uint v)
		{
			b[at] = (byte)(v >> 24); b[at + 1] = (byte)(v >> 16); b[at + 2] = (byte)(v >> 8); b[at + 3] = (byte)v;
		}
	}
}
