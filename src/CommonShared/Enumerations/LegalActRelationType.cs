/*
 * Defines the relation types that can link one legal act to another and attaches display texts and
 * classification marks to each type through attributes. Each member from 0 to 42 carries a
 * MasterName worded from one act's side and a SlaveName worded from the other's. For example,
 * Change has Zmienia and Jest zmieniony przez. Each also carries a Description and a plural
 * genitive form. RelationKind sorts these members into Basic, Complement, Automatic, ProjectAct,
 * SelfImprovement and Other. Attributes on enum members are reachable only through reflection on
 * each member's field, so a plain cast, comparison or switch never sees them.
 */
using System;
using System.ComponentModel;
using CommonShared.Attributes;

namespace CommonShared.Enumerations
{
	/// <summary>
	/// Every member has an explicit int value, so declaration order never changes a value, while
	/// renumbering a member changes what any stored integer maps to. default(LegalActRelationType)
	/// is Change because Change is 0. Values 5, 8, 19 and 43 to 99 are unassigned, and casting such
	/// an int gives a value that Enum.IsDefined rejects. Invalidating is set only on Repeal,
	/// Cancel, Decision and Replace. Amendment is set only on Change, Unified, Uniform,
	/// PartialDecision, ChangeProject, UnifiedProject and UniformProject. Decision and
	/// PartialDecision are Obsolete without the error flag, so code naming them still compiles,
	/// with a warning.
	/// </summary>
	public enum LegalActRelationType
	{
		/// <summary>
		/// jest zmieniany przez
		/// </summary>
		[MasterName("Zmienia")]
		[SlaveName("Jest zmieniony przez")]
		[ElementName( "Zmienia", TextAlignment.Default)]
		[Description("Zmiana")]
		[PluralGenitive("Zmianiających")]
		[Amendment()]
		[RelationKind( LegalActRelationKind.Basic )]
		Change = 0,
		/// <summary>
		/// jest uchylany przez
		/// </summary>
		[MasterName("Uchyla")]
		[SlaveName("Jest uchylony przez")]
		[ElementName("Uchyla", TextAlignment.Default)]
		[Description("Uchylenie")]
		[PluralGenitive("Uchylających")]
		[Invalidating()]
		[RelationKind(LegalActRelationKind.Basic)]
		Repeal = 1,
		/// <summary>
		/// ma akt wykonawczy
		/// </summary>
		[MasterName("Jest aktem wykonawczym dla")]
		[SlaveName("Ma akt wykonawczy")]
		[ElementName("Wykonuje", TextAlignment.Default)]
		[PluralGenitive("Wykonujących")]
		[Description("Wykonanie")]
		[RelationKind(LegalActRelationKind.Complement)]
		Execution = 2,
		/// <summary>
		/// jest unieważniany przez
		/// </summary>
		[MasterName("Unieważnia")]
		[SlaveName("Jest unieważniony przez")]
		[ElementName("Uniewaznia", TextAlignment.Default)]
		[Invalidating()]
		[PluralGenitive( "Unieważniających" )]
		[Description( "Unieważnienie" )]
		[RelationKind(LegalActRelationKind.Basic)]
		Cancel = 3,
		/// <summary>
		/// ma interpretację
		/// </summary>
		[MasterName("Jest interpretacją dla")]
		[SlaveName("Jest interpretowany przez")]
		[ElementName("Interpretuje", TextAlignment.Default)]
		[PluralGenitive("Interpretujących")]
		[Description("Interpretacja")]
		[RelationKind(LegalActRelationKind.Complement)]
		Interpret = 4,
		/// <summary>
		/// ma tekst ujednolicony
		/// </summary>
		[MasterName("Jest tekstem ujednoliconym dla")]
		[SlaveName("Ma tekst ujednolicony")]
		[Description("Tekst ujednolicony")]
		[PluralGenitive("Tekstów ujednolicających")]
		[Amendment()]
		[RelationKind(LegalActRelationKind.Basic)]
		Unified = 6,
		/// <summary>
		/// ma rozstrzygnięcie nadzorcze (unieważnia w całości)
		/// </summary>
		[MasterName("Jest rozstrzygnięciem nadzorczym dla (unieważnia w całości)")]
		[SlaveName("Ma rozstrzygnięcie nadzorcze (unieważnia w całości)")]
		[ElementName("JestRoztrzygnieciemNadzor (unieważnia w całości)", TextAlignment.Default)]
		[Description("Roztrzygnięcie nadzorcze (unieważnia w całości)")]
		[PluralGenitive("Roztrzygnięć nadzorczych (unieważniających w całości)")]
		[Invalidating()]
		[RelationKind(LegalActRelationKind.Basic)]
		[Obsolete( "Pozostawione w celach zgodności z SOLLALOR 1.0. Do usunięcia po migracji do SOLLALOR 2.0" )]
		Decision = 7,
		/// <summary>
		/// ma komentarz
		/// </summary>
		[MasterName("Jest komentarzem dla")]
		[SlaveName("Ma komentarz")]
		[ElementName("Komentuje", TextAlignment.Default)]
		[PluralGenitive("Komentarzy")]
		[Description("Komentarz")]
		[RelationKind(LegalActRelationKind.Basic)]
		Comment = 9,
		/// <summary>
		/// posiada podstawę prawną
		/// </summary>
		[MasterName("Jest podstawą prawną dla")]
		[SlaveName("Ma podstawę prawną")]
		[PluralGenitive("Podstaw prawnych")]
		[Description("Podstawa prawna")]
		[RelationKind(LegalActRelationKind.Other)]
		LegalBase = 10,
		/// <summary>
		/// ma tekst jendolity
		/// </summary>
		[MasterName("Jest tekstem jednolitym dla")]
		[SlaveName("Ma tekst jednolity")]
		[ElementName("JestTekstemJednolitym", TextAlignment.Default)]
		[PluralGenitive("Tekstów jednolitych")]
		[Description("Tekst jednolity")]
		[Amendment()]
		[RelationKind(LegalActRelationKind.Basic)]
		Uniform = 11,
		/// <summary>
		/// ma tekst porównawczy
		/// </summary>
		[MasterName("Jest tekstem porównawczym dla")]
		[SlaveName("Ma tekst porównawczy")]
		[PluralGenitive("Tekstów porównawczych")]
		[Description("Tekst porównawczy")]
		[RelationKind(LegalActRelationKind.Basic)]
		Comparasion = 13,
		/// <summary>
		/// jest sprostowaniem
		/// </summary>
		[MasterName("Jest sprostowaniem dla")]
		[SlaveName("Ma sprostowanie")]
		[PluralGenitive("Sprostowań")]
		[Description("Sprostowanie")]
		[RelationKind(LegalActRelationKind.Basic)]
		Rectification = 12,
		/// <summary>
		/// ma opinie o prawnej
		/// </summary>
		[MasterName("Jest opinią prawną dla")]
		[SlaveName("Ma opinie prawne")]
		[PluralGenitive("Opinii prawnych")]
		[Description("Opinia prawna")]
		[RelationKind(LegalActRelationKind.Complement)]
		Opinion = 14,
		/// <summary>
		/// jest formatem
		/// </summary>
		[MasterName("Jest formatem dla")]
		[SlaveName("Ma format")]
		[PluralGenitive("Fromatów")]
		[Description("Format")]
		[RelationKind(LegalActRelationKind.Automatic)]
		Format = 15,
		/// <summary>
		/// jest wersją
		/// </summary>
		[MasterName("Jest wersją dla")]
		[SlaveName("Ma wersję")]
		[PluralGenitive("Wersji")]
		[Description("Wersja")]
		[RelationKind(LegalActRelationKind.Automatic)]
		Version = 16,
		/// <summary>
		/// jest unieważniany w części przez
		/// </summary>
		[MasterName("Unieważnia w części")]
		[SlaveName("Jest unieważniony (w części) przez")]
		[PluralGenitive("Unieważnień w części")]
		[Description("Uniewaznienie w części")]
		[RelationKind(LegalActRelationKind.Basic)]
		PartialCancel = 17,
		/// <summary>
		/// ma rozstrzygnięcie nadzorcze (unieważnia w części)
		/// </summary>
		[MasterName("Jest rozstrzygnięciem nadzorczym dla (unieważnia w części)")]
		[SlaveName("Ma rozstrzygnięcie nadzorcze (jest unieważnione w części)")]
		[ElementName("JestRoztrzygnieciemNadzor (unieważnia w części)", TextAlignment.Default)]
		[Description("Roztrzygnięcie nadzorcze (unieważnia w części)")]
		[PluralGenitive("Roztrzygnięć nadzorczych (unieważniających w części)")]
		[Amendment()]
		[RelationKind(LegalActRelationKind.Basic)]
		[Obsolete( "Pozostawione w celach zgodności z SOLLALOR 1.0. Do usunięcia po migracji do SOLLALOR 2.0" )]
		PartialDecision = 18,
		/// <summary>
		/// ma odniesienia
		/// </summary>
		[MasterName("Odnosi się do")]
		[SlaveName("Ma odniesienia")]
		[ElementName("OdnosiSieDo", TextAlignment.Default)]
		[PluralGenitive("Odnośników")]
		[Description("Odnośnik")]
		[RelationKind(LegalActRelationKind.Complement)]
		Reference = 20,
		/// <summary>
		/// jest anonimizacją
		/// </summary>
		[MasterName("Jest anonimizacją dla")]
		[SlaveName("Ma anonimizację")]
		[ElementName("Anonimizacja", TextAlignment.Default)]
		[PluralGenitive("Anonimizacji")]
		[Description("Anonimizacja")]
		[RelationKind(LegalActRelationKind.Complement)]
		Anonymisation = 21,
		/// <summary>
		/// jest projektem
		/// </summary>
		[MasterName("Jest projektem dla")]
		[SlaveName("Ma projekt")]
		[ElementName("MaProjekt", TextAlignment.Default)]
		[PluralGenitive("Ma projekty")]
		[Description("Ma projekt")]
		[RelationKind(LegalActRelationKind.ProjectAct)]
		Project = 22,
		/// <summary>
		/// jest powiązany z
		/// </summary>
		[MasterName("Jest powiązany z")]
		[SlaveName("Ma powiązanie")]
		[ElementName("Jest powiązany", TextAlignment.Default)]
		[PluralGenitive("Ma powiązania")]
		[Description("Jest powiązany")]
		[RelationKind(LegalActRelationKind.Basic)]
		IsRelated = 23,
		/// <summary>
		/// zastępuje
		/// </summary>
		[MasterName("Zastępuje")]
		[SlaveName("Jest zastąpiony przez")]
		[ElementName("Zastępuje", TextAlignment.Default)]
		[PluralGenitive("Jest zastępowany przez")]
		[Description("Zastępuje")]
		[RelationKind(LegalActRelationKind.Basic)]
		[Invalidating()]
		Replace = 24,
		/// <summary>
		/// jest załącznikiem
		/// </summary>
		[MasterName("Jest załącznikiem dla")]
		[SlaveName("Ma załącznik")]
		[ElementName("Jest załącznikiem", TextAlignment.Default)]
		[PluralGenitive("Ma załączniki")]
		[Description("Jest załącznikiem dla")]
		[RelationKind(LegalActRelationKind.Basic)]
		Attachment = 25,
		/// <summary>
		/// jest projektem zmiany
		/// </summary>
		[MasterName("Jest projektem zmiany")]
		[SlaveName("Ma projekt zmiany")]
		[ElementName("MaProjektZmiany", TextAlignment.Default)]
		[PluralGenitive("Ma projekty zmian")]
		[Description("Projekt zmiany")]
		[RelationKind(LegalActRelationKind.ProjectAct)]
		[Amendment()]
		ChangeProject = 26,
		/// <summary>
		/// jest uwagą do
		/// </summary>
		[MasterName("Jest uwagą do")]
		[SlaveName("Ma uwagi")]
		[ElementName("JestUwagaDo", TextAlignment.Default)]
		[PluralGenitive("Uwag")]
		[Description("Uwaga")]
		[RelationKind(LegalActRelationKind.Complement)]
		Note = 27,
		/// <summary>
		/// jest autokorektą elementu pozytywnego
		/// </summary>
		[MasterName("Jest autokorektą pozytywną do")]
		[SlaveName("Ma autokorektę pozytywną")]
		[ElementName("JestAutokorektaPozytywnaDo", TextAlignment.Default)]
		[PluralGenitive("Autokorekt pozytywnych")]
		[Description("Autokorekta pozytywna")]
		[RelationKind(LegalActRelationKind.SelfImprovement)]
		AutoCorrectPositive = 28,
		/// <summary>
		/// jest autokorektą elementu negatywnego
		/// </summary>
		[MasterName("Jest autokorektą negatywną do")]
		[SlaveName("Ma autokorektę negatywną")]
		[ElementName("JestAutokorektaNegatywnaDo", TextAlignment.Default)]
		[PluralGenitive("Autokorekt negatywnych")]
		[Description("Autokorekta negatywna")]
		[RelationKind(LegalActRelationKind.SelfImprovement)]
		AutoCorrectNegative = 29,
		/// <summary>
		/// jest samopoprawą pozytywną
		/// </summary>
		[MasterName( "Jest samopoprawą pozytywną do" )]
		[SlaveName( "Ma samopoprawę pozytywną" )]
		[ElementName( "JestSamopoprawaPozytywnaDo", TextAlignment.Default )]
		[PluralGenitive( "Samopopraw pozytywnych" )]
		[Description( "Samopoprawa pozytywna" )]
		[RelationKind( LegalActRelationKind.SelfImprovement )]
		SelfImprovementPositive = 30,
		/// <summary>
		/// jest samopoprawą negatywną
		/// </summary>
		[MasterName( "Jest samopoprawą negatywną do" )]
		[SlaveName( "Ma samopoprawę negatywna" )]
		[ElementName( "JestSamopoprawaNegatywnaDo", TextAlignment.Default )]
		[PluralGenitive( "Samopopraw negatywnych" )]
		[Description( "Samopoprawa negatywna" )]
		[RelationKind( LegalActRelationKind.SelfImprovement )]
		SelfImprovementNegative = 31,
		/// <summary>
		/// wprowadza
		/// </summary>
		[MasterName( "Wprowadza" )]
		[SlaveName("Wprowadzany przez")]
		[ElementName( "Wprowadza", TextAlignment.Default )]
		[PluralGenitive( "Wprowadzane" )]
		[Description( "Wprowadza" )]
		Introduce = 32,
		/// <summary>
		/// jest skróconym tekstem porównawczym
		/// </summary>
		[MasterName("Jest skróconym tekstem porównawczym dla")]
		[SlaveName("Ma skrócony tekst porównawczy")]
		[PluralGenitive("Skróconych tekstów porównawczych")]
		[Description("Skrócony tekst porównawczy")]
		[RelationKind(LegalActRelationKind.Basic)]
		ShortenedComparasion = 33,
		/// <summary>
		/// jest projektem tekstu porównawczego
		/// </summary>
		[MasterName("Jest projektem tekstu porównawczego dla")]
		[SlaveName("Ma projekt tekstu porównawczego")]
		[PluralGenitive("Projekty tekstów porównawczych")]
		[Description("Projekt tekstu porównawczego")]
		[RelationKind(LegalActRelationKind.Basic)]
		ComparasionProject = 34,
		/// <summary>
		/// jest projektem tekstu ujednolicającego
		/// </summary>
		[MasterName("Jest projektem tekstu ujednoliconego dla")]
		[SlaveName("Ma projekt tekstu ujednoliconego")]
		[Description("Projekt tekstu ujednoliconego")]
		[PluralGenitive("Projekty tekstów ujednolicających")]
		[Amendment()]
		[RelationKind(LegalActRelationKind.Basic)]
		UnifiedProject = 35,

