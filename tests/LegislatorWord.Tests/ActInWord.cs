using System;
using System.Collections.Generic;
using System.Linq;
using LegislatorWord.DocTree;
using LegislatorWord.DocTree.Logic.Paragraph;
using LegislatorWord.Document.Main;
using LegislatorWord.Document.Main.Providers;
using LegislatorWord.Document.UserSettings;
using Word = Microsoft.Office.Interop.Word;

/// <summary>
/// An act typed into a document of the Word stand-in and read by WordMain paragraph by paragraph,
/// as the add-in does when it builds the tree: each Word paragraph goes to WordMain.RefreshTree
/// with the node of the paragraph before (the first section, when that paragraph holds an
/// article with its first section).
/// </summary>
public sealed class ActInWord
{
    public readonly Word.Document Doc;
    public readonly WordMain Main;
    public readonly StructureElementsManager Grammar = new StructureElementsManager();

    public ActInWord(params string[] paragraphs)
    {
        var groups = Grammar.LoadDocumentGroups();
        var types = Grammar.LoadDocumentTypes(groups[0]);
        Main = new WordMain(groups, types, new List<UserDocumentTypeSettings>());
        Main.InitTree();
        Doc = new Word.Application().Documents.Add();
        Doc.Content.Text = string.Join("\r", paragraphs);
        ITreeElem<IDocumentElement> prev = null;
        for (int i = 1; i <= Doc.Paragraphs.Count; i++)
        {
            IWordParagraph changed;
            var node = Main.RefreshTree(Paragraph(i), prev, false, out changed, true);
            prev = node.Key.ParentChildStructureElem != null && node.Child != null ? node.Child : node;
        }
    }

    /// <summary>The Word paragraph as the engine sees it (tree number = Word number here).</summary>
    public IWordParagraph Paragraph(int nr)
    {
        return new WordParagraph(new ParagraphTextInEditor(Doc.Paragraphs[nr].Range), nr, nr);
    }

    /// <summary>The node of a paragraph: the deepest one, when a paragraph holds two units.</summary>
    public ITreeElem<IDocumentElement> Node(int nr)
    {
        var n = Main.Tree.GetTreeElemOfParagraph(nr);
        while (n != null && n.Child != null && n.Child.ParagraphNumberOnTree == nr) n = n.Child;
        return n;
    }

    public string Symbol(int nr) => Node(nr).Key.StructureElem.Symbol;
    public string Value(int nr) => Node(nr).Key.Value?.Value;
    public string ParentSymbol(int nr) => Node(nr).Parent?.Key.StructureElem.Symbol;

    /// <summary>The label written before the text (number and its signs; the engine puts a
    /// no-break space after it, shown here as a space).</summary>
    public static string Label(IWordParagraph p) => p?.Value == null ? null : string.Concat(p.Value.Select(r => r.Text)).Replace('\u00a0', ' ');

    /// <summary>Every node of the tree, in document order.</summary>
    public List<ITreeElem<IDocumentElement>> Nodes()
    {
        var all = new List<ITreeElem<IDocumentElement>>();
        void Walk(ITreeElem<IDocumentElement> n)
        {
            for (; n != null; n = n.Next) { all.Add(n); Walk(n.Child); }
        }
        Walk(Main.Tree);
        return all;
    }
}
