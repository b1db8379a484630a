/*
 * Copies the rest of a stream into a new memory stream rewound to position zero.
 */
using System.IO;

internal class StreamHelper
{
	public static MemoryStream CopyToMemoryStream(Stream stream)
	{
		MemoryStream memoryStream = new MemoryStream();
		stream.CopyTo(memoryStream);
		memoryStream.Position = 0;
		return memoryStream;
	}
}
