/*
 * Adapts an IIS request and response to System.IO.Stream objects. The request stream rebuilds the
 * text of an HTTP request head from the HttpRequest's method, raw URL, protocol and headers. It
 * then serves those bytes followed by the request body, read-only and forward-only. The response
 * stream is write-only and non-seekable, and its SetupResponseHeaders parses a raw response head
 * into a status code, a description and headers on the HttpResponse. Parse failures are raised as
 * EElWebDavServerError with the shared SIISWrapperError message.
 */
using System;
using SBWebDAVIIS;
using SBUtils;

#pragma warning disable 1591

namespace SBWebDAVIIS
{

	public class __Global
	{
		/// <summary>
		/// Message for every EElWebDavServerError raised when a response head can't be parsed.
		/// </summary>
		public const string
			SIISWrapperError = "IIS wrapper stream error";
	}

	public class Unit : __Global
	{
	}

	/// <summary>
	/// Read-only, forward-only stream: reads return the rebuilt request head first, then the body
	/// from the request's InputStream.
	/// </summary>
	public class TElHTTPRequestStream : System.IO.Stream, System.IDisposable
	{
		protected bool FDisposed;
		protected System.Web.HttpRequest FRequest;
		/// <summary>
		/// Bytes of the rebuilt request head; FOffset counts how many have been returned, and once
		/// it reaches the head's length Read switches to the body.
		/// </summary>
		protected byte[] FFirstChunk;
		protected int FOffset;

        /// <summary>
        /// Clears the head buffer and drops the request reference but leaves the request's
        /// InputStream alone; FDisposed turns repeated calls into no-ops.
        /// </summary>
        protected virtual void Dispose()
		{
			if (!FDisposed)
			{
				try
				{
					SBUtils.__Global.SetLength(ref FFirstChunk, 0);
					FFirstChunk = null;
					FRequest = null;
				}
				finally
				{
					FDisposed = true;
				}
			}
		}
		/// <summary>
		/// Routes calls made through IDisposable, such as a using block, to the protected Dispose.
		/// </summary>
		void System.IDisposable.Dispose()
		{
			this.Dispose();
		}
		
		public TElHTTPRequestStream(System.Web.HttpRequest Request) : base()
		{
			FRequest = Request;
			FOffset = 0;
			FDisposed = false;

            // The request line is the method, the URL-encoded raw URL and SERVER_PROTOCOL joined
            // by spaces. Each header then adds a "Name: value" line, and a final CRLF ends the
            // head.
            FFirstChunk = (byte[])(SBConstants.TByteArrayConst)(Request.HttpMethod + " " + SBEncoding.__Global.URLEncode(Request.RawUrl) + " " +
				Request.ServerVariables["SERVER_PROTOCOL"] + "\r\n");

			for (int i = 0; i <= Request.Headers.Count - 1; i++)
			{
				FFirstChunk = (byte[])((SBConstants.TByteArrayConst)FFirstChunk + (SBConstants.TByteArrayConst)(Request.Headers.Keys[i] + ": " + Request.Headers[i] + "\r\n"));
			}
			
			FFirstChunk = (byte[])((SBConstants.TByteArrayConst)FFirstChunk + (SBConstants.TByteArrayConst)"\r\n");
		}

		/// <summary>
		/// Closing the wrapper leaves the underlying request stream open.
		/// </summary>
		public override void Close()
		{
			// nothing to do here
		}

		public override bool CanRead
		{
			get
			{
				bool result = true;
				return result;
			}
		}
		
		public override bool CanSeek
		{
			get
			{
				bool result = false;
				return result;
			}
		}
			
		public override bool CanWrite
		{
			get
			{
				bool result = false;
                return result;
			}
		}
			
		public override long Length
		{
			get
			{
				// Total bytes Read can return: head length plus body length.
				long result = ((System.Array) FFirstChunk).Length + FRequest.InputStream.Length;
				return result;
			}
		}
			
