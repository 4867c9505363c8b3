/*
 * Displays an XPS package or a loose XAML FixedDocument in the hosted DocumentViewer and turns
 * clicks on hyperlinked glyphs into LinkClicked events. LoadFile picks the loader by extension and
 * records FilePath, which later anchors relative link targets. Each mouse move stores the element
 * under the pointer in CurrentObject. The next mouse-up reads that element's FixedPage.NavigateUri
 * and classifies the link as a web address, a prefixed identifier, or a file beside the loaded
 * document.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Xps.Packaging;
using System.Xml.Linq;

namespace Solmeren.Wpf.ControlLibrary.Xps
{
	public enum LinkType
	{
		Url,
		LegalActId,
		LocalFile
	}

	public delegate void XpsLinkClickedEventHandler(object sender, LinkClickedArgs e);

	/// <summary>
	/// Payload for LinkClicked: Uri holds the original link text for Url and LegalActId, but the
	/// resolved full path for LocalFile.
	/// </summary>
	public class LinkClickedArgs : EventArgs
	{
		public string Uri { get; set; }

		public LinkType Type { get; set; }
	}

	public partial class FixedDocumentViewerControl : UserControl
	{
		internal object CurrentObject { get; private set; }

		internal string FilePath { get; private set; }

		private const string TargetPrefix = "ID_AKTU_";

		private const string OidPrefix = "_OID_";

		/// <summary>
		/// Stays open while its document is displayed, and is closed only when another XPS file
		/// replaces it.
		/// </summary>
		private XpsDocument xpsDocument;

		public event XpsLinkClickedEventHandler LinkClicked;

		public FixedDocumentViewerControl()
		{
			InitializeComponent();
			documentViewer.PreviewMouseUp += documentViewer_PreviewMouseUp;
			documentViewer.PreviewMouseMove += documentViewer_PreviewMouseMove;
		}

		/// <summary>
		/// Does nothing for an empty or missing path. FilePath is set before the extension check,
		/// so it changes even when neither loader matches.
		/// </summary>
		public void LoadFile(string filePath)
		{
			if (!string.IsNullOrEmpty(filePath) && File.Exists(filePath))
			{
				FilePath = filePath;
				if (Path.GetExtension(filePath).ToLower().Contains("xps"))
				{
					loadXpsFile(filePath);
				}
				else if (Path.GetExtension(filePath).ToLower().Contains("xaml"))
				{
					loadXamlFile(filePath);
				}
			}
		}

		private void loadXamlFile(string filePath)
		{
			string localResourcesPath = new Uri(Path.GetDirectoryName(filePath)).ToString();
			if (!localResourcesPath.EndsWith("/"))
			{
				localResourcesPath += "/";
			}
			XElement xDoc = XElement.Load(filePath);
			// Attributes that already contain the folder URI are skipped, so loading the same file
			// again does not prefix them twice.
			IEnumerable<XAttribute> paths = from xe in xDoc.DescendantsAndSelf()
											where xe.Name.LocalName == "ImageBrush" && xe.Attribute("ImageSource") != null && !xe.Attribute("ImageSource").Value.Contains(localResourcesPath)
											select xe.Attribute("ImageSource");
			foreach (XAttribute path in paths)
			{
				path.Value = localResourcesPath + path.Value;
			}
			IEnumerable<XAttribute> fonts = from xe in xDoc.DescendantsAndSelf()
											where xe.Attribute("FontUri") != null && !xe.Attribute("FontUri").Value.Contains(localResourcesPath)
											select xe.Attribute("FontUri");
			foreach (XAttribute font in fonts)
			{
				font.Value = localResourcesPath + font.Value;
			}
			// The rewritten markup is saved over the source file and then read back through
			// XamlReader; content whose root is not a FixedDocument is ignored.
			xDoc.Save(filePath);
			FixedDocument document;
			using (FileStream xamlFile = new FileStream(filePath, FileMode.Open))
			{
				document = System.Windows.Markup.XamlReader.Load(xamlFile) as FixedDocument;
			}
			if (document != null)
			{
				documentViewer.Document = document;
				documentViewer.UpdateLayout();
			}
		}

		private void loadXpsFile(string filePath)
		{
			XpsDocument xpsDoc = new XpsDocument(filePath, FileAccess.Read);
			// The previous package is closed only after the viewer has switched to the new
			// sequence.
			XpsDocument previous = xpsDocument;
			xpsDocument = xpsDoc;
			documentViewer.Document = xpsDoc.GetFixedDocumentSequence();
			documentViewer.UpdateLayout();
			if (previous != null)
			{
				previous.Close();
			}
		}

		private void documentViewer_PreviewMouseUp(object sender, MouseButtonEventArgs e)
		{
			// Depends on the last mouse move having stored the glyph run under the pointer.
			if (CurrentObject == null || !(CurrentObject is Glyphs))
			{
				return;
			}
			Glyphs glyph = CurrentObject as Glyphs;
			object target = glyph.GetValue(FixedPage.NavigateUriProperty);
			if (target == null)
			{
				return;
			}
			Uri url = target as Uri;
			if (url == null || string.IsNullOrEmpty(url.OriginalString))
			{
				return;
			}
			// Matching is by substring and in order: web markers win over the identifier prefix,
			// and anything else is treated as a path relative to the loaded file's folder.
			if (url.OriginalString.Contains("http://") || url.OriginalString.Contains("https://") || url.OriginalString.Contains("www."))
			{
				if (this.LinkClicked != null)
				{
					this.LinkClicked(glyph, new LinkClickedArgs
					{
						Type = LinkType.Url,
						Uri = url.OriginalString
					});
				}
			}
			else if (url.OriginalString.Contains(TargetPrefix))
			{
				if (this.LinkClicked != null)
				{
					this.LinkClicked(glyph, new LinkClickedArgs
					{
						Type = LinkType.LegalActId,
						Uri = url.OriginalString
					});
				}
			}
			else
			{
				if (string.IsNullOrEmpty(FilePath))
				{
					return;
				}
				string localFile = Path.Combine(Path.GetDirectoryName(FilePath), url.OriginalString.Trim());
				if (File.Exists(localFile))
				{
					if (this.LinkClicked != null)
					{
						this.LinkClicked(glyph, new LinkClickedArgs
						{
							Type = LinkType.LocalFile,
							Uri = localFile
						});
					}
				}
				else
				{
					// A local link whose file cannot be found raises an exception from inside the
					// mouse handler.
					throw new Exception("Wskazany plik '" + localFile + "'\r\nnie istnieje we wskazanej lokalizacji.");
				}
			}
		}

		private void documentViewer_PreviewMouseMove(object sender, MouseEventArgs e)
		{
			if (e.OriginalSource != null)
			{
				CurrentObject = e.OriginalSource;
			}
		}
	}
}
