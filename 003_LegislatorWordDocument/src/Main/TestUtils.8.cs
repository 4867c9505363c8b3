using LegislatorWord.DocTree.Logic;
using System.Collections.Generic;
using LegislatorWord.DocTree.Logic.Paragraph;


namespace LegislatorWord.Document.Main
{
	/// <summary>
	/// Registers the attachment-related structure elements on a DocumentGroup. Each method builds
	/// one StructureElement: its match patterns, the elements that may follow it, its layout, and
	/// how it is shown in the document and in the outline tree.
	/// </summary>
	public static class TestUtils
	{
		/// <summary>
		/// These act-kind fragments are unanchored and are never used alone; they are always
		/// appended to zalaczniki. Each one ends at "poz.", so the rest of the line after the
		/// position marker is not checked.
		/// </summary>
		static string z_ustawa1 = @"z[aąá] ust[aá]w[aèąąá]( z dnia ((\d+. )?(\d|[^\W_])+\.? )?\d{4}( r\.)?)?( o [A-ZĆŁÓŚŻŹĄ].+)?(,| oraz) poz\.";
		static string z_uchwala1 = @"z[aąá] uch[wváŃwŃúl][aąá]( Rady .+? z dnia ((\d+. )?(\d|[^\W_])+\.? )?\d{4}( r\.)?)? w sprawie .+,( oraz) poz\.";
		static string z_rozstrzygniecieNadzorcze1 = @"z[aąá] rozstrzygni[eèę]ciu nadzorczym ([Ww]ojewod[vżlvyóčćĆáyčny]|[Mm]inistr[aèąąá]) .+,( oraz) poz\.";
		static string z_zarzadzenie1 = @"z[aąá] zarz[aąá]dzeni[eąèęALąálącăü]( ((\d+. )?(\d|[^\W_])+\.? )?\d{4}( r\.)?)? ((Prezydenta Rady Ministrów)|(ministra ([\wąćęłńóśźż\-]+\.?\s){1,4}) ((Dyrektora (Instytutu|Biura|Centrum|Komendy|Szkoły|Centralnego|Biura))|(Przewodniczącego (Komitetu|Państwowego))|Poznajmy|Polski|Siły|Towarzystwa|Szefa|Prezesa)?|.{30}) z dni[aąá] .+,( oraz) poz\.";
		static string z_rozporzadzenie1 = @"z[aąá] rozporz[aąá]dzeni[eąèę] ((Prezydenta Rzeczypospolitej Polskiej)|(Rady Ministrówn?)|([Mm]inistra [\wąćęłńóśźż\-]+)( [\wąćęłńóśźż\-]+)?).{0,40} (\d+ )?z dnia .+,( oraz) poz\.";
		static string z_obwieszczenie1 = @"z[aąá] ob[wwáw]ieszcz(z)?eni[eèę] ([\wąćęłńóśźż9\-]+\.? ){1,4}((((Prezydenta Rady Ministrów)|(ministra ([\wąćęłńóśźż\-]+\.? ?){1,5})) ((Dyrektora (Instytutu|Biura|Centrum|Komendy|Szkoły|Centralnego|Biura))|(Przewodniczącego (Komitetu|Państwowego))|(Przewodniczącej (Stałego))|(Komendanta (Państwowego|Głównego))|(Poznajmy)|(Polski)|(Siły)|(Towarzystwa)|(Szefa)|(Prezesa))?)|.{30}) z dni[aąá] .+,( oraz) poz\.";
		static string z_decyzja1 = @"z[aąá] decyzj[aąá]( nr ((\d+ ?/+ ?)+| ?1?[ivx]+/)?.+?)? z dnia .+,( oraz) poz\.";
		static string z_porozumienie1 = @"z[aąá] porozumien(ia)?( nr \d+/\d{4}/\w+| nr OST\.\d+. \d+. \d+| z dnia .+)?( (Rady Ministrów i )?(zawartego mi[eąè]dzy .+ i .+)| zawartego przez .+), .+,( oraz) poz\.";
		static string z_postanowienie1 = @"z[aąá]( \w+ |\.\d+ |,?\s)postanowieni[eèę]( \w+)? z dnia .+,( oraz) poz\.(\s?)\d+";
		static string z_aneks1 = @"z[aąá]( \w+ |\.\d+ |,?\s)aneks[uąu]( \w+)? z dnia .+,( oraz) poz\.(\s?)\d+";
		static string z_komunikat1 = @"z[aąá] komunikatu .+,( oraz) poz\.";
		static string z_wyrok1 = @"z[aąá] wyroku Trybuna[lłáÕ] Konstytucyjnego( z dnia ((\d+. )?(\d|[^\W_])+\.? )?\d{4}( r\.)?)? w sprawie .+,( oraz) poz\.";
		static string z_ogloszenie1 = @"z[aąá] og[lŁáÕ]oszenia .+,( oraz) poz\.";
		static string z_sprawozdanie1 = @"z[aąá] sprawozda[nńáń]ia? .+,( oraz) poz\.";
		static string z_informacja1 = @"z[aąá] informacj[aąá]( .+)?( z dnia .+)?,( oraz) poz\.";
		static string z_umowa1 = @"z[aąá] um[wówáú]owy .+,( oraz) poz\.";
		static string z_umowaPartnerstwa1 = @"z[aąá] um[wówáú]owy o partnerstwie publiczno\-prywatnym .+,( oraz) poz\.";

