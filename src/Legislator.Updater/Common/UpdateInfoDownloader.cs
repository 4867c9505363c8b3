/*
 * Fetches the update manifest from the UpdateFileUrl setting and parses it with UpdateInfo, and
 * also records or clears an UpdateInfo.xml marker in the configuration directory. Download returns
 * null when no manifest file ends up on disk or any step throws, and passes exceptions to
 * Program.WriteException.
 */
using System;
using System.Configuration;
using System.IO;
using System.Net;
using System.Xml.Linq;

namespace Legislator.Updater.Common
{
	public class UpdateInfoDownloader
	{
		public UpdateInfo Download()
		{
			try
			{
				string url = ConfigurationManager.AppSettings["UpdateFileUrl"];
				if( url.IsNotNullOrEmpty() )
				{
					string defaultPath = Path.Combine( Program.ConfigDir, "CheckUpdate.xml" );
					string tempPath = Path.Combine( Program.ConfigDir, "CheckUpdate.dat" );

					if( true == File.Exists( tempPath ) ) File.Delete( tempPath );

					using( WebClient wc = new WebClient() )
					{
						using( ProxyController pc = new ProxyController() )
							wc.Proxy = pc.GetProxy();
						wc.DownloadFile( new Uri( url ), tempPath );

						// The download lands in a temporary file first and replaces
						// CheckUpdate.xml only when non-empty, so an empty response keeps the
						// previously saved manifest.
						if( new FileInfo( tempPath ).Length > 0 )
						{
							File.Copy( tempPath, defaultPath, true );
						}

						if( true == File.Exists( tempPath ) ) File.Delete( tempPath );
						if( true == File.Exists( defaultPath ) ) return new UpdateInfo( defaultPath );
					}
				}
			}
			catch( Exception x )
			{
				Program.WriteException( x );
			}

			return null;
		}

		public void RemoveUpdateInfo()
		{
			var path = Path.Combine( Program.ConfigDir, "UpdateInfo.xml" );
			if( true == File.Exists( path ) )
			{
				try
				{
					// Delete failures are swallowed, so removing the marker never throws.
					File.Delete( path );
				}
				catch { }
			}
		}

		/// <summary>
		/// Overwrites any existing marker with the version number and whether it was a patch.
		/// </summary>
		public void SaveUpdateInfo( IUpdateInfo ui, bool isPatch )
		{
			var path = Path.Combine( Program.ConfigDir, "UpdateInfo.xml" );
			new XElement( "UpdateInfo",
				new XAttribute( "Version", ui.Number ),
				new XAttribute( "IsPatch", isPatch ) ).Save( path );
		}
	}
}
