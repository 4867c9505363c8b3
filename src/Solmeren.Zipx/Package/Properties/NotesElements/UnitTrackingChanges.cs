/*
 * Stores a document's tracked changes together with each author's editing sessions and the
 * document acceptances. BeginUserChanges appends sessions to UsersChanges, giving each new author
 * a colour range of their own. The lookups treat the last entry of UsersChanges as the session in
 * progress. GetReportData turns the flat change list into a tree of version, attachment and nested
 * units whose deepest nodes hold the changes, then attaches each version's acceptances.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Xml.Linq;
using Solmeren.Common.Attributes;
using Solmeren.Common.LegalActXml.Enumerations;
using CommonShared.Attributes;
using CommonShared.Enumerations;

namespace Solmeren.Zipx.Package.Properties.NotesElements
{
	public class UnitTrackingChanges : ZipxXmlBaseCollection<UnitTrackingChange>
	{
		[PropertyVisibility(false)]
		protected override bool IsMainElement => true;

		public string VersionName { get; set; } = "Wersja 1";
		public int VersionNumber { get; set; } = 1;
		public bool TrackingChangesMode { get; set; }
		public string Author { get; set; }
		public UnitTrackingChangesStrategy Strategy { get; set; }
		public UsersTrackingChanges UsersChanges { get; set; }
		public DocumentAcceptances Acceptances { get; set; }

		public UnitTrackingChanges()
		{
			UsersChanges = new UsersTrackingChanges();
			Acceptances = new DocumentAcceptances();
		}

		public UnitTrackingChanges(XElement xml) : base(xml)
		{
			UsersChanges = new UsersTrackingChanges();
			Acceptances = new DocumentAcceptances();
		}

		protected override void ImportPreviousVersionXml(XElement xml)
		{
		}

		protected override XName N(string localName)
		{
			return Get(localName, "unit-trackingchanges");
		}

		/// <summary>
		/// Returns a colour only when this author owns the latest session, and as a side effect
		/// stamps that session's EndDate with the current time. For any other author, or when there
		/// are no sessions, it returns null.
		/// </summary>
		public Color? GetAuthorColor(string key)
		{
			//Sprawdza czy użytkownik nie rozpoczął właśnie w tym momencie wykonywać poprawki lub czy kończy
			var authorTrackingChange = UsersChanges.Where(x => x.Key.Equals(key)).LastOrDefault();
			var lastTrackingChange = UsersChanges.LastOrDefault();
			if (authorTrackingChange.IsNotNull() && lastTrackingChange == authorTrackingChange)
			{
				lastTrackingChange.EndDate = DateTime.Now;
				return lastTrackingChange.ChangeColor;
			}
			return null;
		}

		public TrackingChangesColorsRange GetAuthorColorsRange(string key)
		{
			// Reads the author's latest session. All sessions of one author share a range because
			// BeginUserChanges copies it forward.
			var authorTrackingChange = UsersChanges.Where(x => x.Key.Equals(key)).LastOrDefault();
			if (authorTrackingChange.IsNotNull())
			{
				return authorTrackingChange.ColorsRange;
			}

			return TrackingChangesColorsRange.None;
		}

		/// <summary>
		/// Has three outcomes. If the author holds the latest session, only its end time moves. If
		/// the author worked earlier, a new session reuses their range with the next ChangeNumber.
		/// If the author is new, they get the first free range.
		/// </summary>
		public void BeginUserChanges(string authorKey, string authorName, string function, string organizationalUnit)
		{
			//Pobranie ostatniego makeupa użytkownika
			var lastAuthorTrackingChange = UsersChanges.Where(x => x.Key.Equals(authorKey)).LastOrDefault();
			var lastTrackingChange = UsersChanges.LastOrDefault();
			if (lastTrackingChange.IsNotNull() && lastTrackingChange.Key.Equals(authorKey))
			{
				//Nastąpiło przedłużenie czasu edycji
				lastTrackingChange.EndDate = DateTime.Now;
			}
			else if (lastAuthorTrackingChange.IsNotNull())
			{
				//Nastąpiła kolejna zmiana użytkownika wcześniej już pracującego nad aktem
				var changeNumber = lastAuthorTrackingChange.ChangeNumber + 1;
				// An author's first session is numbered 0, so sessions 0 to 49 are allowed and the
				// 51st throws. Calls made while the author still holds the latest session only
				// extend it and are not counted.
				if (changeNumber >= 50)
					throw new TrackingChangesCriticalException("Maksymalna ilość modyfikacji dla tego użytkownika została przekroczona!");
				var userChange = new UserTrackingChange
				{
					Key = authorKey,
					ChangeNumber = changeNumber,
					ColorsRange = lastAuthorTrackingChange.ColorsRange,
					StartDate = DateTime.Now,
					AuthorFunction = function,
					AuthorName = authorName,
					AuthorOrganizationalUnit = organizationalUnit,
					UserName = Environment.UserName
				};
				UsersChanges.Add(userChange);
			}
			else
			{
				//Nastąpił pierwszy klik użytkownika, nigdy wcześniej nie pracującego nad aktem
				//Dobranie odpowiedniego zakresu kolorów dla użytkownika
				var availableRange = TrackingChangesColorsRange.None;
				var usedRanges = UsersChanges.Select(x => x.ColorsRange).Distinct();
				// Enum.GetValues lists members in ascending order of their underlying values. For
				// example, if earlier authors took the first two ranges, the new author gets the
				// third. If none is free, the call throws without adding a session.
				foreach (TrackingChangesColorsRange range in Enum.GetValues(typeof(TrackingChangesColorsRange)))
				{
					if (range != TrackingChangesColorsRange.None && usedRanges.Contains(range) == false)
					{
						availableRange = range;
						break;
					}
				}
				if (availableRange == TrackingChangesColorsRange.None)
					throw new TrackingChangesCriticalException("Maksymalna ilość użytkowników modyfikujących dokument została przekroczona!");
				var userChange = new UserTrackingChange
				{
					Key = authorKey,
					ChangeNumber = 0,
					ColorsRange = availableRange,
					StartDate = DateTime.Now,
					AuthorFunction = function,
					AuthorName = authorName,
					AuthorOrganizationalUnit = organizationalUnit,
					UserName = Environment.UserName
				};
				UsersChanges.Add(userChange);
			}
		}

		public UserTrackingChangeColors UserColors()
		{
			//Pobierz użytkownika
			var result = new UserTrackingChangeColors();
			// Keeps the first session seen for each key and uses the start colour of its range, so
			// the colour does not vary with ChangeNumber the way UserTrackingChange.ChangeColor
			// does.
			foreach (var change in UsersChanges)
			{
				//Sprawdzenie czy jest zduplikowany - jeżeli tak to nie dodawaj ponownie do kolekcji
				if (result.Where(x => x.Author.Equals(change.Key)).Count() == 0)
				{
					//Ustaw kolor na odpowiedni pobrany z odszukanej zmiany
					result.Add(new UserTrackingChangeColor
					{
						Author = change.Key,
						ColorName = change.ColorsRange.GetTrackingChangesColorNameAttribute().StartColor
					});
				}
			}
			//Przekaż informację o użytkownikach i ich kolorach
			return result;
		}

		/// <summary>
		/// Stamps EndDate only when the author owns the latest session; otherwise nothing changes.
		/// </summary>
		public void SetEndDate(string authorKey)
		{
			var lastTrackingChange = UsersChanges.LastOrDefault();
			var lastAuthorChanmge = UsersChanges.Where(x => x.Key.Equals(authorKey)).LastOrDefault();
			if (lastAuthorChanmge.IsNotNull() && lastTrackingChange.Equals(lastAuthorChanmge))
			{
				lastAuthorChanmge.EndDate = DateTime.Now;
			}
		}

		/// <summary>
		/// Returns the author's earliest session, or null when the key has none.
		/// </summary>
		public UserTrackingChange GetUserTrackingChange(string authorKey)
		{
			return UsersChanges.Where(x => x.Key.Equals(authorKey)).FirstOrDefault();
		}

		public UserTrackingChange GetUserTrackingChange(Color color)
		{
			// Maps the colour back to a range and returns the first session with that range.
			// Sessions from BeginUserChanges get an unused range per new author, so the range
			// points to one author.
			var range = color.GetTrackingChangesColorsRange();
			return UsersChanges.Where(x => x.ColorsRange.Equals(range)).FirstOrDefault();
		}

		public string GetAuthorKey(Color color)
		{
			var change = GetUserTrackingChange(color);
			if (change.IsNotNull())
				return change.Key;
			else
				return null;
		}

		/// <summary>
		/// Null arguments switch off their filter, and the unit filter applies only when both unit
		/// and unitNumber are given. For example, a change in version "Wersja 1", attachment "A",
		/// with unit path Section "3" then Point "2", ends in that version's tab "A", under node
		/// Section 3, in child node Point 2's Changes.
		/// </summary>
		public List<UnitTrackingChangeVersion> GetReportData(
			RedactionalUnit? unit = null,
			string unitNumber = null,
			string attachmentId = null
		)
		{
			//Grupowanie po kolei - najpierw po wersjach
			var versions = new List<UnitTrackingChangeVersion>();
			//Grupowanie w ramach wersji - po załącznikach
			foreach (var item in this)
			{
				if (attachmentId.IsNotNull() && attachmentId.Equals(item.AttachmentId) == false)
					continue;


				//Pobranie nazwy jednostki redakcyjnej na której jest proponowana zmiana
				if (unit.IsNotNull() && unitNumber.IsNotNull())
				{
					// Units are compared by joining the enum member name with the number, so
					// Section with "3" gives "Section3" on both sides.
					var unitFullNumber = item.Unit.Unit.ToString() + item.Unit.UnitNumber;
					var fullNumber = unit.ToString() + unitNumber;
					if (unitFullNumber.Equals(fullNumber) == false)
						continue;
				}

				//Grupowanie po wersjach
				var version = versions
					.Where(x => x.VersionName.Equals(item.VersionName))
					.FirstOrDefault();
				// Each grouping level reuses the node with a matching key and creates one only on
				// first sight, so changes sharing a version, attachment or unit share a node.
				if (version.IsNull())
				{
					version = new UnitTrackingChangeVersion
					{
						VersionName = item.VersionName
					};
					versions.Add(version);
				}
				//Grupowanie po załącznikach - i zapełnianie załącznikiem
				var tab = version
					.Where(x => x.AttachmentId.Equals(item.AttachmentId))
					.FirstOrDefault();
				if (tab.IsNull())
				{
					tab = new UnitTrackingChangeTabInfo
					{
						AttachmentId = item.AttachmentId
					};
					version.Add(tab);
				}
				//Grupowanie w ramach załącznika - po jednostkach redakcyjnych
				var unitTrackingChangeUnitInfo = tab
					.Where(x => x.Unit == item.Unit.Unit & x.UnitNumber == item.Unit.UnitNumber)
					.FirstOrDefault();
				if (unitTrackingChangeUnitInfo.IsNull())
				{
					unitTrackingChangeUnitInfo = new UnitTrackingChangeUnitInfo
					{
						Unit = item.Unit.Unit,
						UnitNumber = item.Unit.UnitNumber,
						Parent = unitTrackingChangeUnitInfo
					};
					tab.Add(unitTrackingChangeUnitInfo);
				}
				//Grupowanie po zawartości jednostki redakcyjnej
				unitTrackingChangeUnitInfo = PopulateTrackingChangeUnitInfo(item, unitTrackingChangeUnitInfo,
					item.Unit.Child);
			}

			//Dodawanie do stanu akceptacji
			if (Acceptances.IsNotNull() && Acceptances.Count > 0)
			{
				// Each version gets the acceptances with its own VersionName, ordered by Date.
				foreach (var version in versions)
				{
					version.DocumentAcceptances = Acceptances
						.Where(x => x.VersionName.Equals(version.VersionName))
						.OrderBy(x => x.Date).ToList();
				}
			}

			return versions;
		}

		/// <summary>
		/// Walks one level of the unit path per call. It finds or creates the matching child node
		/// with Parent set to the current node, and adds the change to the node for the last level.
		/// </summary>
		private UnitTrackingChangeUnitInfo PopulateTrackingChangeUnitInfo(UnitTrackingChange item,
			UnitTrackingChangeUnitInfo unitInfo, UnitTrackingChangeRedactionalUnit childUnit)
		{
			if (childUnit.IsNotNull())
			{
				//Czy jest kolejny poziom zgrupowania
				var newUnitInfo = unitInfo.Where(
					x => x.Unit == childUnit.Unit && x.UnitNumber == childUnit.UnitNumber
				).FirstOrDefault();
				if (newUnitInfo.IsNull())
				{
					newUnitInfo = new UnitTrackingChangeUnitInfo
					{
						Unit = childUnit.Unit,
						UnitNumber = childUnit.UnitNumber,
						Parent = unitInfo
					};
					unitInfo.Add(newUnitInfo);
				}

				newUnitInfo = PopulateTrackingChangeUnitInfo(item, newUnitInfo, childUnit.Child);
			}
			else
			{
				//Ostatni poziom trzeba dodać bezpośrednio do ostatniej jednostki 
				unitInfo.Changes.Add(item);
			}

			return unitInfo;
		}
	}
}