		static string zalacznik = @"za[lł][aą]czn?ik((i)?) jako ";
		static string zalaczniki = @"za[lł][aą]czn?iki((ami)?) (jako )?";


		public static string ustawaSmb = "list-arrows";
		public static string uchwalaSmb = "circle-white-plus";
		/// <summary>
		/// rozstrzygniecieSmb and aneksSmb share the value "rozstrz", so an annex heading and a
		/// supervisory decision heading carry the same symbol.
		/// </summary>
		public static string rozstrzygniecieSmb = "rozstrz";
		public static string zarzadzenieSmb = "circle-white-arrow";
		public static string rozporzadzenieSmb = "grid";
		public static string obwieszczenieSmb = "triangle-with8";
		public static string decyzjaSmb = "marker1";
		public static string porozumienieSmb = "json";
		public static string postanowienieSmb = "circle-white-question";
		public static string aneksSmb = "rozstrz";
		public static string komunikatSmb = "swiss-arrows";
		public static string informacjaSmb = "star-small3";
		public static string sprawozdanieSmb = "square-striped";
		public static string wyrokSmb = "ice-hockey";
		public static string ogloszenieSmb = "circle-white-i";
		public static string umowaSmb = "people";
		public static string umowaPartnerstwaSmb = "apple";

		/// <summary>
		/// Matches a line that holds only the attachment word, with optional leading spaces, an
		/// optional " jako" and trailing whitespace.
		/// </summary>
		static string zalacznikiPuste = @"^\s{0,}za[lł][aą]czn?ik((i)?)( jako)?\s*$";

		/// <summary>
		/// At least one character of any kind, so only an empty paragraph fails. Whitespace-only
		/// lines still match.
		/// </summary>
		static string dowolnyTekst = "^.{1,}$";

		/// <summary>
		/// Anchored at both ends, so the whole paragraph must be the issuing-body line. It has only
		/// lowercase letters and no case option here, so casing follows RegularExpression's own
		/// handling. Example match: "załącznik do rozporządzenia nr 12/3", where " nr" is followed
		/// by "12/3" and then only trailing whitespace.
		/// </summary>
		static string organWydajacyZalacznik = @"^\s*za[lł][aą]czn((ik)|(iki)|(iku)|(ikami))( do)?( uchwała| zarządzenia| zarządzenia| rozporządzenia| rozporządzenia| obwieszczenia| postanowienia| rozstrzygnięcia nadzorczego| rozstrzygnięcia nadzorczego)( z dnia ((((\d+\. )?(\d|[^\W_])+\.?)( 1)?)|dnia ______( \d\d\d\d( r\.)?)?))?(( (Nr|NR|nr)| | NR/Z/)( ([1-9]\d*(/[1-9]\d*)*|[1-9]\d*\. ?)|_{1,5}))?(( (Nr|NR|nr)| )( ,?(([1-9]\d*(/[1-9]\d*)*|[1-9]\d*\. ?)|_{1,5})){1,20})??(/\d+((-|‐)\d*[1-9])?)?\s*$";

