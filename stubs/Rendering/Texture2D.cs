// Stand-in for the Unity engine's Texture2D (written from the callers and Unity's public docs): a real 8-bit pixel array.
using System;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
	public class Texture2D : Texture
	{
		readonly TextureFormat pFormat;
		// RGBA bytes, 4 a pixel, row 0 at the bottom as in Unity.
		readonly byte[] pPixels;

		static uint[] sCrcTable;
		static Texture2D sWhite;

		public static Texture2D whiteTexture
		{
			get { return sWhite ?? (sWhite = new Texture2D(4, 4)); }
		}

		public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true)
		{
		}

		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			pWidth = width;
			pHeight = height;
			pFormat = format;
			pPixels = new byte[width * height * 4];
			if (format == TextureFormat.RGB24)
				for (int i = 3; i < pPixels.Length; i += 4)
					pPixels[i] = 255;
			name = string.Empty;
		}

		// Coordinates outside the texture repeat (the default wrap mode).
		public Color GetPixel(int x, int y)
		{
			if (pWidth == 0 || pHeight == 0)
				return new Color(0f, 0f, 0f, 0f);
			int i = mIndex(mRepeat(x, pWidth), mRepeat(y, pHeight));
			return new Color(pPixels[i] / 255f, pPixels[i + 1] / 255f, pPixels[i + 2] / 255f, pPixels[i + 3] / 255f);
		}

		public void SetPixel(int x, int y, Color color)
		{
			if (x < 0 || y < 0 || x >= pWidth || y >= pHeight)
				return;
			int i = mIndex(x, y);
			pPixels[i] = mByte(color.r);
			pPixels[i + 1] = mByte(color.g);
			pPixels[i + 2] = mByte(color.b);
			pPixels[i + 3] = pFormat == TextureFormat.RGB24 ? (byte)255 : mByte(color.a);
		}

		// The pixels are kept here only, so there is nothing to upload.
		public void Apply()
		{
		}

		// Nothing is rendered: the screen reads as opaque black.
		public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps)
		{
			int lX0 = (int)source.x;
			int lY0 = (int)source.y;
			int lX1 = Math.Min(lX0 + (int)source.width, Screen.width);
			int lY1 = Math.Min(lY0 + (int)source.height, Screen.height);
			for (int y = Math.Max(lY0, 0); y < lY1; y++)
				for (int x = Math.Max(lX0, 0); x < lX1; x++)
					SetPixel(destX + x - lX0, destY + y - lY0, new Color(0f, 0f, 0f, 1f));
		}

		// A PNG file of the pixels: RGB for RGB24, RGBA otherwise, 8 bits a channel, no filtering.
		public byte[] EncodeToPNG()
		{
			bool lAlpha = pFormat != TextureFormat.RGB24;
			int lChannels = lAlpha ? 4 : 3;
			MemoryStream lRaw = new MemoryStream();
			using (ZLibStream lZip = new ZLibStream(lRaw, CompressionLevel.Optimal, true))
			{
				byte[] lRow = new byte[1 + pWidth * lChannels];
				for (int y = pHeight - 1; y >= 0; y--)
				{
					for (int x = 0; x < pWidth; x++)
						Array.Copy(pPixels, mIndex(x, y), lRow, 1 + x * lChannels, lChannels);
					lZip.Write(lRow, 0, lRow.Length);
				}
			}

			MemoryStream lPng = new MemoryStream();
			lPng.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
			byte[] lHeader = new byte[13];
			mPutInt(lHeader, 0, (uint)pWidth);
			mPutInt(lHeader, 4, (uint)pHeight);
			lHeader[8] = 8;
			lHeader[9] = (byte)(lAlpha ? 6 : 2);
			mWriteChunk(lPng, "IHDR", lHeader);
			mWriteChunk(lPng, "IDAT", lRaw.ToArray());
			mWriteChunk(lPng, "IEND", new byte[0]);
			return lPng.ToArray();
		}

		int mIndex(int x, int y)
		{
			return (y * pWidth + x) * 4;
		}

		static int mRepeat(int aValue, int aSize)
		{
			int lValue = aValue % aSize;
			return lValue < 0 ? lValue + aSize : lValue;
		}

		static byte mByte(float aValue)
		{
			return (byte)Math.Round(Math.Clamp(aValue, 0f, 1f) * 255f);
		}

		static void mPutInt(byte[] aBuffer, int aOffset, uint aValue)
		{
			aBuffer[aOffset] = (byte)(aValue >> 24);
			aBuffer[aOffset + 1] = (byte)(aValue >> 16);
			aBuffer[aOffset + 2] = (byte)(aValue >> 8);
			aBuffer[aOffset + 3] = (byte)aValue;
		}

		static void mWriteChunk(Stream aStream, string aType, byte[] aData)
		{
			byte[] lBytes = new byte[12 + aData.Length];
			mPutInt(lBytes, 0, (uint)aData.Length);
			for (int i = 0; i < 4; i++)
				lBytes[4 + i] = (byte)aType[i];
			Array.Copy(aData, 0, lBytes, 8, aData.Length);
			mPutInt(lBytes, 8 + aData.Length, mCrc(lBytes, 4, 4 + aData.Length));
			aStream.Write(lBytes, 0, lBytes.Length);
		}

		// CRC-32 of the chunk type and data, as the PNG format requires.
		static uint mCrc(byte[] aBytes, int aOffset, int aCount)
		{
			if (sCrcTable == null)
			{
				uint[] lTable = new uint[256];
				for (uint n = 0; n < 256; n++)
				{
					uint c = n;
					for (int k = 0; k < 8; k++)
						c = (c & 1) != 0 ? 0xEDB88320u ^ (c >> 1) : c >> 1;
					lTable[n] = c;
				}
				sCrcTable = lTable;
			}
			uint lCrc = 0xFFFFFFFFu;
			for (int i = aOffset; i < aOffset + aCount; i++)
				lCrc = sCrcTable[(lCrc ^ aBytes[i]) & 0xFF] ^ (lCrc >> 8);
			return lCrc ^ 0xFFFFFFFFu;
		}
	}
}
