/*
 * One editing session of an author: identity, start and end times, session number and colour
 * range. The display colour is derived from these on first use and cached.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Xml.Linq;
using Solmeren.Common.Attributes;
using CommonShared.Attributes;
using CommonShared.Enumerations;

namespace Solmeren.Zipx.Package.Properties.NotesElements
{
	public class UserTrackingChange : ZipxXmlBase
	{
		private string changeColorName;
		private Color changeColor;

		[DisplayName("Kolor")]
		[PropertyVisibility(false)]
		public string ChangeColorName
		{
			get
			{
				// Computed once from ColorsRange and ChangeNumber and cached with its hex name, so
				// changing either property after the first read does not change the colour
				// returned.
				if (changeColorName.IsNullOrEmpty())
				{
					changeColor = ColorsRange.GetTrackingChangesColorNameAttribute().GetColor(ChangeNumber);
					changeColorName = changeColor.ToHex();
				}

				return changeColorName;
			}
		}

		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public string Key { get; set; }

		[DisplayName("Autor")]
		public string AuthorName { get; set; }

		[DisplayName("Stanowisko")]
		public string AuthorFunction { get; set; }

		[DisplayName("Komórka organizacyjna")]
		public string AuthorOrganizationalUnit { get; set; }

		[DisplayName("Nazwa systemowa")]
		public string UserName { get; set; }

		[DisplayName("Rozpoczęcie edycji")]
		public DateTime StartDate { get; set; }

		[DisplayName("Zakończenie edycji")]
		public DateTime EndDate { get; set; }

		[DisplayName("Numer zmiany użytkownika")]
		public int ChangeNumber { get; set; }

		[DisplayName("Liczba proponowanych zmian (ogółem)")]
		public int ChangesCount { get; set; }

		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public TrackingChangesColorsRange ColorsRange { get; set; }

		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[PropertyVisibility(false)]
		public Color ChangeColor
		{
			get
			{
				if (changeColor == Color.Empty)
				{
					// Reading ChangeColorName fills changeColor as a side effect.
					var s = ChangeColorName;
				}

				return changeColor;
			}
		}

		protected override void ImportPreviousVersionXml(XElement xml)
		{
		}

		protected override XName N(string localName)
		{
			return Get(localName, "unit-trackingchanges");
		}

		public override string ToString()
		{
			try
			{
				// string.Concat treats null parts as empty, so missing fields leave gaps such as
				// "Name (, )".
				return string.Concat(AuthorName, " (", AuthorFunction, ", ", AuthorOrganizationalUnit, ")");
			}
			catch
			{
				return base.ToString();
			}
		}
	}
}