		public override long Position
		{
			get
			{
				long result;
				// Until the head is fully returned the position is FOffset; after that the body's
				// position is added to the head length, so positions continue without a gap.
				if (FOffset == ((System.Array) FFirstChunk).Length)
				{
					result = ((System.Array) FFirstChunk).Length + FRequest.InputStream.Position;
				}
				else
				{
					result = FOffset;
				}
				return result;
			}
			set
			{
				throw new System.NotSupportedException();				
			}
		}
		
		public override void Flush()
		{
			throw new System.NotSupportedException();
		}
		
		public override void SetLength(long Value)
		{
			throw new System.NotSupportedException();
		}
		
		public override void Write(byte[] buffer, int Offset, int Count)
		{
			throw new System.NotSupportedException();
		}
		
		public override int Read(byte[] buffer, int Offset, int Count)
		{
			int result;
			// A single call never mixes head and body bytes. For example, a 28-byte head read with
			// Count 20 returns 20, the next call returns 8, and only the third call reaches
			// InputStream.
			if (FOffset == ((System.Array) FFirstChunk).Length)
			{
				result = FRequest.InputStream.Read(buffer, Offset, Count);
			}
			else
			{
				// Min bounds the copy by both the remaining head bytes and Count, so FOffset never
				// passes the head length.
				result = (int) SBUtils.__Global.Min((long)(((System.Array) FFirstChunk).Length - FOffset), (long) Count);
				SBUtils.__Global.SBMove(FFirstChunk, FOffset, buffer, Offset, result);
				FOffset += result;
			}
			return result;
		}
		
		public override long Seek(long Offset, System.IO.SeekOrigin Origin)
		{
			throw new System.NotSupportedException();
		}
	}

