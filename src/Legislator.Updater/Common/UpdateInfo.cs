/*
 * Parses an update manifest XML file into the newest build it lists, together with that build's
 * patches. The public constructor loads the file and takes the build element with the greatest
 * date under builds. It then copies that build's base url, number and patch list, turning each
 * patch child into an UpdateInfoBuildPatch. A missing or empty file leaves the defaults set by the
 * internal constructor.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Legislator.Updater.Common
{
	public class UpdateInfo : IUpdateInfo
	{
		private List<UpdateInfoBuildPatch> patches;

		public DateTime Date { get; set; }

		public string Url { get; set; }

		public string Number { get; set; }

		/// <summary>
		/// A full build always targets the application directory; only patches can name another
		/// target.
		/// </summary>
		public UpdateInfoBuildPatchTarget Target
		{
			get { return UpdateInfoBuildPatchTarget.ApplicationDir; }
		}

		public IEnumerable<UpdateInfoBuildPatch> Patches
		{
			get { return patches; }
		}

		internal UpdateInfo()
			: base()
		{
			Date = DateTime.MinValue;
			Url = string.Empty;
			Number = string.Empty;

			patches = new List<UpdateInfoBuildPatch>();
		}

		public UpdateInfo( string filePath )
			: this()
		{
			// Null, blank, missing or zero-length paths skip parsing, so Date stays MinValue, Url
			// and Number stay empty and Patches has no items.
			if( false == string.IsNullOrWhiteSpace( filePath ) && true == File.Exists( filePath ) && new FileInfo( filePath ).Length > 0 )
			{
				XElement root = XElement.Load( filePath );
				var first = root.Element( "builds" );

				if( null != first )
				{
					XName xn = XName.Get( "build", first.Name.NamespaceName );
					Date = first.Elements( xn ).Max( x => x.Element( "date" ).Value.ToDateTime() );

					// If several builds share the latest date, the first one in document order is
					// used.
					var nextest = first.Elements( xn ).Where( x => x.Element( "date" ).Value.ToDateTime() == Date ).FirstOrDefault();

					if( null != nextest )
					{
						Url = nextest.Element( "base" ).Value;
						Number = nextest.Element( "number" ).Value;
						var sec = nextest.Element( "patches" );
						if( null != sec )
						{
							foreach( var e in sec.Elements() )
								patches.Add( new UpdateInfoBuildPatch( e ) );
						}
					}
				}

			}
		}
	}

	public class UpdateInfoBuildPatch : IUpdateInfo
	{
		public string Number { get; private set; }
		public string Url { get; private set; }
		public DateTime Date { get; private set; }

		public UpdateInfoBuildPatchTarget Target { get; private set; }

		public bool Downloaded { get; set; }

		private UpdateInfoBuildPatch()
			: base()
		{
		}

		public UpdateInfoBuildPatch( XElement e )
			: this()
		{
			Date = e.Element( "date" ).Value.ToDateTime();
			Number = e.Element( "number" ).Value;
			Url = e.Element( "url" ).Value;
			// Only the exact text ConfigurationDir selects the configuration directory; any other
			// value falls back to the application directory.
			Target = e.Element( "target" ).Value == "ConfigurationDir" ? UpdateInfoBuildPatchTarget.ConfigurationDir : UpdateInfoBuildPatchTarget.ApplicationDir;
		}
	}
}
