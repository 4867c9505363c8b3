/*
 * Moves bytes between files, byte arrays and streams, hashes byte arrays, and reports whether a
 * file can be opened exclusively. Every ToFile overload ends in WriteToStream, which closes both
 * streams. FromFile reads through ReadFile, which disposes the stream it receives. ToArray leaves
 * its stream open and restores the stream's position.
 */
using System.Security.Cryptography;
namespace System.IO
{
	public static class StreamExtension
	{
		/// <summary>
		/// Returns a warning message when opening the file for exclusive read/write throws
		/// IOException. It returns null when the path is empty or missing, when the file opens, or
		/// when any other exception occurs.
		/// </summary>
		public static string IsFileLocked(this string fileName)
		{
			try
			{
				if (!string.IsNullOrEmpty(fileName) && File.Exists(fileName))
				{
					try
					{
						using (var fileStream = new FileStream(fileName, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
						{
							// File is NOT locked
						}
					}
					catch (IOException ex)
					{
						string processName = String.Empty;
						if (!string.IsNullOrEmpty(processName))
							return String.Format("Uwaga! Plik {0} jest zablokowany przez program {1}!", Path.GetFileName(fileName), processName);
						else
							return String.Format("Uwaga! Plik {0} jest zablokowany przez inny program!", Path.GetFileName(fileName));
					}
				}
			}
			catch
			{
			}
			return null;
		}


		/// <summary>
		/// Creates or truncates the target file, and WriteToStream then closes the source stream.
		/// </summary>
		public static void ToFile(this Stream stream, string path)
		{
			using (var fs = new FileStream(path, FileMode.Create, FileAccess.Write))
			{
				stream.WriteToStream(fs);
			}
		}

		/// <summary>
		/// Zwraca SHA512 hash z podanej tablicy
		/// </summary>
		/// <param name="b">Tablica danych</param>
		/// <returns>Hash, w przypadku nullowego parametru wejściowego zwraca pusty string</returns>
		public static string GetHash(byte[] b)
		{
			string result = string.Empty;
			if (b == null)
				return result;
			using (var SHA512 = new SHA512CryptoServiceProvider())
			{
				// SHA-512 gives 64 bytes, which Base64 encodes as an 88-character string.
				result = Convert.ToBase64String(SHA512.ComputeHash(b));
			}
			return result;
		}

		public static void ToFile(this string path, byte[] fileData)
		{
			if (String.IsNullOrEmpty(path))
				throw new System.ArgumentException("Nie podano ścieżki zapisywanego pliku.");
			if (fileData == null)
				throw new ArgumentNullException("fileData");
			if (fileData.Length == 0)
				throw new ArgumentException("Nie mozna zapisac pliku o wielkosci 0.");
			ToFile(new MemoryStream(fileData), path);
		}

		public static void ToFile(this byte[] fileData, string path)
		{
			if (String.IsNullOrEmpty(path))
				throw new System.ArgumentException("Nie podano ścieżki zapisywanego pliku.");
			if (fileData == null)
				throw new ArgumentNullException("fileData");
			if (fileData.Length == 0)
				throw new ArgumentException("Nie mozna zapisac pliku o wielkosci 0.");
			using (Stream ms = new MemoryStream(fileData))
			{
				ms.ToFile(path);
			}
		}

		public static byte[] FromFile(string path)
		{
			GC.Collect();
			GC.WaitForPendingFinalizers();
			if (String.IsNullOrEmpty(path))
			{
				throw new ArgumentException("Nie podano ścieżki zapisywanego pliku.");
			}
			if (!File.Exists(path))
			{
				throw new FileNotFoundException();
			}
			byte[] content = null;
			using (var fs = new FileStream(path, FileMode.OpenOrCreate, FileAccess.Read))
			{
				content = fs.ReadFile();
				fs.Close();
			}
			return content;
		}

		public static byte[] ReadFile(this Stream stream)
		{
			GC.Collect();
			GC.WaitForPendingFinalizers();
			using (stream)
			{
				// The buffer is sized to the whole Length, but filling starts at the stream's
				// current position. The loop ends when Read returns 0, which also happens once the
				// buffer is full because the requested count is then 0.
				int temp = (int)stream.Length;
				byte[] content = new byte[temp];
				int offset = 0;
				int read;
				while ((read = stream.Read(content, offset, temp - offset)) > 0)
				{
					offset += read;
				}
				return content;
			}
		}

		public static void WriteToStream(this Stream readStream, Stream writeStream)
		{
			// Copies in 256-byte chunks until Read returns 0.
			int Length = 256;
			Byte[] buffer = new Byte[Length];
			int bytesRead = readStream.Read(buffer, 0, Length);
			// write the required bytes
			while (bytesRead > 0)
			{
				writeStream.Write(buffer, 0, bytesRead);
				bytesRead = readStream.Read(buffer, 0, Length);
			}
			readStream.Close();
			writeStream.Close();
		}

		public static byte[] ToArray(this Stream stream)
		{
			// Requires a seekable stream: reading starts at position 0, and the finally block
			// restores the caller's position.
			long initialPosition = stream.Position;
			stream.Position = 0L;
			try
			{
				byte[] buffer = new byte[4096];
				int totalReadBytes = 0;
				int readBytes;
				while ((readBytes = stream.Read(buffer, totalReadBytes, buffer.Length - totalReadBytes)) > 0)
				{
					totalReadBytes += readBytes;
					// When the buffer fills, one probe byte decides whether more data exists. For
					// a 5000-byte stream, 4096 bytes are read, the probe puts byte 4097 into a
					// doubled 8192-byte buffer, and the remaining 903 bytes follow. The result is
					// then trimmed to 5000 bytes.
					if (totalReadBytes == buffer.Length)
					{
						int nextByte = stream.ReadByte();
						if (nextByte != -1)
						{
							byte[] temp = new byte[buffer.Length * 2];
							Buffer.BlockCopy(buffer, 0, temp, 0, buffer.Length);
							Buffer.SetByte(temp, totalReadBytes, (byte)nextByte);
							buffer = temp;
							totalReadBytes++;
						}
					}
				}

				byte[] result = buffer;
				if (buffer.Length != totalReadBytes)
				{
					result = new byte[totalReadBytes];
					Buffer.BlockCopy(buffer, 0, result, 0, totalReadBytes);
				}
				return result;
			}
			finally
			{
				stream.Position = initialPosition;
			}
		}

	}
}
