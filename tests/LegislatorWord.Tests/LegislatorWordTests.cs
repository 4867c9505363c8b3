/*
 * Exercises the act engine without the add-in's window. Most tests type an act into a Word
 * document through ActInWord, which builds the WordMain tree paragraph by paragraph. They then
 * check unit symbols, values, parents and errors, or drive WordMain's re-parsing, renumbering and
 * level changes and compare the labels it would write back. The export tests install
 * EditorApiDouble into LegislatorInfoController's static field, call CreateXML and read the XML
 * file it wrote. The remaining tests call single helpers directly: grammar loading, end-character
 * matching, typographic fixes, the saved mark, the ZTP report and the styled document export.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using LegislatorWord.Configuration;
using LegislatorWord.DocTree;
using LegislatorWord.DocTree.Errors;
using LegislatorWord.DocTree.Logic;
using LegislatorWord.DocTree.Logic.Paragraph;
using LegislatorWord.Document.Main;
using LegislatorWord.Document.ZTP;
using LegislatorWord.JALTAVEL;
using LegislatorWord.Templates;
using Xunit;
using Word = Microsoft.Office.Interop.Word;

/// <summary>
/// xUnit builds a fresh instance for each test and disposes it afterwards, so Dispose runs after
/// every test, whether or not the test set the API controller.
/// </summary>
public class LegislatorWordTests : IDisposable
{
    /// <summary>
    /// The trailing numbers are the 1-based Word paragraph numbers the assertions pass to
    /// ActInWord. Paragraph 6 carries both the article and its first section, and each line's
    /// ending (colon, semicolon, comma or full stop) decides the unit's symbol variant.
    /// </summary>
    static readonly string[] Act =
    {
        "USTAWA",                               // 1
        "z dnia 1 stycznia 2024 r.",            // 2
        "o przykładowych sprawach",             // 3
        "Rozdział 1",                           // 4
        "Przepisy ogólne",                      // 5
        "Art. 1. 1. Ustawa określa zasady:",    // 6
        "1) pierwsze;",                         // 7
        "2) drugie:",                           // 8
        "a) litera a,",                         // 9
        "b) litera b:",                         // 10
        "– tiret pierwsze,",                    // 11
        "– tiret drugie.",                      // 12
        "2. Ustęp drugi.",                      // 13
        "Art. 2. Artykuł drugi.",               // 14
    };

    /// <summary>The XML export shows the wait window; the host hides it when the export is over.</summary>
    static void HideWaitForm()
    {
        // Polls at most 100 times at 100 ms, so it waits about ten seconds. If the window still
        // shows after that, the method returns anyway and the test goes on.
        Solmeren.WindowsForms.Splash.WaitForm.Hide();
        for (int i = 0; i < 100 && Solmeren.WindowsForms.Splash.WaitForm.IsVisible(); i++) System.Threading.Thread.Sleep(100);
    }

    public void Dispose()
    {
        // Clears the private static controller by reflection, so a double installed by one test is
        // not seen by the next.
        typeof(LegislatorInfoController).GetField("m_ApiController", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
    }

    static void UseEditorApi(EditorApiDouble api)
    {
        typeof(LegislatorInfoController).GetField("m_ApiController", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, api);
    }

    // ---- the act grammar (TestUtils through StructureElementsManager) ----

    [Fact]
    public void Grammar_loads_the_group_of_legal_acts_and_its_document_types()
    {
        var sem = new LegislatorWord.Document.Main.Providers.StructureElementsManager();
        var groups = sem.LoadDocumentGroups();
        Assert.Single(groups);
        Assert.Equal("AKTY PRAWNE", groups[0].Symbol);
        var types = sem.LoadDocumentTypes(groups[0]).Select(t => t.Symbol).ToList();
        Assert.Contains("USTAWA", types);
        Assert.Contains("UCHWAŁA", types);
        // One paragraph that opens an article with a first section ending in a colon is of the
        // parent-child kind. Its parent is art and its child is ustep_dwukropek.
        var artWithColon = sem.GetStructureElement(groups[0], "art_ustep_pierwszy_dwukropek");
        Assert.Equal(StructureElement.StructureElementType.value_parentChild, artWithColon.ElemType);
        Assert.Equal("art", artWithColon.ParentChildElementType_ParentSymbol);
        Assert.Equal("ustep_dwukropek", artWithColon.ParentChildElementType_ChildSymbol);
        // After a section ending with a colon come its points, one level down.
        var pkt = sem.GetStructureElement(groups[0], "ustep_dwukropek").NextElems.First(n => n.SymbolOfNewElem == "pkt");
        Assert.Equal(StructureElement.Levels.low, pkt.LevelOnTree);
    }

    // ---- recognition by WordMain ----

    [Fact]
    public void WordMain_recognises_the_units_of_a_typed_act()
    {
        var act = new ActInWord(Act);
        Assert.Equal("typDokumentu", act.Symbol(1));
        Assert.Equal("rozdzial", act.Symbol(4));
        Assert.Equal("rozdzial_tytul", act.Symbol(5));
        // Paragraph 6 holds two nodes. GetTreeElemOfParagraph returns the article, while Symbol
        // goes through ActInWord.Node to the deepest node of the paragraph, the section.
        Assert.Equal("art", act.Main.Tree.GetTreeElemOfParagraph(6).Key.StructureElem.Symbol);
        Assert.Equal("ustep_dwukropek", act.Symbol(6));
        // Range(7, 8) covers paragraphs 7 to 14. Point 1 ends in a semicolon and is plain pkt,
        // point 2 ends in a colon and is pkt_dwukropek, and the second indent and section 2 end in
        // a full stop and get the _kropka variant.
        Assert.Equal(new[] { "pkt", "pkt_dwukropek", "lit", "lit_dwukropek", "tiret", "tiret_kropka", "ustep_kropka", "art" },
            Enumerable.Range(7, 8).Select(act.Symbol).ToArray());
        Assert.Equal(new[] { "1", "2", "a", "b" }, new[] { 7, 8, 9, 10 }.Select(act.Value).ToArray());
        // The hierarchy: chapter > article > section > point > letter > indent.
        Assert.Equal("rozdzial", act.ParentSymbol(14));
        Assert.Equal("ustep_dwukropek", act.ParentSymbol(7));
        Assert.Equal("pkt_dwukropek", act.ParentSymbol(9));
        Assert.Equal("lit_dwukropek", act.ParentSymbol(11));
        Assert.Equal("art", act.ParentSymbol(13));
        Assert.Equal("2", act.Value(13));
        // Key.Text holds the unit's text without its label and without the closing full stop: from
        // 2. Ustęp drugi. it keeps Ustęp drugi.
        Assert.Equal("Ustęp drugi", act.Node(13).Key.Text.Text);
        // Nodes walks the whole tree, so this proves the well-formed act raises no error on any
        // unit.
        Assert.DoesNotContain(act.Nodes(), n => n.GetAllErrors().Count > 0);
    }

    [Fact]
    public void The_draft_date_header_is_written_without_the_typed_line_before_it()
    {
        var act = new ActInWord("Projekt z dnia 12 marca 2024 r.", "USTAWA", "z dnia 1 stycznia 2024 r.", "o sprawach", "Art. 1. Tekst.");
        Assert.Equal("projekt", act.Symbol(1));
        var node = act.Node(1);
        var written = node.Key.GetWordParagraph(node, act.Main.Tree, act.Main.DocumentType, 0f);
        // The written paragraph drops the typed date. Its label keeps Projekt z dnia, two spaces,
        // dots and the current year, so the expected text is built from the clock at run time.
        Assert.Equal("Projekt z dnia  ........... " + DateTime.Now.Year + " r.", ActInWord.Label(written));
    }

    [Fact]
    public void The_heading_of_an_annex_to_a_body_gives_its_number_body_and_date()
    {
        var act = new ActInWord("ANEKS DO POROZUMIENIA NR 1 ZARZĄDU POWIATU z dnia 5 marca 2024 r.", "§ 1. Treść aneksu.");
        // Attributes become a map from attribute symbol to value. The number and the date are both
        // read from the one heading line, and the date leaves out the r. that follows it in the
        // text.
        var attributes = act.Node(1).Key.Attributes.ToDictionary(a => a.Attribute.Symbol, a => a.Value);
        Assert.Equal("1", attributes["nr_dokumentu"]);
        Assert.Equal("5 marca 2024", attributes["data_dokumentu"]);
    }

    [Fact]
    public void A_quoted_article_with_a_wrong_double_ending_keeps_its_numbers_and_text()
    {
        var act = new ActInWord("USTAWA", "z dnia 1 stycznia 2024 r.", "o zmianie ustawy o sprawach",
            "Art. 1. W ustawie z dnia 1 stycznia 2000 r. o sprawach (Dz. U. z 2020 r. poz. 1) wprowadza się następujące zmiany:",
            "1) art. 5 otrzymuje brzmienie:", "„Art. 5. 1. Tekst ustępu.”;;");
        // Paragraph 6 is the quoted article 5 with its section 1. Despite the doubled ending after
        // the closing quote, the section keeps value 1, its parent keeps 5, and its text stops
        // before the full stop.
        Assert.Equal("ustep_kropka", act.Symbol(6));
        Assert.Equal("1", act.Value(6));
        Assert.Equal("5", act.Node(6).Parent.Key.Value?.Value);
        Assert.Equal("Tekst ustępu", act.Node(6).Key.Text.Text);
    }

    [Fact]
    public void A_letter_straight_after_an_article_is_a_structure_error_and_a_missing_full_stop_a_punctuation_error()
    {
        var act = new ActInWord("USTAWA", "z dnia 1 stycznia 2024 r.", "o sprawach", "Art. 1. Ustawa określa:", "a) litera;", "Art. 2. Drugi");
        // Paragraph 5 is a letter directly under article 1 with no point between them, and the
        // error text tells the user to turn letters into points.
        var letterErrors = act.Node(5).GetAllErrors();
        Assert.Contains(letterErrors, e => e.Type == ErrorType.structure && e.Description.Contains("Zamień litery na punkty"));
        var articleErrors = act.Node(6).GetAllErrors();
        Assert.Contains(articleErrors, e => e.Type == ErrorType.punctuation && e.Description.Contains("[.]"));
        // Article 1 has no error of its own; the structure error is reported on the letter below
        // it, not on the article.
        Assert.Empty(act.Node(4).GetAllErrors());
    }

    // ---- special start and end characters ----

    [Fact]
    public void A_point_ending_with_an_end_character_that_has_no_exception_pattern_is_recognised_with_it()
    {
        var act = new ActInWord("USTAWA", "z dnia 1 stycznia 2024 r.", "o sprawach", "Art. 1. 1. Ustawa określa:", "1) pierwsze;”");
        var group = act.Grammar.LoadDocumentGroups()[0];
        act.Grammar.LoadDocumentTypes(group);
        // The end character applies to units with a pkt parent and has an empty exception list,
        // the case the test's name describes.
        var quote = new SpecialEndChar(Condition.ConditionType.hasParentOfType, "pkt", "”", new List<string>());
        IDocElemValue value;
        IEditorRange text;
        List<ISpecialEndChar> found, errors;
        // IsMatch gets the paragraph's range and text with the quote as the only special end
        // character. On a match it gives the unit's value and the end characters it met, here the
        // very same instance.
        Assert.True(act.Grammar.GetStructureElement(group, "pkt").RegEx[0].IsMatch(new ParagraphTextInEditor(act.Doc.Paragraphs[5].Range), "1) pierwsze;”", 0,
            null, null, new List<ISpecialEndChar> { quote }, out value, out text, out found, null, out errors));
        Assert.Equal("1", value.Value);
        Assert.Same(quote, found.Single());
    }

    [Fact]
    public void An_article_with_its_first_section_ending_with_an_end_character_that_has_no_exception_pattern_is_recognised_with_it()
    {
        var act = new ActInWord("USTAWA", "z dnia 1 stycznia 2024 r.", "o sprawach", "Art. 1. 1. Tekst.”");
        var group = act.Grammar.LoadDocumentGroups()[0];
        act.Grammar.LoadDocumentTypes(group);
        var quote = new SpecialEndChar(Condition.ConditionType.hasParentOfType, "art", "”", new List<string>());
        IDocElemValue article, section;
        IEditorRange text, text2;
        List<ISpecialEndChar> found, errors;
        // This overload matches the combined article-and-first-section pattern, so it fills two
        // values and two text ranges, one for the article and one for its section.
        Assert.True(act.Grammar.GetStructureElement(group, "art_ustep_pierwszy_kropka").RegEx[0].IsMatch(new ParagraphTextInEditor(act.Doc.Paragraphs[4].Range),
            "Art. 1. 1. Tekst.”", 0, null, null, new List<ISpecialEndChar> { quote }, out article, out text, out section, out text2, out found, null, out errors));
        Assert.Equal(new[] { "1", "1" }, new[] { article.Value, section.Value });
        Assert.Same(quote, found.Single());
    }

    [Fact]
    public void Parsing_quoted_units_leaves_the_other_start_characters_of_the_grammar_as_they_are()
    {
        var act = new ActInWord("USTAWA", "z dnia 1 stycznia 2024 r.", "o zmianie ustawy o sprawach",
            "Art. 1. W ustawie z dnia 1 stycznia 2000 r. o sprawach (Dz. U. z 2020 r. poz. 1) wprowadza się następujące zmiany:",
            "1) art. 5 otrzymuje brzmienie:", "„Art. 5. Tekst artykułu.”.");
        var group = act.Grammar.LoadDocumentGroups()[0];
        act.Grammar.LoadDocumentTypes(group);
        // Takes, among the elements allowed after art_zm, the one that is art_zm again.
        var quoted = act.Grammar.GetStructureElement(group, "art_zm").NextElems.First(n => n.SymbolOfNewElem == "art_zm");
        Assert.Equal("„", quoted.SpecialStartChar);
        // The opening quote is the start character. The other quotation marks stay listed, in this
        // order, after the quoted units of paragraph 6 were parsed.
        Assert.Equal(new[] { "”", "“", "\"" }, quoted.OtherAsSpecialStartChars);
    }

    // ---- parsing again after a change ----

    [Fact]
    public void A_changed_paragraph_is_parsed_again_and_moves_in_the_tree()
    {
        var act = new ActInWord("USTAWA", "z dnia 1 stycznia 2024 r.", "o sprawach", "Art. 1. 1. Ustawa określa:", "1) pierwsze;", "2) drugie.", "2. Ustęp drugi.");
        Assert.Equal("ustep_kropka", act.Symbol(7));
        Assert.Equal("art", act.ParentSymbol(7));

        // Setting the range text retypes paragraph 7 only in the document; the tree still holds
        // the old section until ParagraphChanged parses it.
        act.Doc.Paragraphs[7].Range.Text = "Art. 2. Artykuł drugi.";
        List<int> next;
        bool undefined;
        // parseNextParagraphs lets the change carry to the paragraphs after this one. The returned
        // paragraph is what the engine would write back, here only the new label Art. 2.
        var written = act.Main.ParagraphChanged(act.Paragraph(7), out next, out undefined,
            new ParsingArgs { parseNextParagraphs = true, checkNoteReferences = true });

        Assert.False(undefined);
        Assert.Equal("art", act.Symbol(7));
        Assert.Equal("2", act.Value(7));
        // The new article hangs under the same parent as article 1, so it has left article 1
        // instead of staying one of its sections.
        Assert.Same(act.Main.Tree.GetTreeElemOfParagraph(4).Parent, act.Node(7).Parent);
        Assert.Equal("Art. 2. ", ActInWord.Label(written));
    }

    [Fact]
    public void A_paragraph_whose_text_did_not_change_is_not_written_back()
    {
        var act = new ActInWord("USTAWA", "z dnia 1 stycznia 2024 r.", "o sprawach", "Art. 1. Tekst.");
        List<int> next;
        bool undefined;
        var written = act.Main.ParagraphChanged(act.Paragraph(4), out next, out undefined, new ParsingArgs { checkNoteReferences = true });
        // With the text unchanged ParagraphChanged returns null, so nothing needs writing back,
        // and the node keeps its symbol.
        Assert.Null(written);
        Assert.Equal("art", act.Symbol(4));
    }

    [Fact]
    public void Text_that_is_no_unit_becomes_the_content_of_the_unit_before()
    {
        var act = new ActInWord("USTAWA", "z dnia 1 stycznia 2024 r.", "o sprawach", "Art. 1. 1. Ustawa określa:", "1) pierwsze;", "2) drugie.");
        act.Doc.Paragraphs[6].Range.Text = "zwykły tekst bez oznaczenia";
        List<int> next;
        bool undefined;
        act.Main.ParagraphChanged(act.Paragraph(6), out next, out undefined, new ParsingArgs { checkNoteReferences = true });
        Assert.False(undefined);
        // Text with no unit label is not undefined; it becomes trescJednostki, the content of the
        // unit before it.
        Assert.Equal("trescJednostki", act.Symbol(6));
    }

    [Fact]
    public void Only_a_bracketed_run_at_the_start_of_an_article_is_its_title()
    {
        var act = new ActInWord("USTAWA", "z dnia 1 stycznia 2024 r.", "o sprawach",
            "Art. 1. Ustawa stosuje się do [wybranych] spraw.", "Art. 2. [Zakres] Ustawa określa zasady.");
        // A bracket in the middle of the sentence gives no title. Only the bracket right after the
        // article's label, as in article 2, becomes MainUnitTitle, with its brackets kept.
        Assert.Null(act.Node(4).Key.Text.MainUnitTitle);
        Assert.Equal("[Zakres]", act.Node(5).Key.Text.MainUnitTitle);
    }

    [Fact]
    public void A_paragraph_that_fits_no_unit_stays_undefined()
    {
        var act = new ActInWord("§§§");
        // The symbol found is passed as the assertion message, so a failure shows what the
        // paragraph was taken for.
        Assert.True(act.Node(1).Key.IsUndefinedElement(), act.Symbol(1));
    }

    [Fact]
    public void The_tree_stored_in_the_document_is_read_back_into_WordMain()
    {
        var act = new ActInWord(Act);
        // SerializeTree writes the tree into the document and InitTree then starts a new tree. The
        // check on paragraph 14 can only pass if DeserializeTree rebuilt the tree from the
        // document.
        Assert.True(act.Main.SerializeTree(act.Doc, act.Main.Tree));
        act.Main.InitTree();
        Assert.True(act.Main.DeserializeTree(act.Doc));
        Assert.Equal("art", act.Main.Tree.GetTreeElemOfParagraph(14)?.StructureElementSymbol);
    }

    [Fact]
    public void An_attachment_read_back_from_the_stored_tree_keeps_its_properties_without_a_list_of_parents()
    {
        var act = new ActInWord("USTAWA", "z dnia 1 stycznia 2024 r.", "o sprawach", "Art. 1. Tekst.", "Załącznik nr 1");
        var field = act.Doc.Paragraphs[5].Range;
        // A rich text content control with this tag is put over paragraph 5. The text is then
        // changed so ParagraphChanged parses the paragraph again with the control in place.
        field.ContentControls.Add(Word.WdContentControlType.wdContentControlRichText, field).Tag = "prop_attPar_level0";
        act.Doc.Paragraphs[5].Range.Text = "Załącznik nr 2";
        List<int> next;
        bool undefined;
        act.Main.ParagraphChanged(act.Paragraph(5), out next, out undefined, new ParsingArgs { checkNoteReferences = true });
        Assert.Null(act.Node(5).Key.AttachmentProperties.Parents);
        Assert.True(act.Main.SerializeTree(act.Doc, act.Main.Tree));
        act.Main.InitTree();
        // After the round trip the attachment flag comes back true, while Parents stays null, as
        // it was before serialising.
        Assert.True(act.Main.DeserializeTree(act.Doc));
        var properties = act.Main.Tree.GetTreeElemOfParagraph(5).Key.AttachmentProperties;
        Assert.True(properties.ParagraphAttachment);
        Assert.Null(properties.Parents);
    }

    // ---- renumbering ----

    [Fact]
    public void Renumbering_gives_the_articles_consecutive_numbers()
    {
        var act = new ActInWord("USTAWA", "z dnia 1 stycznia 2024 r.", "o sprawach", "Art. 1. Pierwszy.", "Art. 3. Trzeci.", "Art. 7. Siódmy.");
        bool onlyMainDocument;
        var parents = act.Main.GetParentsParagraphsNumbersToRenumber(out onlyMainDocument, false);
        // RenumberTree returns only the nodes whose number changed: articles 3 and 7 in paragraphs
        // 5 and 6, not article 1.
        var renumbered = act.Main.RenumberTree(parents);
        Assert.Equal(new[] { 5, 6 }, renumbered.Select(n => n.ParagraphNumberOnTree).ToArray());
        // SetNewValueOfNode gives the paragraph to write for each renumbered node: 3 becomes Art.
        // 2. and 7 becomes Art. 3., and the tree values follow.
        var labels = renumbered.Select(n => ActInWord.Label(act.Main.SetNewValueOfNode(n))).ToArray();
        Assert.Equal(new[] { "Art. 2. ", "Art. 3. " }, labels);
        Assert.Equal("2", act.Value(5));
        Assert.Equal("3", act.Value(6));
        Assert.Equal("1", act.Value(4));
    }

    [Fact]
    public void Renumbering_an_act_in_order_changes_nothing()
    {
        var act = new ActInWord("USTAWA", "z dnia 1 stycznia 2024 r.", "o sprawach", "Art. 1. Pierwszy.", "Art. 2. Drugi.");
        bool onlyMainDocument;
        // Articles already numbered 1 and 2 give an empty list, so nothing would be written back.
        Assert.Empty(act.Main.RenumberTree(act.Main.GetParentsParagraphsNumbersToRenumber(out onlyMainDocument, false)));
    }

    // ---- level change ----

    [Fact]
    public void A_point_moved_one_level_down_becomes_a_letter()
    {
        var act = new ActInWord("USTAWA", "z dnia 1 stycznia 2024 r.", "o sprawach", "Art. 1. 1. Ustawa określa:", "1) pierwsze;", "2) drugie.");
        var p = act.Paragraph(6);
        List<ITreeElem<IDocumentElement>> changedValues;
        // False moves the paragraph down a level, while the letter-to-point test passes true. The
        // last argument lists the paragraphs to move, here only point 2, and one written paragraph
        // comes back.
        var written = act.Main.ChangeLevelOfParagraph(p, false, out changedValues, new List<IWordParagraph> { p });
        Assert.Single(written);
        Assert.Equal("a) ", ActInWord.Label(written[0]));
        // The node's new element sits in KeyOfChangedLevel. GetMainBaseElementSymbol compares only
        // the base unit, so any ending variant of lit passes, and the value a starts the letters
        // under point 1.
        var newElem = act.Node(6).KeyOfChangedLevel;
        Assert.Equal("lit", newElem.StructureElem.GetMainBaseElementSymbol());
        Assert.Equal("a", newElem.Value.Value);
    }

    [Fact]
    public void A_point_moved_down_after_a_letter_with_indents_continues_the_letters()
    {
        var act = new ActInWord("USTAWA", "z dnia 1 stycznia 2024 r.", "o sprawach", "Art. 1. 1. Ustawa określa:", "1) pierwsze:",
            "a) litera a:", "– tiret pierwsze,", "– tiret drugie;", "2) drugie.");
        var p = act.Paragraph(9);
        List<ITreeElem<IDocumentElement>> changedValues;
        var written = act.Main.ChangeLevelOfParagraph(p, false, out changedValues, new List<IWordParagraph> { p });
        // Letter a already exists under point 1, with its indents between it and point 2, so the
        // moved point continues the letters as b.
        Assert.Equal("b) ", ActInWord.Label(written.Single()));
    }

    [Fact]
    public void A_letter_moved_one_level_up_becomes_the_next_point()
    {
        var act = new ActInWord("USTAWA", "z dnia 1 stycznia 2024 r.", "o sprawach", "Art. 1. 1. Ustawa określa:", "1) pierwsze:", "a) litera a,", "b) litera b.");
        var p = act.Paragraph(7);
        List<ITreeElem<IDocumentElement>> changedValues;
        // Moved up, letter b leaves point 1 and becomes the point after it, so its value is 2.
        var written = act.Main.ChangeLevelOfParagraph(p, true, out changedValues, new List<IWordParagraph> { p });
        Assert.Single(written);
        var newElem = act.Node(7).KeyOfChangedLevel;
        Assert.Equal("pkt", newElem.StructureElem.GetMainBaseElementSymbol());
        Assert.Equal("2", newElem.Value.Value);
    }

    // ---- typographic fixes of references ----

    [Fact]
    public void A_range_in_a_reference_to_units_is_joined_by_a_non_breaking_hyphen()
    {
        var fix = LegislatorWord.LegalActs.Formatting.LegalActFormatting.GetErrorUnitsOfText("Na podstawie art. 5 ust. 1 – 3 ustawy z dnia 1 marca 2000 r.").Single();
        // The expected fix puts a no-break space after each unit abbreviation. It joins 1 – 3 with
        // the character Word stores for a non-breaking hyphen, dropping the spaces round the dash.
        Assert.Equal("art.\u00a05 ust.\u00a01\u001e3 ", fix.Correcttext);
    }

    // ---- saving ----

    [Fact]
    public void A_document_type_that_names_no_known_act_type_goes_into_the_mark_as_typed()
    {
        // The double starts with an empty mark, which the save fills and the test reads back from
        // the double.
        var api = new EditorApiDouble { MarkInfo = new VELVENEX.Editor.Plugins.Core.API.MarkInfo() };
        var type = new DocGroupAttribute(1, "Typ dokumentu", "typ_dokumentu", true, true) { ValueInDocument = "Memorandum " };
        // The value in the document has a trailing space. Both the type text and the type in the
        // mark come out trimmed, as Memorandum names no known act type.
        new LegislatorInfoControllerImp(api).OnDocumentSaved(new LegislatorInfo(), new List<IDocGroupAttribute> { type }, false, false);
        Assert.Equal("Memorandum", api.MarkInfo.FullTitle.TypeText);
        Assert.Equal("Memorandum", api.MarkInfo.FullTitle.Type);
    }

    // ---- the ZTP control and its report ----

    [Fact]
    public void The_ZTP_report_of_an_act_with_errors_is_written_as_PDF()
    {
        var act = new ActInWord("USTAWA", "z dnia 1 stycznia 2024 r.", "o sprawach", "Art. 1. Ustawa określa:", "a) litera;", "Art. 2. Drugi");
        // Two nodes carry errors: the letter under article 1 and article 2 without its full stop.
        Assert.Equal(2, act.Nodes().Count(n => n.GetAllErrors().Count > 0));
        // The report is written once in each layout, with and without a table, and each file is
        // deleted in the finally block.
        foreach (var table in new[] { false, true })
        {
            string pdf = ZTPReport.CreateZTPReport(act.Main.Tree, new List<IDocGroupAttribute>(), "ustawa", table);
            try
            {
                Assert.StartsWith("raportZgodnoscizZTP_ustawa_", Path.GetFileName(pdf));
                // The first four bytes must read %PDF, the PDF file signature, and the reader must
                // find at least one page.
                Assert.Equal("%PDF", System.Text.Encoding.ASCII.GetString(File.ReadAllBytes(pdf), 0, 4));
                Assert.True(new iTextSharp.text.pdf.PdfReader(pdf).NumberOfPages >= 1);
            }
            finally { File.Delete(pdf); }
        }
    }

    // ---- exports ----

    [Fact]
    public void The_XML_of_a_resolution_holds_its_legal_basis_and_every_paragraph()
    {
        var act = new ActInWord("UCHWAŁA NR XII/12/2024", "RADY MIASTA PRZYKŁADOWO", "z dnia 5 marca 2024 r.", "w sprawie ochrony zieleni",
            "Na podstawie art. 18 ust. 2 pkt 15 ustawy z dnia 8 marca 1990 r. o samorządzie gminnym uchwala się, co następuje:",
            "§ 1. Uchwała określa zasady ochrony zieleni w mieście.", "§ 2. Uchwała wchodzi w życie z dniem podjęcia.");
        // CreateXML reaches the editor API through LegislatorInfoController, so the double has to
        // be installed first; Dispose clears it again.
        UseEditorApi(new EditorApiDouble());
        string xmlFile, formattingFile;
        List<string> attachments;
        // CreateXML returns a working folder, deleted in the finally block, and passes out the
        // paths of the XML file and the formatting file.
        string dir = act.Main.CreateXML(Path.GetTempPath(), act.Main.Tree, new List<IDocGroupAttribute>(), new List<IWordSection>(),
            out xmlFile, out attachments, act.Doc.Paragraphs.Count, new LegislatorInfo(), null, true, out formattingFile);
        HideWaitForm();
        try
        {
            // Only top-level elements are taken, compared by local name, so the XML's namespace
            // does not matter. The legal basis must come first, then one element per section.
            var units = XElement.Load(xmlFile).Elements().Where(e => e.Name.LocalName == "podstawa-prawna" || e.Name.LocalName == "paragraf").ToList();
            Assert.Equal(new[] { "podstawa-prawna", "paragraf", "paragraf" }, units.Select(e => e.Name.LocalName));
            Assert.StartsWith("Na podstawie art. 18", units[0].Value);
            // The element's text leaves out the § 2. label.
            Assert.Equal("Uchwała wchodzi w życie z dniem podjęcia.", units[2].Value);
        }
        finally { Directory.Delete(dir, true); }
    }

    [Fact]
    public void The_party_of_an_agreement_is_written_among_the_parties_and_not_as_the_title()
    {
        var act = new ActInWord("UCHWAŁA NR XII/12/2024", "RADY MIASTA PRZYKŁADOWO", "z dnia 5 marca 2024 r.", "w sprawie ochrony zieleni",
            "§ 1. Uchwała wchodzi w życie z dniem podjęcia.", "Gmina Przykładowo");
        UseEditorApi(new EditorApiDouble());
        // The party attribute from the configuration gets paragraph 6 both as a parsed paragraph
        // and as a Word range before it goes to CreateXML.
        var party = LegislatorWord.Configuration.Attributes.LoadAllAttributes().Single(a => a.Symbol == "strona");
        party.Paragraphs = new List<IWordParagraph> { act.Paragraph(6) };
        party.Range = act.Doc.Paragraphs[6].Range;
        string xmlFile, formattingFile;
        List<string> attachments;
        string dir = act.Main.CreateXML(Path.GetTempPath(), act.Main.Tree, new List<IDocGroupAttribute> { party }, new List<IWordSection>(),
            out xmlFile, out attachments, act.Doc.Paragraphs.Count, new LegislatorInfo(), null, true, out formattingFile);
        HideWaitForm();
        try
        {
            var mark = XElement.Load(xmlFile).Elements().Single(e => e.Name.LocalName == "metryka");
            // The mark holds nothing but the parties element, so the party's text has not gone
            // into a title element of it.
            Assert.Equal(new[] { "strony-porozumienia" }, mark.Elements().Select(e => e.Name.LocalName));
            Assert.Equal("Gmina Przykładowo", mark.Elements().Single().Value.Trim());
        }
        finally { Directory.Delete(dir, true); }
    }

    [Fact]
    public void Two_tables_of_the_signature_block_both_go_into_the_signatures_of_the_XML()
    {
        var act = new ActInWord("UCHWAŁA NR XII/12/2024", "RADY MIASTA PRZYKŁADOWO", "z dnia 5 marca 2024 r.", "w sprawie ochrony zieleni",
            "§ 1. Uchwała wchodzi w życie z dniem podjęcia.", "Przewodniczący Rady", "podpis", "Wiceprzewodniczący Rady", "podpis");
        // A 1 by 2 table is added at paragraph 9 and then at paragraph 7, and each table's first
        // cell gets a name.
        var second = act.Doc.Tables.Add(act.Doc.Paragraphs[9].Range, 1, 2);
        var first = act.Doc.Tables.Add(act.Doc.Paragraphs[7].Range, 1, 2);
        first.Cell(1, 1).Range.Text = "Jan Kowalski";
        second.Cell(1, 1).Range.Text = "Adam Nowak";
        // SetTable links each signature paragraph, 6 and 8, to its table, so both tables belong to
        // the signature block.
        act.Main.SetTable(6, first, false, true);
        act.Main.SetTable(8, second, false, true);
        UseEditorApi(new EditorApiDouble());
        string xmlFile, formattingFile;
        List<string> attachments;
        string dir = act.Main.CreateXML(Path.GetTempPath(), act.Main.Tree, new List<IDocGroupAttribute>(), new List<IWordSection>(),
            out xmlFile, out attachments, act.Doc.Paragraphs.Count, new LegislatorInfo(), null, true, out formattingFile);
        HideWaitForm();
        try
        {
            var signatures = XElement.Load(xmlFile).Elements().Single(e => e.Name.LocalName == "podpisy");
            Assert.Equal("tak", (string)signatures.Attribute("w-tabeli"));
            // Cells come in document order: each table gives its name cell and then its empty
            // second cell, so two tables yield four values.
            Assert.Equal(new[] { "Jan Kowalski", "", "Adam Nowak", "" }, signatures.Descendants().Where(e => e.Name.LocalName == "komorka").Select(e => e.Value));
        }
        finally { Directory.Delete(dir, true); }
    }

    [Fact]
    public void The_act_is_exported_to_EDAP_XML()
    {
        var act = new ActInWord(Act);
        UseEditorApi(new EditorApiDouble());
        string xmlFile, formattingFile;
        List<string> attachments;
        string dir = act.Main.CreateXML(Path.GetTempPath(), act.Main.Tree, new List<IDocGroupAttribute>(), new List<IWordSection>(),
            out xmlFile, out attachments, act.Doc.Paragraphs.Count, new LegislatorInfo(), null, true, out formattingFile);
        HideWaitForm();
        try
        {
            Assert.True(File.Exists(xmlFile));
            Assert.True(File.Exists(formattingFile));
            var xml = XElement.Load(xmlFile);
            XNamespace edap = "http://www.crd.gov.pl/xml/schematy/edap/2010/01/02";
            Assert.Equal(edap, xml.Name.Namespace);
            // The chapter sits straight under the root, and the walk below checks numbers at each
            // level. Article 1 has sections 1 and 2, section 1 has points 1 and 2, and point 2 has
            // letters a and b.
            var chapter = xml.Element(edap + "rozdzial");
            Assert.Equal("1", (string)chapter.Attribute("nr"));
            var art1 = chapter.Elements(edap + "artykul").First();
            Assert.Equal("1", (string)art1.Attribute("nr"));
            var ust = art1.Elements(edap + "ustep").ToList();
            Assert.Equal(new[] { "1", "2" }, ust.Select(u => (string)u.Attribute("nr")).ToArray());
            var points = ust[0].Elements(edap + "punkt").ToList();
            Assert.Equal(new[] { "1", "2" }, points.Select(u => (string)u.Attribute("nr")).ToArray());
            Assert.Equal(new[] { "a", "b" }, points[1].Elements(edap + "litera").Select(u => (string)u.Attribute("nr")).ToArray());
            Assert.Equal("2", (string)chapter.Elements(edap + "artykul").Last().Attribute("nr"));
        }
        finally { Directory.Delete(dir, true); }
    }

    [Fact]
    public void The_supervision_XML_holds_the_decision_of_its_field()
    {
        var act = new ActInWord(Act);
        UseEditorApi(new EditorApiDouble());
        var field = act.Doc.Paragraphs[14].Range;
        // The content control tagged as the user's decision field covers paragraph 14, article 2,
        // so its text is what the supervision XML must carry.
        field.ContentControls.Add(Word.WdContentControlType.wdContentControlRichText, field).Tag = "attr_field_rozstrzygniecie_user";
        string xmlFile, formattingFile;
        List<string> attachments;
        // This export takes the document data that ENadzor_Dokument reads from the document's
        // content controls, the tagged field among them.
        string dir = new LegislatorWord.Document.Main.Providers.DocumentXmlManager().CreateXML_ENadzor(Path.GetTempPath(), act.Main.Tree, new List<IDocGroupAttribute>(),
            new List<IWordSection>(), out xmlFile, out attachments, act.Doc.Paragraphs.Count, new LegislatorInfo(), false, out formattingFile, act.Main.ENadzor_Dokument(act.Doc.ContentControls));
        HideWaitForm();
        try
        {
            var decision = XElement.Load(xmlFile).Descendants().Single(e => e.Name.LocalName == "rozstrzygniecie");
            Assert.Equal("Art. 2. Artykuł drugi.", decision.Value.Trim());
        }
        finally { Directory.Delete(dir, true); }
    }

    [Fact]
    public void The_PDF_of_an_embedded_object_is_cut_out_at_its_header()
    {
        byte[] header = { 0xD0, 0xCF, 0x11, 0xE0, 0xC3, 0xA9, 0xE2, 0x82, 0xAC, 0x00 };
        byte[] pdf = System.Text.Encoding.ASCII.GetBytes("%PDF-1.4\n%%EOF\n");
        // The test puts a header before the PDF bytes and expects StripOleHeader to return exactly
        // the bytes from %PDF onwards.
        byte[] result = LegislatorWord.Xml.XmlExportController.StripOleHeader(header.Concat(pdf).ToArray());
        Assert.Equal(pdf, result);
    }

    [Fact]
    public void A_quoted_letter_right_under_an_amending_point_takes_the_letter_amendment_style_of_JALTAVEL()
    {
        var grammar = new LegislatorWord.Document.Main.Providers.StructureElementsManager();
        var group = grammar.LoadDocumentGroups()[0];
        grammar.LoadDocumentTypes(group);
        // A hand-built tree with no parsing: an undefined root at paragraph 1, an amending point
        // at 2 and, under it, a plain letter c at 3.
        var root = new TreeElem<IDocumentElement>(new DocumentElement(StructureElement.CreateUndefined(group)), 1);
        var point = root.AddChildNode(new DocumentElement(grammar.GetStructureElement(group, "pkt_zm"), "1"), 2);
        point.AddChildNode(new DocumentElement(grammar.GetStructureElement(group, "lit"), "c"), 3);
        // The style service walks the tree with the standard template. The letter, whose parent is
        // the amending point, is marked as in a citation and gets the expected letter-amendment
        // style.
        var units = new LegislatorWord.JALTAVEL.TreeProcess.TreeProcessService().CalculateJaltavelStyleForDocumentTree(root, LegislatorWord.JALTAVEL.Templete.TemplateType.Standard);
        var letter = units.Single(u => u.Name == "lit");
        Assert.True(letter.InCitation);
        Assert.Equal(JaltavelStyles.Style_054_Z_LIT_zm_lit_artykulem_punktem, letter.GetJaltavelStyle());
    }

    [Fact]
    public void The_act_is_exported_to_a_JALTAVEL_document_with_the_template_styles()
    {
        var act = new ActInWord(Act);
        // ExportDocument builds a new Word document from the tree and the typed document. Styles
        // are checked by name prefix on the 1-based paragraph numbers of Act.
        Word.Document jaltavel = new JaltavelExportService().ExportDocument(act.Main.Tree, act.Doc, "ustawa");
        string StyleOf(int nr) => ((Word.Style)jaltavel.Paragraphs[nr].get_Style()).NameLocal;
        Assert.StartsWith("OZN_RODZ_AKTU", StyleOf(1));
        Assert.StartsWith("DATA_AKTU", StyleOf(2));
        Assert.StartsWith("ROZDZ(ODDZ)_OZN", StyleOf(4));
        Assert.StartsWith("ART(§)", StyleOf(6));
        Assert.StartsWith("PKT", StyleOf(7));
        Assert.StartsWith("LIT", StyleOf(9));
        Assert.StartsWith("TIR", StyleOf(11));
        Assert.StartsWith("UST(§)", StyleOf(13));
        Assert.StartsWith("ART(§)", StyleOf(14));
        // Paragraph 6's text is carried over unchanged, both labels included.
        Assert.Equal("Art. 1. 1. Ustawa określa zasady:", jaltavel.Paragraphs[6].Range.Text.TrimEnd('\r'));
        string docx = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".docx");
        jaltavel.SaveAs2(docx);
        try
        {
            // Reopening the saved file shows the style is stored in the file and not only held in
            // the open document.
            var reopened = new Word.Application().Documents.Open(docx);
            Assert.StartsWith("ART(§)", ((Word.Style)reopened.Paragraphs[6].get_Style()).NameLocal);
        }
        finally { File.Delete(docx); }
    }
}
