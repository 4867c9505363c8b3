// Stand-in for Microsoft.Office.Interop.Word Style and Styles: the styles of one document, found by name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.Office.Interop.Word
{
    public class Style
    {
        internal readonly CharFmt CharFormat = new CharFmt();
        internal readonly ParaFmt ParaFormat = new ParaFmt();
        internal string StyleId;

        internal Style(string name, WdStyleType type, bool builtIn) { NameLocal = name; Type = type; BuiltIn = builtIn; }

        public string NameLocal { get; set; }
        public WdStyleType Type { get; }
        public bool BuiltIn { get; internal set; }
        public int Priority { get; set; } = 99;
        public bool Visibility { get; set; }
        public bool Locked { get; set; }
        public bool NoSpaceBetweenParagraphsOfSameStyle { get; set; }
        /// <summary>
        /// Word gives a description of the style's formatting here; this stub gives the style's
        /// name.
        /// </summary>
        public string Description => NameLocal;
        public dynamic BaseStyle { get; set; } = "";
        public Font Font { get => new Font(CharFormat); set => value?.CopyTo(new Font(CharFormat)); }
        public ParagraphFormat ParagraphFormat { get => new ParagraphFormat(ParaFormat); set => value?.CopyTo(new ParagraphFormat(ParaFormat)); }
        public void Delete() => Owner?.list.Remove(this);
        internal Styles Owner;
        public override string ToString() => NameLocal;
    }

    public class Styles : IEnumerable
    {
        internal readonly List<Style> list = new List<Style>();
        readonly Document doc;

        /// <summary>
        /// A new collection holds only Normal and Default Paragraph Font, so asking for another
        /// built-in style, such as wdStyleHeading1, throws COMException until a style of that name
        /// is added or copied in; Word can reach every built-in style in any document.
        /// </summary>
        internal Styles(Document doc)
        {
            this.doc = doc;
            Normal = Add("Normal", WdStyleType.wdStyleTypeParagraph);
            Normal.StyleId = "Normal";
            Normal.BuiltIn = true;
            Normal.Priority = 1;
            var dpf = Add("Default Paragraph Font", WdStyleType.wdStyleTypeCharacter);
            dpf.BuiltIn = true;
            dpf.StyleId = "DefaultParagraphFont";
        }

        internal Style Normal { get; }
        public int Count => list.Count;
        public IEnumerator GetEnumerator() => list.ToList().GetEnumerator();

        public Style this[object Index]
        {
            get => Find(Index) ?? throw new System.Runtime.InteropServices.COMException("Żądany element nie istnieje w kolekcji: " + Index);
        }

        internal Style Find(object value)
        {
            switch (value)
            {
                case null: return null;
                case Style s: return s.Owner == this ? s : Find(s.NameLocal) ?? Import(s);
                case int i when i > 0 && i <= list.Count: return list[i - 1];
                case WdBuiltinStyle b: return Find(BuiltinName(b));
                case int i: return Find(BuiltinName((WdBuiltinStyle)i));
                default:
                    var name = Convert.ToString(value);
                    return list.FirstOrDefault(s => string.Equals(s.NameLocal, name, StringComparison.OrdinalIgnoreCase))
                        ?? list.FirstOrDefault(s => string.Equals(s.StyleId, name, StringComparison.OrdinalIgnoreCase));
            }
        }

        static string BuiltinName(WdBuiltinStyle b)
        {
            switch (b)
            {
                case WdBuiltinStyle.wdStyleNormal: return "Normal";
                case WdBuiltinStyle.wdStyleDefaultParagraphFont: return "Default Paragraph Font";
                case WdBuiltinStyle.wdStyleFootnoteText: return "footnote text";
                case WdBuiltinStyle.wdStyleFootnoteReference: return "footnote reference";
                case WdBuiltinStyle.wdStyleEndnoteText: return "endnote text";
                case WdBuiltinStyle.wdStyleEndnoteReference: return "endnote reference";
                case WdBuiltinStyle.wdStyleHeading1: return "heading 1";
                case WdBuiltinStyle.wdStyleHeading2: return "heading 2";
                case WdBuiltinStyle.wdStyleHeading3: return "heading 3";
                case WdBuiltinStyle.wdStyleTitle: return "Title";
                default: return b.ToString().Substring(7);
            }
        }

        Style Import(Style other)
        {
            var s = Add(other.NameLocal, other.Type);
            s.StyleId = other.StyleId;
            s.BuiltIn = other.BuiltIn;
            s.Priority = other.Priority;
            new Font(other.CharFormat).CopyTo(s.Font);
            new ParagraphFormat(other.ParaFormat).CopyTo(s.ParagraphFormat);
            return s;
        }

        public Style Add(string Name, object Type = null)
        {
            if (Find(Name) != null && list.Any(s => string.Equals(s.NameLocal, Name, StringComparison.OrdinalIgnoreCase)))
                throw new ArgumentException("Styl o tej nazwie już istnieje: " + Name);
            var t = Type is WdStyleType w ? w : Type is int i ? (WdStyleType)i : WdStyleType.wdStyleTypeParagraph;
            var s = new Style(Name, t, false) { Owner = this };
            s.StyleId = new string(Name.Where(char.IsLetterOrDigit).ToArray());
            if (s.StyleId.Length == 0 || list.Any(x => x.StyleId == s.StyleId)) s.StyleId += "S" + list.Count;
            list.Add(s);
            return s;
        }
        public Style Add(string Name, ref object Type) => Add(Name, Type);

        internal void CopyFrom(Document other)
        {
            foreach (Style s in other.Styles.list)
                if (Find(s.NameLocal) == null) Import(s);
        }
    }
}
