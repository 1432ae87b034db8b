// Stand-in for the game's LZMA helper plug-in (CompressAndDecompress, on the LZMA SDK): packs and unpacks
// an LZMA-alone file (5 bytes of coder properties, 8 bytes of unpacked size, then the packed data) with SharpCompress.
using System;
using System.IO;
using SharpCompress.Compressors.LZMA;

public class CompressAndDecompress
{
    /// <summary>Packs the file inFile into the LZMA file outFile (properties, unpacked size, packed data).</summary>
    public static void CompressFileLZMA(string inFile, string outFile)
    {
        using (FileStream input = new FileStream(inFile, FileMode.Open, FileAccess.Read))
        using (FileStream output = new FileStream(outFile, FileMode.Create, FileAccess.Write))
        {
            using (MemoryStream packed = new MemoryStream())
            {
                byte[] properties;
                using (LzmaStream encoder = LzmaStream.Create(LzmaEncoderProperties.Default, false, packed))
                {
                    properties = encoder.Properties;
                    input.CopyTo(encoder);
                }
                output.Write(properties, 0, properties.Length);
                output.Write(BitConverter.GetBytes(input.Length), 0, 8);
                byte[] data = packed.ToArray();
                output.Write(data, 0, data.Length);
            }
        }
    }

    /// <summary>Unpacks the LZMA file inFile into the file outFile.</summary>
    public static void DecompressFileLZMA(string inFile, string outFile)
    {
        using (FileStream input = new FileStream(inFile, FileMode.Open, FileAccess.Read))
        using (FileStream output = new FileStream(outFile, FileMode.Create, FileAccess.Write))
        {
            byte[] properties = new byte[5];
            if (input.Read(properties, 0, 5) != 5)
            {
                throw new InvalidDataException("LZMA file too short: " + inFile);
            }
            byte[] sizeBytes = new byte[8];
            if (input.Read(sizeBytes, 0, 8) != 8)
            {
                throw new InvalidDataException("LZMA file too short: " + inFile);
            }
            long outSize = BitConverter.ToInt64(sizeBytes, 0);
            long inSize = input.Length - input.Position;
            using (LzmaStream decoder = LzmaStream.Create(properties, input, inSize, outSize, true))
            {
                decoder.CopyTo(output);
            }
        }
    }
}