	public partial class TElHTTPResponseStream : System.IO.Stream, System.IDisposable
	{
		protected bool FDisposed;
		protected System.Web.HttpResponse FResponse;
		protected byte[] FFirstChunk;
		protected bool FHeaderSent;
		/// <summary>
		/// Parses Header, whose lines end with Delimiter. With CRLF, "HTTP/1.1 207
		/// Multi-Status\r\nDAV: 1\r\n" finds the delimiter at 25 and sets status 207 and
		/// description "Multi-Status". The header line starting at 27 then gives key DAV and value
		/// 1.
		/// </summary>
		protected void SetupResponseHeaders(byte[] Header, byte[] Delimiter)
		{
            byte[] buffer = null;
			SBUtils.__Global.SetLength(ref buffer, 0);

            int lWordPos = SBStrUtils.__Global.SBPos(Delimiter, Header, 0);
			// Without any delimiter there is no complete status line.
			if (lWordPos == -1)
			{
                throw new SBWebDAVCommon.EElWebDavServerError(SBWebDAVIIS.__Global.SIISWrapperError);
			}

            int linePos, lPos = lWordPos;
			buffer = SBStrUtils.__Global.SBCopy(Header, 0, lWordPos);

            // read version and status
            lWordPos = SBStrUtils.__Global.SBPos((byte)32, buffer);
			if (lWordPos == -1)
			{
                throw new SBWebDAVCommon.EElWebDavServerError(SBWebDAVIIS.__Global.SIISWrapperError);
			}

            // Drops the version and its following space, leaving "code description".
            buffer = SBStrUtils.__Global.SBCopy(buffer, lWordPos + 1, ((System.Array) buffer).Length);
			// Headers are cleared only after the status line has been located, so a head with no
			// delimiter or no space leaves the response unchanged.
			FResponse.ClearHeaders();
            lWordPos = SBStrUtils.__Global.SBPos((byte) 32, buffer);
			// With no second space, the whole remainder is taken as the status code.
			if (lWordPos == -1)
			{
				lWordPos = ((System.Array) buffer).Length;
			}
			
			try 
			{
                FResponse.StatusCode =
                    int.Parse(System.Text.Encoding.ASCII.GetString(buffer, 0, lWordPos));
                FResponse.StatusDescription = SBUtils.__Global.StringOfBytes(SBStrUtils.__Global.SBCopy(buffer, lWordPos + 1, ((System.Array) buffer).Length));
			}
			catch (System.Exception) 
			{
                // Any exception from parsing the code or setting the status is rethrown as the
                // wrapper error.
                throw new SBWebDAVCommon.EElWebDavServerError(SBWebDAVIIS.__Global.SIISWrapperError);
			}
            // lPos now points just past the status line's delimiter, where the first header line
            // begins.
            lPos += ((System.Array)Delimiter).Length;
			// read every header line
			do 
			{				
                // Each pass takes the text up to the next delimiter. Bytes after the last
                // delimiter are never read, and the loop ends when no delimiter remains.
                linePos = SBStrUtils.__Global.SBPos(Delimiter, Header, lPos);
				if (linePos >= 0)
				{
                    buffer = SBStrUtils.__Global.SBCopy(Header, lPos, linePos - lPos);
					
					// read key
                    string str = System.Text.Encoding.ASCII.GetString(buffer, 0, ((System.Array)buffer).Length);
					lWordPos = str.IndexOf(':');
					// Every line ending in a delimiter, an empty one included, needs a colon after
					// at least one character. Otherwise the error is thrown, with the headers
					// appended so far still on the response.
					if (lWordPos <= 0)
					{
                        throw new SBWebDAVCommon.EElWebDavServerError(SBWebDAVIIS.__Global.SIISWrapperError);
					}

					string key, value;
                    key = str.Substring(0, lWordPos);
                    value = str.Substring(lWordPos + 2);	// also skip the space after the colon
					FResponse.AppendHeader(key, value);
                    lPos = linePos + ((System.Array)Delimiter).Length;
				}
				
			}
			while (linePos >= 0);			
		}
		/// <summary>
		/// Drops the buffer and the response reference once, guarded by FDisposed.
		/// </summary>
		protected virtual void Dispose()
		{
			if (!FDisposed)
			{
				try
				{
					SBUtils.__Global.SetLength(ref FFirstChunk, 0);
					FFirstChunk = null;
					FResponse = null;
				}
				finally
				{
					FDisposed = true;
				}
			}
		}
		void System.IDisposable.Dispose()
		{
			this.Dispose();
		}
	
		public TElHTTPResponseStream(System.Web.HttpResponse Response) : base()
		{
			FResponse = Response;
			FHeaderSent = false;
			FFirstChunk = new byte[0];
			FDisposed = false;
		}
	
		/// <summary>
		/// Does not flush FResponse.
		/// </summary>
		public override void Flush()
		{
			// nothing to do here
		}
			
		public override void Close()
		{			
			// nothing to do here
		}
	
		public override bool CanRead
		{
			get
			{
				bool result = false;
				return result;
			}
		}
	
		public override bool CanSeek
		{
			get
			{
				bool result = false;
				return result;
			}
		}
			
		public override bool CanWrite
		{
			get
			{
				bool result = true;
				return result;
			}
		}
			
		/// <summary>
		/// Length and Position always report 0; written bytes are not counted here.
		/// </summary>
		public override long Length
		{
			get
			{
				long result = 0;
				return result;
			}
		}
		
		public override long Position
		{
			get
			{
				long result = 0;
				return result;
			}
			set
			{
				throw new System.NotSupportedException();
			}
		}
		
		public override void SetLength(long Value)
		{
			throw new System.NotSupportedException();			
		}

		public override int Read(byte[] buffer, int Offset, int Count)
		{
			throw new System.NotSupportedException();
		}
				
		public override long Seek(long Offset, System.IO.SeekOrigin Origin)
		{
			throw new System.NotSupportedException();
		}
	}
}