		/// <summary>
		/// jest projektem skróconego tekstu porównawczego
		/// </summary>
		[MasterName("Jest projektem skróconego tekstu porównawczego dla")]
		[SlaveName("Ma projekt skróconego tekstu porównawczego")]
		[PluralGenitive("Projekty skróconych tekstów porównawczych")]
		[Description("Projekt skróconego tekstu porównawczego")]
		[RelationKind(LegalActRelationKind.Basic)]
		ShortenedComparasionProject = 36,
		/// <summary>
		/// jest projektem tekstu jednolitego
		/// </summary>
		[MasterName("Jest projektem tekstu jednolitego dla")]
		[SlaveName("Ma projekt tekstu jednolitego")]
		[ElementName("JestTekstemJednolitym", TextAlignment.Default)]
		[PluralGenitive("Projektów tekstów jednolitych")]
		[Description("Projekt tekstu jednolitego")]
		[Amendment()]
		[RelationKind(LegalActRelationKind.Basic)]
		UniformProject = 37,
		/// <summary>
		/// jest wyciągiem z protokołu
		/// </summary>
		[MasterName("Jest wyciągiem z protokołu")]
		[SlaveName("Ma wyciąg z protokołu")]
		[PluralGenitive("Wyciągi z protokołów")]
		[Description("Wyciąg z protokołu")]
		[RelationKind(LegalActRelationKind.Basic)]
		ExtractFromProtocol = 38,
		/// <summary>
		/// jest wyjaśnieniem
		/// </summary>
		[MasterName("Jest wyjaśnieniem")]
		[SlaveName("Ma wyjaśnienie")]
		[PluralGenitive("Wyjaśnienia")]
		[Description("Wyjaśnienie")]
		[RelationKind(LegalActRelationKind.Basic)]
		Explanation = 39,
		/// <summary>
		/// zatwierdza
		/// </summary>
		[MasterName("Zatwierdza")]
		[SlaveName("Jest zatwierdzony")]
		[PluralGenitive("Zatwierdzeń")]
		[Description("Zatwierdzenie")]
		[RelationKind(LegalActRelationKind.Basic)]
		Approval = 40,
		/// <summary>
		/// rekomenduje
		/// </summary>
		[MasterName("Rekomenduje")]
		[SlaveName("Jest zarekomendowany")]
		[PluralGenitive("Rekomendacji")]
		[Description("Rekomendacja")]
		[RelationKind(LegalActRelationKind.Basic)]
		Recommendation = 41,
		/// <summary>
		/// pozytywnie opiniuje
		/// </summary>
		[MasterName("Pozytywnie opiniuje")]
		[SlaveName("Jest pozytywnie zaopiniowany")]
		[PluralGenitive("Opinii")]
		[Description("Opinia")]
		[RelationKind(LegalActRelationKind.Basic)]
		PositiveOpinion = 42,
		/// <summary>
		/// Relations that the zipx external links and similar-act decisions use.
		/// </summary>
		[Description("Tekst jednolity")]
		ConsolidationOfAct = 100,
		/// <summary>
		/// The Amendment member below and the [Amendment()] mark used above do not clash. Attribute
		/// syntax looks up only types named Amendment or AmendmentAttribute, and an enum member is
		/// not a type. Members from 100 up carry only a Description, so reading MasterName,
		/// SlaveName, ElementName, RelationKind, Amendment or Invalidating from them finds nothing.
		/// The Description of ConsolidationOfAct, Tekst jednolity, equals the Description of
		/// Uniform. Uniform and UniformProject also share the ElementName JestTekstemJednolitym.
		/// Neither string alone identifies a single member.
		/// </summary>
		[Description("Nowelizacja")]
		Amendment = 101,
		/// <summary>
		/// Amendment and Amended are two distinct values with different Descriptions, Nowelizacja
		/// and Zmieniony. In the lower block, a single member such as Change instead holds both
		/// wordings, one in MasterName and one in SlaveName. Amended and Amendment carry no
		/// Amendment attribute, so a check for that attribute reports neither of them, even though
		/// their names suggest otherwise.
		/// </summary>
		[Description("Zmieniony")]
		Amended = 102,
		/// <summary>
		/// Values 100 to 105 run without gaps, while the lower block leaves 43 to 99 free. A new
		/// member in either range can take an unused number. Reusing a taken number, including the
		/// value of obsolete Decision (7) or PartialDecision (18), would make two names share one
		/// value. Those two names would then be aliases, and ToString could return either one.
		/// </summary>
		[Description("Wybrany")]
		WasElectedAs = 103,
		/// <summary>
		/// ToString on Dismissed returns the member name, Dismissed, and not Odwołany. The Polish
		/// text comes only from reading DescriptionAttribute off the field. Enum.Parse also works
		/// on member names and numeric strings, so parsing Odwołany, or any other Description text,
		/// throws. TryParse returns false for such text.
		/// </summary>
		[Description("Odwołany")]
		Dismissed = 104,
		/// <summary>
		/// Issued has the highest value, so Enum.GetValues lists it last, because that method
		/// orders by value rather than by declaration. The same ordering puts Rectification (12)
		/// before Comparasion (13), even though Comparasion is declared first. Enum.GetValues also
		/// returns both obsolete members, and Introduce, which has no RelationKind.
		/// </summary>
		[Description("Wydany")]
		Issued = 105
	}

}