		static string uzasadnienie = @"(^|\s)uzasadnien[aèãą]\s*$";

		static float attachmentLeftIndent = (float)(0);

		/// <summary>
		/// This is the blank line after an attachment. It matches only empty or whitespace-only
		/// paragraphs.
		/// </summary>
		public static void ZalacznikPustaLiniaPoZalaczniku(DocumentGroup docType)
		{
			StructureElement nextElementUstaLiniaPoZalaczniku = new StructureElement("zalacznikPustaLiniaPoZalaczniku", "pusta linia", docType);
			nextElementUstaLiniaPoZalaczniku.SemanticError = false;
			nextElementUstaLiniaPoZalaczniku.ElemType = StructureElement.StructureElementType.Element;
			nextElementUstaLiniaPoZalaczniku.WithoutFormatting = true;
			nextElementUstaLiniaPoZalaczniku.AddRegEx(new RegularExpression(@"^\s*$"));
			nextElementUstaLiniaPoZalaczniku.BaseNextEnterElementSymbol = "zalaczniki_dataDokumentu";
			nextElementUstaLiniaPoZalaczniku.DisplaySymbol = "pusta linia";

			// The document date is a child element. The justification, the next attachment and an
			// attachment's attachment are reached by access symbol, each with the extra true flag.
			INextElement ne3 = new NextElement(NextElement.NextElementType.Element, "zalacznik_dataDokumentu", StructureElement.Levels.ChildElem, StructureElement.CountingTypes.Sequence, false);
			nextElementUstaLiniaPoZalaczniku.AddNextElement(ne3);
			nextElementUstaLiniaPoZalaczniku.AddNextElement(new NextElement(NextElement.NextElementType.Element, "uzasadnienie", StructureElement.Levels.ChildAccessSymbol, true, StructureElement.CountingTypes.Sequence, false));
			nextElementUstaLiniaPoZalaczniku.AddNextElement(new NextElement(NextElement.NextElementType.Element, "zalacznik", StructureElement.Levels.ChildAccessSymbol, true, StructureElement.CountingTypes.Sequence, false));
			nextElementUstaLiniaPoZalaczniku.AddNextElement(new NextElement(NextElement.NextElementType.Element, "zalacznik_zalacznika", StructureElement.Levels.ChildAccessSymbol, true, StructureElement.CountingTypes.Sequence, false));
			IParagraphRange tree = new ParagraphRange();
			tree.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.LineBreak));
			nextElementUstaLiniaPoZalaczniku.TreeDisplayValue = tree;
			docType.AddStructureElement(nextElementUstaLiniaPoZalaczniku);
		}

		/// <summary>
		/// This is free attachment body text. It accepts any non-empty line, so it should be tried
		/// after the more specific attachment elements.
		/// </summary>
		public static void TrescZalacznikowa(DocumentGroup docType)
		{
			StructureElement nextElementUstaPoZalaczniku = new StructureElement("trescZalacznikowa", "treść załącznikowa", docType);
			nextElementUstaPoZalaczniku.ElemType = StructureElement.StructureElementType.Element;
			nextElementUstaPoZalaczniku.SemanticError = false;
			nextElementUstaPoZalaczniku.WithoutFormatting = true;
			nextElementUstaPoZalaczniku.FormattingOnlyIfCreatedAsNextEnter = true;
			nextElementUstaPoZalaczniku.AddRegEx(new RegularExpression(dowolnyTekst));
			nextElementUstaPoZalaczniku.Paragraph_Alignment = new Paragraph_Alignment(Paragraph_Alignment.AlignmentType.Left);

			nextElementUstaPoZalaczniku.AddNextElement(new NextElement(NextElement.NextElementType.Element, "zalacznik", StructureElement.Levels.ChildAccessSymbol, StructureElement.CountingTypes.Sequence, false));
			nextElementUstaPoZalaczniku.AddNextElement(new NextElement(NextElement.NextElementType.Element, "zalacznik_zalacznika", StructureElement.Levels.ChildAccessSymbol, StructureElement.CountingTypes.Sequence, false));
			nextElementUstaPoZalaczniku.AddNextElement(new NextElement(NextElement.NextElementType.Element, "zalaczniki_zalacznika", StructureElement.Levels.ChildAccessSymbol, StructureElement.CountingTypes.Sequence, false));
			nextElementUstaPoZalaczniku.AddNextElement(new NextElement(NextElement.NextElementType.Element, "uzasadnienie", StructureElement.Levels.ChildAccessSymbol, true, StructureElement.CountingTypes.Sequence, false));
			// An expression entry with no element name and no counting, which lets arbitrary
			// content follow the body text.
			nextElementUstaPoZalaczniku.AddNextElement(new NextElement(NextElement.NextElementType.Expression, StructureElement.Levels.ChildElem, StructureElement.CountingTypes.None, false));
			IRangeFormat format = new RangeFormat(false, false);
			// Only the first letter of the paragraph is capitalised. Formatting applies only when
			// the paragraph was created by pressing Enter from a preceding element.
			format.UpperCase = RangeFormat.UpperCaseType.FirstLetter;
			nextElementUstaPoZalaczniku.FormatOfParagraph = format;
			nextElementUstaPoZalaczniku.DisplaySymbol = "treść załącznikowa";
			IParagraphRange tree = new ParagraphRange();
			tree = new ParagraphRange();
			tree.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.Text3));
			nextElementUstaPoZalaczniku.TreeDisplayValue = tree;
			docType.AddStructureElement(nextElementUstaPoZalaczniku);
		}

		/// <summary>
		/// This is the root heading that starts a block of several attachments. It forces a page
		/// break before itself and carries the attachment document number.
		/// </summary>
		public static void Zalaczniki(DocumentGroup docType)
		{
			StructureElement structureElementPoczatkuZalacznikadodo = new StructureElement("zalaczniki", "zalaczniki", docType);
			structureElementPoczatkuZalacznikadodo.ElemType = StructureElement.StructureElementType.Element;
			structureElementPoczatkuZalacznikadodo.RootElement = true;
			structureElementPoczatkuZalacznikadodo.BreakBefore = WordParagraph.BreakType.Page;
			structureElementPoczatkuZalacznikadodo.AttachmentDocumentNr = true;
			structureElementPoczatkuZalacznikadodo.AddNewLineIfCreatedAsNextEnter = true;
			structureElementPoczatkuZalacznikadodo.FormattingOnlyIfCreatedAsNextEnter = true;
			structureElementPoczatkuZalacznikadodo.WithoutFormatting = true;
			structureElementPoczatkuZalacznikadodo.NotFormatIfSyntacticError = true;

			// This is wider than every AddRegEx pattern below: any paragraph starting with
			// "załączniki" (optionally indented) passes it. The typed patterns then decide which
			// kind of act is meant.
			structureElementPoczatkuZalacznikadodo.GlobalRegularExpr = (new RegularExpression(@"\s*za[lł][aą]czniki.*"));
			// Each typed pattern is the "załączniki"/"załącznikami" prefix followed by one
			// act-kind pattern. The symbol given here is the key that the AttachmentSymbol entries
			// in docDisplay3 look up.
			structureElementPoczatkuZalacznikadodo.AddRegEx(new RegularExpression(zalaczniki + z_ustawa1, ustawaSmb));
			structureElementPoczatkuZalacznikadodo.AddRegEx(new RegularExpression(zalaczniki + z_uchwala1, uchwalaSmb));
			structureElementPoczatkuZalacznikadodo.AddRegEx(new RegularExpression(zalaczniki + z_rozstrzygniecieNadzorcze1, rozstrzygniecieSmb));
			structureElementPoczatkuZalacznikadodo.AddRegEx(new RegularExpression(zalaczniki + z_zarzadzenie1, zarzadzenieSmb));
			structureElementPoczatkuZalacznikadodo.AddRegEx(new RegularExpression(zalaczniki + z_rozporzadzenie1, rozporzadzenieSmb));
			structureElementPoczatkuZalacznikadodo.AddRegEx(new RegularExpression(zalaczniki + z_obwieszczenie1, obwieszczenieSmb));
			structureElementPoczatkuZalacznikadodo.AddRegEx(new RegularExpression(zalaczniki + z_decyzja1, decyzjaSmb));
			structureElementPoczatkuZalacznikadodo.AddRegEx(new RegularExpression(zalaczniki + z_porozumienie1, porozumienieSmb));
			structureElementPoczatkuZalacznikadodo.AddRegEx(new RegularExpression(zalaczniki + z_postanowienie1, postanowienieSmb));
			structureElementPoczatkuZalacznikadodo.AddRegEx(new RegularExpression(zalaczniki + z_aneks1, aneksSmb));
			structureElementPoczatkuZalacznikadodo.AddRegEx(new RegularExpression(zalaczniki + z_komunikat1, komunikatSmb));
			structureElementPoczatkuZalacznikadodo.AddRegEx(new RegularExpression(zalaczniki + z_wyrok1, wyrokSmb));
			structureElementPoczatkuZalacznikadodo.AddRegEx(new RegularExpression(zalaczniki + z_ogloszenie1, ogloszenieSmb));
			structureElementPoczatkuZalacznikadodo.AddRegEx(new RegularExpression(zalaczniki + z_sprawozdanie1, sprawozdanieSmb));
			structureElementPoczatkuZalacznikadodo.AddRegEx(new RegularExpression(zalaczniki + z_informacja1, informacjaSmb));
			// The partnership-agreement pattern stays above the general agreement pattern.
			// z_umowa1's ".+" also covers "o partnerstwie publiczno-prywatnym", so both match such
			// a heading. Keeping the narrower one first keeps umowaPartnerstwaSmb from being
			// shadowed if the earlier matching expression decides the symbol.
			structureElementPoczatkuZalacznikadodo.AddRegEx(new RegularExpression(zalaczniki + z_umowaPartnerstwa1, umowaPartnerstwaSmb));
			structureElementPoczatkuZalacznikadodo.AddRegEx(new RegularExpression(zalaczniki + z_umowa1, umowaSmb));
			// This is the fallback for a bare heading such as "załączniki" or "załącznik jako"
			// with nothing after it. The false flag sets it apart from the typed patterns above,
			// and it carries no symbol.
			structureElementPoczatkuZalacznikadodo.AddRegEx(new RegularExpression(zalacznikiPuste, false));
			structureElementPoczatkuZalacznikadodo.Paragraph_Alignment = new Paragraph_Alignment(Paragraph_Alignment.AlignmentType.Left);
			structureElementPoczatkuZalacznikadodo.Paragraph_LeftIndent = new Paragraph_Indent();

			//dodaj element w wcięciu
			List<IParagraphElement> list1 = new List<IParagraphElement>();
			list1.Add(new ParagraphElement(ParagraphElementType.ParElemType.AttachmentBeginning1));
			list1.Add(new ParagraphElement(ParagraphElementType.ParElemType.AttachmentBeginning2));

			List<List<IParagraphElement>> textIEnteredtoinIndentDodo = new List<List<IParagraphElement>>();
			textIEnteredtoinIndentDodo.Add(list1);

			List<IParagraphElement> list2 = new List<IParagraphElement>();
			IParagraphElement nowy = new ParagraphElement("organ_wydajacy", "", "", ParagraphElementType.ParElemType.Text);

			list2.Add(nowy);
			textIEnteredtoinIndentDodo.Add(list2);

			//dodawanie opcjonalnej daty do wcięcia
			List<IParagraphElement> list3 = new List<IParagraphElement>();
			list3.Add(new ParagraphElement("data_dokumentu", "z dnia ", "", ParagraphElementType.ParElemType.Text));
			textIEnteredtoinIndentDodo.Add(list3);

			ITextType_Indent item2 = new TextType_Indent(TextType_Indent.TextType.AttachmentBeggining, false);
			item2.TextsOfIndent = textIEnteredtoinIndentDodo;

			structureElementPoczatkuZalacznikadodo.Paragraph_LeftIndent.AddTextTypeIndent(item2);

			// The combined entry offers the issuing body and the date together. Its condition
			// lists the same six group names as the single issuing-body entries in this file, so
			// all of these lists must be kept in step.
			INextElement neLista = new NextElement(new List<string> { "zalaczniki_organWydajacy", "zalaczniki_dataDokumentu" });
			neLista.AddCondition(new Condition(Condition.ConditionType.BreakUnconditionally, new List<string> {
				"UCHWAŁA","ROZSTRZYG_NADZ","ZARZĄDZENIE","ROZPORZĄDZENIE","OBWIESZCZENIE","POSTANOWIENIE"}));
			structureElementPoczatkuZalacznikadodo.AddNextElement(neLista);
			// The issuing body is marked with the trailing true flag, unlike the date and the
			// single attachment below, which use false.
			INextElement ne = new NextElement(NextElement.NextElementType.Element, "zalaczniki_organWydajacy", StructureElement.Levels.ChildElem, StructureElement.CountingTypes.Sequence, true);
			ne.AddCondition(new Condition(Condition.ConditionType.BreakUnconditionally, new List<string>{
				"UCHWAŁA","ROZSTRZYG_NADZ","ZARZĄDZENIE","ROZPORZĄDZENIE","OBWIESZCZENIE","POSTANOWIENIE"}));
			structureElementPoczatkuZalacznikadodo.AddNextElement(ne);

			INextElement ne2 = new NextElement(NextElement.NextElementType.Element, "zalaczniki_dataDokumentu", StructureElement.Levels.ChildElem, StructureElement.CountingTypes.Sequence, false);
			structureElementPoczatkuZalacznikadodo.AddNextElement(ne2);
			INextElement ne3 = new NextElement(NextElement.NextElementType.Element, "zalacznik", StructureElement.Levels.ChildElem, StructureElement.CountingTypes.Sequence, false);
			structureElementPoczatkuZalacznikadodo.AddNextElement(ne3);

			// 12 before and 12 after. ZalacznikiZalacznika sets only the space before, and the
			// issuing body uses 9 on both sides.
			structureElementPoczatkuZalacznikadodo.SpaceBefore = 12;
			structureElementPoczatkuZalacznikadodo.SpaceAfter = 12;
			structureElementPoczatkuZalacznikadodo.DisplaySymbol = "Załączniki ";
			IParagraphRange docDisplay3 = new ParagraphRange();
			docDisplay3 = new ParagraphRange();
			// The document label is built as "Załączniki", a capital-letter separator, a space, a
			// separator, a space, then the one "do ..." phrase whose symbol matched. Only nine of
			// the symbols have a phrase here.
			docDisplay3.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.Text4, "Załączniki "));
			docDisplay3.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.SeparatorCapitalLetter));
			docDisplay3.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.Text2, " "));
			docDisplay3.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.Separator));
			docDisplay3.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.Text2, " "));
			docDisplay3.AddParElem(new ParagraphElement(ustawaSmb, ParagraphElementType.ParElemType.AttachmentSymbol, "do ustawy"));
			docDisplay3.AddParElem(new ParagraphElement(uchwalaSmb, ParagraphElementType.ParElemType.AttachmentSymbol, "do uchwały"));
			docDisplay3.AddParElem(new ParagraphElement(rozstrzygniecieSmb, ParagraphElementType.ParElemType.AttachmentSymbol, "do rozstrzygnięcia nadzorczego"));
			docDisplay3.AddParElem(new ParagraphElement(zarzadzenieSmb, ParagraphElementType.ParElemType.AttachmentSymbol, "do zarządzenia"));
			docDisplay3.AddParElem(new ParagraphElement(rozporzadzenieSmb, ParagraphElementType.ParElemType.AttachmentSymbol, "do rozporządzenia"));
			docDisplay3.AddParElem(new ParagraphElement(obwieszczenieSmb, ParagraphElementType.ParElemType.AttachmentSymbol, "do obwieszczenia"));
			docDisplay3.AddParElem(new ParagraphElement(decyzjaSmb, ParagraphElementType.ParElemType.AttachmentSymbol, "do decyzji"));
			docDisplay3.AddParElem(new ParagraphElement(postanowienieSmb, ParagraphElementType.ParElemType.AttachmentSymbol, "do postanowienia"));
			docDisplay3.AddParElem(new ParagraphElement(porozumienieSmb, ParagraphElementType.ParElemType.AttachmentSymbol, "do porozumienia"));
			// The document number is appended with the prefix " nr " and no suffix.
			docDisplay3.AddParElem(new ParagraphElement("nr_dokumentu", " nr ", null, ParagraphElementType.ParElemType.DocNrAttachment));
			docDisplay3.Format = new RangeFormat(false, false);
			structureElementPoczatkuZalacznikadodo.DocDisplayValue.Add(docDisplay3);
			IParagraphRange tree = new ParagraphRange();

			tree = new ParagraphRange();
			tree.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.LineBreak));
			structureElementPoczatkuZalacznikadodo.TreeDisplayValue = tree;
			docType.AddStructureElement(structureElementPoczatkuZalacznikadodo);
		}
		/// <summary>
		/// This is a group of attachments nested inside an attachment. ChildElemOfElemSymbol ties
		/// it under "zalacznik", and it has no page break, unlike the root heading.
		/// </summary>
		public static void ZalacznikiZalacznika(DocumentGroup docType)
		{
			StructureElement structureElementMozliweZalacznikiZalacznika = new StructureElement("zalaczniki_zalacznika", "zalaczniki zalacznika", docType);
			structureElementMozliweZalacznikiZalacznika.ElemType = StructureElement.StructureElementType.Element;

			structureElementMozliweZalacznikiZalacznika.AddRegEx(new RegularExpression(zalaczniki + ")$"));
			structureElementMozliweZalacznikiZalacznika.ChildElemOfElemSymbol = "zalacznik";
			// attachmentLeftIndent is 0, so the nested heading starts at the margin.
			structureElementMozliweZalacznikiZalacznika.Paragraph_LeftIndent = new Paragraph_Indent(attachmentLeftIndent);
			structureElementMozliweZalacznikiZalacznika.AttachmentDocumentNr = true;

			structureElementMozliweZalacznikiZalacznika.GlobalRegularExpr = (new RegularExpression(@"\s*za[lł][aą]czniki.*"));
			structureElementMozliweZalacznikiZalacznika.FormattingOnlyIfCreatedAsNextEnter = true;
			structureElementMozliweZalacznikiZalacznika.WithoutFormatting = true;
			structureElementMozliweZalacznikiZalacznika.NotFormatIfSyntacticError = true;

			INextElement ne = new NextElement(NextElement.NextElementType.Element, "zalaczniki_organWydajacy", StructureElement.Levels.ChildElem, StructureElement.CountingTypes.Sequence, true);
			ne.AddCondition(new Condition(Condition.ConditionType.BreakUnconditionally, new List<string>{
				"UCHWAŁA","ROZSTRZYG_NADZ","ZARZĄDZENIE","ROZPORZĄDZENIE","OBWIESZCZENIE","POSTANOWIENIE"}));
			structureElementMozliweZalacznikiZalacznika.AddNextElement(ne);
			INextElement ne2 = new NextElement(NextElement.NextElementType.Element, "zalaczniki_dataDokumentu", StructureElement.Levels.ChildElem, StructureElement.CountingTypes.Sequence, false);
			structureElementMozliweZalacznikiZalacznika.AddNextElement(ne2);
			INextElement ne3 = new NextElement(NextElement.NextElementType.Element, "zalacznik_zalacznika", StructureElement.Levels.ChildElem, StructureElement.CountingTypes.Sequence, false);
			structureElementMozliweZalacznikiZalacznika.AddNextElement(ne3);

			structureElementMozliweZalacznikiZalacznika.SpaceBefore = 12;
			structureElementMozliweZalacznikiZalacznika.DisplaySymbol = "Załączniki ";
			IParagraphRange docDisplay3 = new ParagraphRange();

			docDisplay3 = new ParagraphRange();
			// In the outline, a line break and then a separator.
			docDisplay3.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.LineBreak));
			docDisplay3.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.Separator));
			structureElementMozliweZalacznikiZalacznika.TreeDisplayValue = docDisplay3;
			docType.AddStructureElement(structureElementMozliweZalacznikiZalacznika);
		}

		/// <summary>
		/// This is the paragraph naming the issuing body ("załącznik do ... nr ...") under an
		/// attachments heading.
		/// </summary>
		public static void ZalacznikiOrganWydajacy(DocumentGroup docType)
		{
			StructureElement structureElementOrganWydajacyZalacznik = new StructureElement("zalaczniki_organWydajacy", "zalaczniki-organ wydajacy", docType);
			structureElementOrganWydajacyZalacznik.ElemType = StructureElement.StructureElementType.Paragraph;
			structureElementOrganWydajacyZalacznik.AttachmentLegislativeBody = true;
			structureElementOrganWydajacyZalacznik.AddRegEx(new RegularExpression(organWydajacyZalacznik));

			structureElementOrganWydajacyZalacznik.Paragraph_LeftIndent = new Paragraph_Indent();
			// Formatting is skipped when this paragraph or its parent has a syntactic error, so a
			// malformed heading does not reformat the body line.
			structureElementOrganWydajacyZalacznik.NotFormatIfSyntacticErrorOfParent = true;
			structureElementOrganWydajacyZalacznik.Paragraph_LeftIndent.AddTextTypeIndent(new TextType_Indent(TextType_Indent.TextType.AttachmentLegislativeBody));

			structureElementOrganWydajacyZalacznik.FormattingOnlyIfCreatedAsNextEnter = true;
			structureElementOrganWydajacyZalacznik.WithoutFormatting = true;
			structureElementOrganWydajacyZalacznik.NotFormatIfSyntacticError = true;

			// The date follows as a required child under the same six group conditions. It is
			// added again below as an OptionalElement without conditions.
			INextElement ne = new NextElement(NextElement.NextElementType.Element, "zalaczniki_dataDokumentu", StructureElement.Levels.ChildElem, StructureElement.CountingTypes.Sequence, true);
			ne.AddCondition(new Condition(Condition.ConditionType.BreakUnconditionally, new List<string>{
				"UCHWAŁA","ROZSTRZYG_NADZ","ZARZĄDZENIE","ROZPORZĄDZENIE","OBWIESZCZENIE","POSTANOWIENIE"}));
			structureElementOrganWydajacyZalacznik.AddNextElement(ne);

			structureElementOrganWydajacyZalacznik.AddNextElement(new NextElement(NextElement.NextElementType.OptionalElement, "zalaczniki_dataDokumentu", StructureElement.Levels.ChildElem, StructureElement.CountingTypes.Sequence, false));

			structureElementOrganWydajacyZalacznik.SpaceBefore = 9;
			structureElementOrganWydajacyZalacznik.SpaceAfter = 9;
			structureElementOrganWydajacyZalacznik.DisplaySymbol = "organ wydający";
			IParagraphRange docDisplay = new ParagraphRange();
			docDisplay.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.Separator));
			IParagraphElement el = new ParagraphElement("organ_wydajacy", null, null, ParagraphElementType.ParElemType.LegislativeBodyAttachment);
			docDisplay.AddParElem(el);
			docDisplay.Format = new RangeFormat(false, false);
			// Every word of the issuing-body text is shown with its first letter capitalised.
			docDisplay.Format.UpperCase = RangeFormat.UpperCaseType.AllWordFirstLetters;
			structureElementOrganWydajacyZalacznik.DocDisplayValue.Add(docDisplay);
			IParagraphRange tree = new ParagraphRange();

			tree = new ParagraphRange();
			tree.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.LineBreak));
			structureElementOrganWydajacyZalacznik.TreeDisplayValue = tree;
			docType.AddStructureElement(structureElementOrganWydajacyZalacznik);
		}
	}
}
