using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using LegislatorWord.Common;
using LegislatorWord.DocTree.Logic;
using LegislatorWord.DocTree.Errors;


namespace LegislatorWord.DocTree
{
    /// <summary>
    /// klasa opisuje element drzewa dokumentu
    /// każdy element drzewa może mieć obiekt nadrzędny(parent), obiekt podrzędny(child), następny(next) i poprzedni(previous)
    /// jest to budowa drzewa dla kolekcji obiektów typu T, gdzie obiekty te muszą mieć interfejs IDocumentElement
    /// 
    /// w programie wykorzystywane jest drzewo elementów dokumentu(patrz klasa DocumentElement)
    /// 
    /// [Serializable]: umożliwia serializację
    /// </summary>
    /// <typeparam name="T">typ obiektu klasy TreeElem. T musi implementować interface IDocumentElement</typeparam>
    [Serializable]
    public class TreeElem<T> : ITreeElem<T> where T: IDocumentElement
    {

        public bool EmptyLine { get; set; }
        public Guid NodeId { get; set; }
        public bool Renumbered { get; set; }
        public bool EndCharsChanged { get; set; }

        /// <summary>
        /// element błędny semantycznie
        /// </summary>
        public T SemanticErrorElement{ get; set; }

        static int _space = char.ConvertToUtf32("\u00A0", 0);
        static string _space2 = char.ConvertFromUtf32(_space);

        /// <summary>
        /// element nadrzędny w stosunku do obiektu aktualnego
        /// </summary>
        private ITreeElem<T> parent;
        /// <summary>
        /// pierwszy element podrzędny w stosunku do obiektu aktualnego
        /// </summary>
        private ITreeElem<T> child;
        /// <summary>
        /// następny element w stosunku do obiektu aktualnego
        /// </summary>
        private ITreeElem<T> next;
        /// <summary>
        /// poprzedni element w stosunku do obiektu aktualnego
        /// </summary>
        private ITreeElem<T> previous;

        /// <summary>
        /// element w drzewie
        /// </summary>
        private T key;
        /// <summary>
        /// symbol(skrót) elementu konstrukcyjnego w rozporządzeniu dla elementu dokumentu
        /// </summary>
        private string structureElementSymbol;

        /// <summary>
        /// element nadrzędny do obiektu aktualnego
        /// </summary>
        public ITreeElem<T> Parent
        {
            get { return parent; }
            set
            {
                //jeżeli istnieje Parent i jest różny od value i Parent.Child == this
                if (Parent != null && value != Parent && Parent.Child == this)
                {
                    Parent.Child = null;
                }
                parent = value;
            }
        }
        /// <summary>
        /// pierwszy element podrzędny do obiektu aktualnego
        /// </summary>
        public ITreeElem<T> Child
        {
            get { return child; }
            set
            {
                // Assigning a child also sets that child's Parent to this node, so the two links
                // always agree after this setter runs.
                child = value;
                if (value != null)
                {
                    value.Parent = this;
                }

            }
        }
        /// <summary>
        /// element w drzewie
        /// </summary>
        public T Key
        {
            get { return key; }
            set
            {
                // Setting the key builds its error object at once. Any later state change that
                // affects errors must set the key again or recompute Error, or the error stays
                // stale.
                key = value;
                value.Error = CreateErrorObject(value);
                // A key without a structure element leaves the cached symbol as it was, and the
                // exception is swallowed.
                try
                {
                    structureElementSymbol = key.StructureElem.Symbol;
                }
                catch { }
            }
        }
        /// <summary>
        /// element, który zmienia poziom(wcześniej był podpunktem lub punktem a teraz jest artykułem) 
        /// </summary>
        public T KeyOfChangedLevel { get; set; }
        /// <summary>
        /// obiekt zawierający wartość następną od bieżącej na danym poziomie
        /// </summary>
        public IDocElemValue NextValueInChangingLevel { get; set; }
        /// <summary>
        /// element następny w stosunku do obiektu aktualnego
        /// </summary>
        public ITreeElem<T> Next
        {
            get { return next; }
            set
            {
                //poprzedni(previous) element w stosunku to następnego(next) elementa, jest ustawiony na obiekt aktualny
                //jeżeli następny element jest ustawiony następny(next) na obiekt aktualny, to nie ustawiamy poprzedniego
                //element poprzedni dla obiektu nastepnego, wskazuje na obiekt aktualny
                if (next != this)
                {
                    next = value;
                }
                //ustawiamy poprzedni element(previous) na element aktualny
                if (value != null)
                {
                    // Setting Next also sets the back link, so callers that assign Next do not
                    // need to assign Previous separately.
                    value.Previous = this;
                }
            }
        }
        /// <summary>
        /// element poprzedni w stosunku do obiektu aktualnego
        /// </summary>
        public ITreeElem<T> Previous
        {
            get { return previous; }
            set
            {
                if (previous != this)
                {
                    previous = value;
                }

            }
        }



        /// <summary>
        /// symbol(skrót) opisujący element konstrukcyjny(element opisany w rozporządzeniu dla elementu dokumentu)
        /// </summary>
        public string StructureElementSymbol 
        { 
            get
            {
                return structureElementSymbol;
            }
            set
            {
                structureElementSymbol = value;
            }
            
        }

        public string BaseStructureElementSymbol { get; set; }


        public int ParagraphIndex { get; set; }
        /// <summary>
        /// numer kolejny elementu drzewa(każdy element drzewa ma jednoznaczny nr)
        /// </summary>
        public int ParagraphNumberOnTree { get; set; }

        public int ParagraphNumberInWord { get; set; }

        /// <summary>
        /// tekst wyświetlany na węźle drzewa dokumentu(format: (typ elementu konstrukcyjnego)Nr)
        /// </summary>
        public string TextOnTreeNode { get; set; }

        public string EditorId { get; set; }

        /// <summary>
        /// Each node gets a fresh Guid, so NodeId tells nodes apart even when their paragraph
        /// numbers shift during renumbering.
        /// </summary>
        public TreeElem()
        {
            NodeId = Guid.NewGuid();
        }
        /// <summary>
        /// utworzenie obiektu klasy TreeElem dla obiektu key
        /// </summary>
        /// <param name="key">obiekt w drzewie</param>
        /// <param name="paragraphNr">numer kolejny elementu drzewa(każdy element drzewa ma jednoznaczny nr)</param>
        public TreeElem(T key, int paragraphNr)
            : this()
        {
            this.Key = key;
            ParagraphNumberOnTree = paragraphNr;
        }

        /// <summary>
        /// get attachment number
        /// </summary>
        /// <returns>sring like: 1.1.1</returns>
        public string GetAttachmentNr()
        {
            // The top-level node and every attachment node count earlier siblings whose main base
            // symbol is an attachment symbol and prepend the number of the nearest attachment
            // ancestor; any other node takes the number of its parent. Example: the third
            // attachment under attachment 2 gets "2.3".
            if (parent == null || key.StructureElem.Symbol == "zalacznik" || key.StructureElem.Symbol == "zalacznik_zalacznika")
            {
                string nrStr = "";
                int nr = 0;
                foreach (ITreeElem<T> e in GetPreviousElems())
                {
                    if (e.Key.StructureElem.GetMainBaseElementSymbol() == "zalacznik" || e.Key.StructureElem.GetMainBaseElementSymbol() == "zalacznik_zalacznika")
                    {
                        nr++;
                    }
                }
                // Numbering is one-based, so a node with no earlier attachment siblings gets "1".
                nrStr = (nr+1).ToString();
                List<string> symbols = new List<string>() { "zalacznik", "zalacznik_zalacznika" };
                ITreeElem<T> p = GetFirstParentOfTypes(symbols);
                if (p != null)
                {
                    string s = p.GetAttachmentNr();
                    if (!String.IsNullOrEmpty(s))
                    {
                        nrStr = s + "." + nrStr;
                    }
                }

                return nrStr;
            }
            else
            {
                // A node that is not an attachment reports the number of the attachment that
                // encloses it, found by walking up through its parents.
                return parent.GetAttachmentNr();
            }
        }

        /// <summary>
        /// zwraca tekst wyświetlany w drzewie dokumentu
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return TextOnTreeNode;
        }



        /// <summary>
        /// utworzenie obiektu z błędem
        /// </summary>
        /// <param name="docElem">element dokumentu, z którego zostaną pobrane dane o błędzie</param>
        /// <returns>zwraca utworzony obiekt z błędem</returns>
        public IErrorObject CreateErrorObject(IDocumentElement docElem)
        {
            //zwraca utworzony obiekt z błędem
            try
            {
                //bież. węzeł
                ITreeElem<T> n = this;
                IErrorObject eObj = null;
                // Some structure elements skip error reporting when they are not the first among
                // their siblings, or when their paragraph holds images.
                if (n.Key.StructureElem.NotCreateErrorIfHasPreviousElem)
                {
                    if (n.Previous != null)
                    {
                        return null;
                    }
                }
                if (n.Key.StructureElem.NotCreateErrorIfHasImage)
                {
                    if (docElem.ParagraphTextInWord.HasImages)
                    {
                        return null;
                    }
                }
                try
                {
                    if (docElem.StructureElem.Symbol != "podstawaPrawna")
                    {
                        if (docElem.StructureElem.NotCreateErrorIfStartsWithTextOrStartsWithUpperCase.Count > 0)
                        {
                            try
                            {
                                // When the element lists exempt prefixes, text that starts with an
                                // upper-case letter or with a character that has no case is exempt
                                // too. An empty text throws inside First(), and the catch skips
                                // this test.
                                if (docElem.ParagraphTextInWord.Text.Trim().First().ToString() == docElem.ParagraphTextInWord.Text.Trim().First().ToString().ToUpper())
                                {
                                    return null;
                                }
                            }
                            catch { }
                        }
                        foreach (string s in docElem.StructureElem.NotCreateErrorIfStartsWithTextOrStartsWithUpperCase)
                        {
                            if (docElem.ParagraphTextInWord.Text.Trim().ToLower().StartsWith(s.ToLower()))
                            {
                                return null;
                            }
                        }
                        // A paragraph-unit structure error is dropped when the parent element has
                        // a main unit title.
                        if (docElem.ErrorKind == ErrorKind.structure_parUstep)
                        {
                            if (Parent != null)
                            {
                                T d = Parent.Key;
                                if (d != null)
                                {
                                    if (d.Text != null)
                                    {
                                        if (d.Text.MainUnitTitle.Length > 0)
                                        {
                                            return null;
                                        }
                                    }
                                }
                            }
                        }

                    }
                }
                catch { }

                // Any attributes on the element suppress all errors for it, whatever other error
                // flags are set.
                if ((!docElem.SyntacticErrorFromRegEx && !docElem.SyntacticError && SemanticErrorElement == null
                    && !n.Key.IsUndefinedElement()
                    && String.IsNullOrEmpty(n.Key.ErrorDescription) && n.Key.Error_CorrectEndChar == null) || docElem.Attributes.Count > 0)
                {
                    return null;
                }
                // Text that is only whitespace, or empty, is checked again against the raw Word
                // paragraph. Ordinary spaces, non-breaking spaces, carriage returns and form feeds
                // are removed there, and if nothing is left no error is raised.
                bool isOnlySpaceText = false;
                if (!String.IsNullOrEmpty(docElem.Text.Text))
                {
                    isOnlySpaceText = Regex.IsMatch(docElem.Text.Text, @"^\s*$");
                }
                else
                {
                    isOnlySpaceText = true;
                }
                if (isOnlySpaceText)
                {
                    try
                    {
                        if (docElem.ParagraphTextInWord.IsNotNull())
                        {
                            string t = docElem.ParagraphTextInWord.Text;
                            t = t.Replace(" ", "");
                            t = t.Replace(TreeElem<T>._space2, "");
                            t = t.Replace("\r", "");
                            t = t.Replace("\f", "");
                            isOnlySpaceText = t.Length==0;
                        }
                    }
                    catch {}
                    if (isOnlySpaceText)
                    {
                        return null;
                    }
                }

                string errDesc = "";
                string endChars = "";
                // The end-char error is built first. A later ErrorDescription, semantic error or
                // syntactic error replaces it; the syntactic branch keeps its text by appending
                // it.
                if (docElem.Error_CorrectEndChar != null)
                {
                    endChars = GetEndChar(docElem.StructureElem.DocumentGroup, docElem.Error_CorrectEndChar.EndChar);
                    if (String.IsNullOrEmpty(endChars))
                    {
                        // Once the quotation signs of the document group are stripped, an empty
                        // end char is shown as a placeholder instead of an empty bracket.
                        endChars = "[brak znaku]";
                    }
                    else
                    {
                        endChars = GetSignName(endChars) + " [" + endChars + "]";
                    }
                    eObj = new ErrorObject(ErrorType.punctuation, n.ParagraphNumberInWord, "", "Zakończ cytowanie znakiem: " + docElem.Error_CorrectEndChar.EndChar, false, (this as ITreeElem<IDocumentElement>));
                    eObj.Description = "Popraw znak za końcem cytowania na: " + endChars;
                    eObj.FixButtonDescription = "POPRAW";
                }
                if (docElem.ErrorDescription != null)
                {
                    eObj = new ErrorObject(docElem.ErrorType, n.ParagraphNumberInWord, "", docElem.ErrorDescription, false, (this as ITreeElem<IDocumentElement>));
                    eObj.ErrorKind = docElem.ErrorKind;
                    // The fix button label depends on the kind of error. A merge error offers
                    // "SCAL", an error with a suggested replacement symbol offers "ZAMIEŃ", and
                    // any other error offers "ZTP".
                    if (eObj.Type == ErrorType.mergeWithUnit)
                    {
                        eObj.FixButtonDescription = "SCAL";
                        eObj.FixButtonVisible = true;
                    }
                    else if (String.IsNullOrWhiteSpace(docElem.CorrectStructElemSymbolOfElemAndNextElemsOfTheSameType))
                    {
                        eObj.FixButtonDescription = "ZTP";
                    }
                    else
                    {
                        eObj.FixButtonDescription = "ZAMIEŃ";
                        eObj.FixButtonVisible = true;
                    }
                }
                else if (SemanticErrorElement != null)
                {
                    // errDesc is still empty when this branch runs, so the message ends after the
                    // colon.
                    eObj = new ErrorObject(ErrorType.structure, n.ParagraphNumberInWord, "", "Zmień element jednostki redakcyjnej na: " + errDesc, false, (this as ITreeElem<IDocumentElement>));
                    eObj.FixButtonDescription = "ZTP";
                }
                else if (docElem.SyntacticErrorFromRegEx || docElem.SyntacticError)
                {
                    string eIChar = "";
                    // A regex syntactic error takes its end char from the suggested element when
                    // there is one, and from this element otherwise. A non-regex error takes it
                    // only from the suggested element.
                    if (docElem.SyntacticErrorFromRegEx)
                    {
                        if (docElem.SyntacticError_CorrectElement == null)
                        {
                            eIChar = docElem.StructureElem.EndChar;
                        }
                        else
                        {
                            eIChar = docElem.SyntacticError_CorrectElement.EndChar;
                        }
                    }
                    else
                    {
                        if (docElem.SyntacticError_CorrectElement != null)
                        {
                            IStructureElement ssE = docElem.SyntacticError_CorrectElement;
                            eIChar = ssE.GetEndChar();
                        }
                    }
                    if (!String.IsNullOrEmpty(eIChar))
                    {
                        // The two branches differ only in spacing before the bracket: two spaces
                        // when this element has its own end char and the error did not come from
                        // the regex.
                        if (!String.IsNullOrEmpty(docElem.StructureElem.EndChar) && !docElem.SyntacticErrorFromRegEx)
                        {
                            errDesc = "Dodaj/zamień na znak interpunkcyjny: " + GetSignName(eIChar) + "  [" + eIChar + "]";
                        }
                        else
                        {
                            errDesc = "Dodaj/zamień na znak interpunkcyjny: " + GetSignName(eIChar) + " [" + eIChar + "]";
                        }
                    }
                    else
                    {
                        // When no end char is expected, the advice is to remove the punctuation
                        // mark.
                        errDesc = "Usuń znak interpunkcyjny";
                    }
                    if (docElem.Error_CorrectEndChar != null)
                    {
                        errDesc = errDesc + " oraz popraw znak za końcem cytowania na: " + endChars;
                    }
                    eObj = new ErrorObject(ErrorType.punctuation, n.ParagraphNumberInWord, "", errDesc, true, (this as ITreeElem<IDocumentElement>));
                    eObj.FixButtonDescription = "POPRAW";
                }
                if (eObj != null)
                {
                    eObj.Element = GetError_ElementDescription(n);
                    // A punctuation error is dropped when an earlier sibling with the same main
                    // base symbol already carries a structure error, because the structure fix
                    // will renumber or retype them anyway.
                    if (eObj.Type == ErrorType.punctuation)
                    {
                        if (n.Previous != null)
                        {
                            string keySymbol = n.Key.StructureElem.GetMainBaseElementSymbol();
                            foreach (ITreeElem<IDocumentElement> e in n.GetPreviousElems())
                            {
                                if (e.Key.StructureElem.GetMainBaseElementSymbol() == keySymbol)
                                {
                                    if (e.Key.Error != null)
                                    {
                                        if (e.Key.Error.Type == ErrorType.structure)
                                        {
                                            return null;
                                        }
                                    }
                                }
                            }
                        }

                    }
                }

                return eObj;
            }
            catch
            {
                return null;
            }

        }

        public static string GetEndChar(DocumentGroup docGr, string endChar)
        {
            string r = endChar;
            // Every quotation sign of the document group is removed, so only the punctuation part
            // of the end char is left.
            foreach (string s in docGr.AllQuotationSigns)
            {
                r = r.Replace(s, "");
            }
            return r;
        }

        public static string GetSignName(string s)
        {
            // Only the four punctuation marks have names; any other string gives an empty name.
            switch (s)
            {
                case ";":
                    return "średnik";
                case ":":
                    return "dwukropek";
                case ",":
                    return "przecinek";
                case ".":
                    return "kropka";
            }
            return "";
        }


        public void RefreshError_ElementDescription()
        {
            if (Key.Error != null)
            {
                key.Error.Element = GetError_ElementDescription(this);
            }
        }

        public string GetError_ElementDescription(ITreeElem<T> node)
        {
            T key = node.Key;

            // The description uses the main base structure element when there is one, so derived
            // element types show under their base symbol.
            IStructureElement SElem = key.StructureElem.MainBaseStructureElem;
            if (SElem == null)
            {
                SElem = key.StructureElem;
            }
            string s = GetSymbolAndValue(SElem, key, (ITreeElem<IDocumentElement>)(object)node);
            if (node.Key.IsUndefinedElement())
            {
                if (node.Parent != null)
                {
                    // Undefined elements use the parent-symbol list of the document group; an
                    // undefined element with no parent shows its Word text instead.
                    node.GetParentSymbolAndValue(SElem.DocumentGroup.UndefinedElem_ErrorDescription_ParentSymbols, ref s);
                }
                else
                {
                    try
                    {
                        // Text longer than 29 characters is cut to the first 30 and followed by
                        // "...". Example: a 40-character text shows 30 characters plus the
                        // ellipsis.
                        s = node.Key.TextInWord.Length > 29 ? node.Key.TextInWord.Substring(0, 30) + "..." : node.Key.TextInWord;
                    }
                    catch { }
                }
            }
            else
            {
                node.GetParentSymbolAndValue(SElem.ErrorDescription_ParentSymbols, ref s);
            }

            return s;
        }


        /// <summary>
        /// dispose element
        /// </summary>
        public void Dispose()
        {
            ClearNode(this);
        }

        /// <summary>
        /// find symbol of element and his value on the list of parent symbols
        /// </summary>
        /// <param name="text">return text</param>
        /// <param name="parentsSymbols">list of parent symbols</param>
        public void GetParentSymbolAndValue(List<string> parentsSymbols, ref string text)
        {
            if (parent != null)
            {
                // Walks up the whole parent chain and prepends the symbol and value of every
                // ancestor whose symbol or main base symbol is in the list, so the result reads
                // from the outermost ancestor down to the node.
                if (parentsSymbols.Contains(parent.Key.StructureElem.MainBaseStructureElemSymbol) || parentsSymbols.Contains(parent.Key.StructureElem.Symbol))
                {
                    text = GetSymbolAndValue(parent.Key.StructureElem, parent.Key, (ITreeElem<IDocumentElement>)(object)this) + " " + text;
                }
                parent.GetParentSymbolAndValue(parentsSymbols, ref text);
            }
        }

        private string GetSymbolAndValue(IStructureElement sElem, IDocumentElement docElem, ITreeElem<IDocumentElement> node)
        {
            string symbol = "";
            string value = "";

            IStructureElement SElem = sElem.MainBaseStructureElem;
            if (SElem == null)
            {
                SElem = sElem;
            }
            try
            {
                // With no DisplaySymbol2, the tree display text of the element is returned in its
                // place, without the value.
                symbol = SElem.DisplaySymbol2;
                if (symbol == null)
                {
                    try
                    {
                        return docElem.GetTreeDisplayValue((ITreeElem<IDocumentElement>)(object)this).Text;
                    }
                    catch { }
                }
            }
            catch { }

            try
            {
                // A missing value leaves only the symbol; the exception is swallowed.
                value = docElem.Value.Value;
            }
            catch { }
            return symbol + value;
        }

        /// <summary>
        /// zwraca element typu TreeElem dla elementu podrzędnego
        /// </summary>
        /// <param name="key">obiekt dodany jako element podrzędny. typu T</param>
        /// <param name="paragraphNr">nr kolejny elementu w drzewie</param>
        /// <returns>element drzewa dla elementu podrzędnego</returns>
        public ITreeElem<T> AddChildNode(T key, int paragraphNr)
        {
            //tworzony jest nowy element typu TreeElem dla elementu key
            ITreeElem<T> child = new TreeElem<T>(key, paragraphNr);
            //jeżeli obiekt child jest pusty
            if (this.child == null)
            {
                // The backing field is set directly; the Parent link is set just below.
                this.child =  child;
            }
            else
            {
                //najniższy potomek, który nie ma elementu następnego
                ITreeElem<T> n = GetLastChild();
                // A new child is appended after the last sibling in the child chain, which keeps
                // document order.
                n.Next = child;
            }
            child.Parent = this;
            return child;
        }

        public ITreeElem<T> AddFirstChilNode(T key, int paragraphNr)
        {
            //tworzony jest nowy element typu TreeElem dla elementu key
            ITreeElem<T> child = new TreeElem<T>(key, paragraphNr);
            ITreeElem<T> oldChild = this.child;
            // The Child setter sets the parent link; the old first child then follows the new
            // node.
            Child = child;
            child.Next = oldChild;
            child.Parent = this;
            return child;
        }
        /// <summary>
        /// dodanie elementu podrzędnego do obiektu. element ten jest typu TreeElem
        /// </summary>
        /// <param name="n">element dodawany</param>
        public void AddChildNode(ITreeElem<T> n)
        {
            //jeżeli obiekt child jest pusty
            if (this.child == null)
            {
                this.child = n;
            }
            else
            {
                //najniższy potomek, który nie ma elementu następnego
                ITreeElem<T> lastChild = GetLastChild();
                lastChild.Next = n;
            }
            n.Parent = this;
        }

        /// <summary>
        /// utworzenie nowego elementu. ustawienie poprzedniego elementu na ten element
        /// </summary>
        /// <param name="previousNode">poprzedni element</param>
        /// <param name="key">obiekt w drzewie</param>
        /// <param name="paragraphNr">numer kolejny elementu drzewa(każdy element drzewa ma jednoznaczny nr)</param>
        /// <returns>utworzony element do drzewa</returns>
        public ITreeElem<T> AddNode(ITreeElem<T> previousNode, T key, int paragraphNr)
        {
            // With no previous node, the new node becomes the last child of this node.
            if (previousNode == null)
            {
                return AddChildNode(key, paragraphNr);
            }

            ITreeElem<T> n = new TreeElem<T>(key, paragraphNr);
            ITreeElem<T> parent = previousNode.Parent;
            if (parent != null)
            {
                // The new sibling takes the parent of the previous node. When the previous node
                // has no parent, the new node gets no parent either.
                n.Parent = previousNode.Parent;
            }
            ITreeElem<T> nextNode = previousNode.Next;
            previousNode.Next  = n;
            n.Next = nextNode;
            if (nextNode != null)
            {
                // Next's setter has already set nextNode.Previous; this line sets the same link
                // again.
                nextNode.Previous = n;
            }
            
            return n;
        }
        /// <summary>
        /// utworzenie nowego elementu. ustawienie poprzedniego elementu na ten element
        /// </summary>
        /// <param name="previousNode">poprzedni element</param>
        /// <param name="n">element dodawany</param>
        public void AddNode(ITreeElem<T> previousNode, ITreeElem<T> n)
        {
            if(previousNode == null)
            {
                AddChildNode(n);
                return;
            }

            ITreeElem<T> parent = previousNode.Parent;
            if (parent != null)
            {
                n.Parent = previousNode.Parent;
            }
            ITreeElem<T> nextNode = previousNode.Next;
            // Here previousNode.Next and n.Next set the back links through the Next setter; no
            // separate Previous assignment is needed.
            previousNode.Next = n;
            n.Next = nextNode;

        }

        /// <summary>
        /// zwraca ostatni potomek tego węzła
        /// szukanie idzie od obiektu aktualnego i idąc po kolejnych elementach zanurza się w głąb zjeżdżajać na dół
        /// </summary>
        /// <returns>ostatni potomek tego węzła</returns>
        public ITreeElem<T> GetLastChild()
        {
            if (child == null)
            {
                return null;
            }

            // Returns the last sibling in the child chain, not the deepest descendant.
            return child.GetLastNextElemOfNode();
        }

        /// <summary>
        /// zwraca ostatni liść dla obiektu aktualnego
        /// </summary>
        /// <returns>ostatni liść dla obiektu aktualnego</returns>
        public ITreeElem<T> GetLastChildLeaf()
        {
            if (child == null)
            {
                return null;
            }

            ITreeElem<T> n = GetLastChild();
            // When the child has siblings, the search goes down from the last of them, otherwise
            // from the only child; it falls back to that child when it has no children.
            if (n != child)
            {
                return n.GetLastChildLeaf() ?? n;
            }
            n = n.GetLastChildLeaf();
            if (n != null)
            {
                return n;
            }
            return child;
        }

        /// <summary>
        /// pobranie ostatniego elementu węzla. szukanie idzie od obiektu aktualnego i idąc po kolejnych elementach zanurza się w głąb zjeżdżajać na dół
        /// </summary>
        /// <returns>ostatnie element węzla</returns>
        public ITreeElem<T> GetLastNextElemOfNode()
        {
            if (next == null)
            {
                return this;
            }
            return next.GetLastNextElemOfNode();
        }

        /// <summary>
        /// pobranie ostatniego elementu węzla. szukanie idzie od obiektu aktualnego i idąc po kolejnych elementach zanurza się w głąb zjeżdżajać na dół
        /// </summary>
        /// <returns>ostatnie element węzla dla elementu o nr paragrafu mniejszym niż beforeParagrphNr</returns>
        public ITreeElem<T> GetLastNextElemOfNode(int beforeParagraphNr)
        {
            if (next == null)
            {
                return this;
            }
            // Stops at the last sibling whose tree number is below the limit. Example: siblings
            // numbered 3, 5, 9 with limit 8 give the node numbered 5.
            if (next.ParagraphNumberOnTree < beforeParagraphNr)
            {
                return next.GetLastNextElemOfNode(beforeParagraphNr);
            }
            return this;
        }

        /// <summary>
        /// pobranie ostatniego liścia
        /// </summary>
        /// <returns>ostatni liść spośród next i child</returns>
        public ITreeElem<T> GetLastLeaf()
        {
            // Goes to the last sibling first and then down its child chain, so the result is the
            // deepest last node of the whole subtree under the sibling chain.
            ITreeElem<T> n = GetLastNextElemOfNode();
            //next of next == true
            if (n != this)
            {
                return n.GetLastLeaf();
            }
            else
            {
                //dla n == this
                if (Child != null)
                {
                    return Child.GetLastLeaf();
                }
                else
                {
                    return this;
                }
            }
        }

        /// <summary>
        /// usuwa węzeł bez Child
        /// </summary>
        /// <param name="node">usuwany węzeł</param>
        public void RemoveNodeWithoutChild(ITreeElem<T> node)
        {
            if (node.Child == null)
            {
                //prev <- next
                ITreeElem<T> prev = node.Previous;
                ITreeElem<T> next = node.Next;
                ITreeElem<T> parent = node.Parent;

                // The node is unlinked only when it has no children; for a node with children the
                // method does nothing.
                if (prev != null)
                {
                    prev.Next = next;
                }
                //usuwany węzeł(node) jest pierwszym elementem drzewa
                else if (parent != null)
                {
                    // When the node was the first child, its next sibling becomes the first child
                    // of the parent.
                    parent.Child = next;
                    if (next != null)
                    {
                        next.Previous = null;
                    }
                }
                ClearNode(node);
            }
        }


        public ITreeElem<T> GetFirstPreviousNodeNotUndefinedElem()
        {
            if (Previous != null)
            {
                // Undefined elements, and elements that exist only together with an end char, are
                // skipped while walking back through the siblings.
                if (Previous.Key.IsUndefinedElement())
                {
                    return Previous.GetFirstPreviousNodeNotUndefinedElem();
                }
                else
                {
                    if (Previous.Key.StructureElem.ExistsOnlyWithEndChar)
                    {
                        return Previous.GetFirstPreviousNodeNotUndefinedElem();
                    }
                    else
                    {
                        return Previous;
                    }
                }
            }
            else
            {
                return null;
            }

        }

        /// <summary>
        /// usuwa węzeł z Child
        /// </summary>
        /// <param name="node">usuwany węzeł</param>
        public void RemoveNodeWithChild(ITreeElem<T> node)
        {
            //usunięcie node w obecności parent i child
            if (node.Child != null)
            {
                //prev -> child -> (next)
                //for Child != null && Parent != null

                ITreeElem<T> prev = node.Previous;
                ITreeElem<T> next = node.Next;
                ITreeElem<T> parent = node.Parent;
                ITreeElem<T> child = node.Child;

                //najniższy element, który nie ma elementu następnego
                ITreeElem<T> lastInNodeChild = child.GetLastNextElemOfNode();
                // The children of the removed node take its place: their last sibling links to the
                // next sibling of the removed node.
                lastInNodeChild.Next = next;

                //węzeł(node) posiada element rodzica
                if(parent != null)
                {
                    //if parent.child = node.key
                    //zastąp usuwany element pierwszym potomkiem                    
                    if (parent.Child == node)
                    {
                        // When the removed node was the first child, its first child becomes the
                        // parent's first child, and the whole promoted chain is reparented.
                        parent.Child = child;
                        child.SetParentOfNodeAndNextNodes(parent);
                    }
                    else
                    {
                        // The parent is taken from prev here; this assumes prev is not null
                        // whenever the node is not the first child.
                        prev.Next = child;
                        child.SetParentOfNodeAndNextNodes(prev.Parent);
                    }
                }
                else //parent == null
                {
                    if (prev != null)
                    {
                        prev.Next = child;
                        // At the top level the promoted children lose their parent, and they are
                        // attached only when a previous node exists.
                        child.SetParentOfNodeAndNextNodes(null);
                    }
                }
                ClearNode(node);
            }
        }

        /// <summary>
        /// usuwa węzeł z Child
        /// </summary>
        /// <param name="childNode">usuwany węzeł</param>
        public void RemoveChild(ITreeElem<T> childNode)
        {
            ITreeElem<T> prev = childNode.Previous;
            ITreeElem<T> next = childNode.Next;
            ITreeElem<T> child = childNode.Child;

            ITreeElem<T> lastInChild = null;
            if (child != null)
            {
                // lastInChild is the last sibling of the grandchild chain. The removed node's
                // children are spliced in where it stood, and their Parent is set to this node.
                lastInChild = child.GetLastNextElemOfNode();
                child.SetParentOfNodeAndNextNodes(this);
            }
            if (prev == null)
            {
                if (child == null)
                {
                    this.child = next;
                }
                else
                {
                    this.child = child;
                    if (lastInChild != null)
                    {
                        lastInChild.Next = next;
                    }
                }
            }
            else
            {
                if (child == null)
                {
                    prev.Next = next;
                }
                else
                {
                    prev.Next = child;
                    if (lastInChild != null)
                    {
                        lastInChild.Next = next;
                    }
                }
            }
            ClearNode(childNode);
        }

        /// <summary>
        /// usuwa węzeł z Child
        /// </summary>
        /// <param name="childNode">usuwany węzeł</param>
        public void RemoveFullChild(ITreeElem<T> childNode)
        {
            ITreeElem<T> prev = childNode.Previous;
            ITreeElem<T> next = childNode.Next;
            ITreeElem<T> child = childNode.Child;

            if (prev == null)
            {
                // The node is removed together with its whole subtree; the children are not kept
                // in the tree.
                this.child = next;
            }
            else
            {
                prev.Next = next;
            }

            ClearNode(childNode);
        }
        /// <summary>
        /// zerowanie wartości pól w węźle
        /// </summary>
        /// <param name="n">zerowany węzeł</param>
		public void ClearNode(ITreeElem<T> n)
		{
			//reset child
			ITreeElem<T> child = n.Child;
            // Each link is broken on both sides only when the neighbour still points back to this
            // node, so a neighbour already relinked to another node is left alone.
            if (child != null && child.Parent == n)
            {
                child.Parent = null;
            }
            n.Child = null;

            //reset parent
            ITreeElem<T> parent = n.Parent;
            if (parent != null && parent.Child == n)
            {
                parent.Child = null;
            }
            n.Parent = null;

            //reset previous
            ITreeElem<T> prev = n.Previous;
            if (prev != null && prev.Next == n)
            {
                prev.Next = null;
            }
            n.Previous = null;

            //reset next
            ITreeElem<T> next = n.Next;
            if (next != null && next.Previous == n)
            {
                next.Previous = null;
            }
            n.Next = null;
		}
        /// <summary>
        /// zmiana numeracji we wszystkich węzłach. dodanie numeru
        /// </summary>
        /// <param name="plus">czy przenumerować o +1?</param>
        /// <param name="startNumber">numer paragfrafu, pod którym zaczyna się przenumerowanie. 
		///przenumerowywane są węzły dla których nr paragrafu jest wyższy-już się przenumerowały</param>
        /// <param name="value">wartość z jaką nastąpi przemumerowanie. przyrost o +1</param>
        /// <param name="withoutNodes">węzły, których nie należy przenumerować</param>
        private List<ITreeElem<T>> ParagraphNr(bool plus, int startNumber, int value, ref List<ITreeElem<T>> withoutNodes)
        {
            bool canBeChange = false;
            List<ITreeElem<T>> renumNodes = new List<ITreeElem<T>>();
            // withoutNodes is used both as the nodes to skip and as the visited set: every node
            // handled is added to it, so a node reached twice is shifted only once.
            foreach (ITreeElem<IDocumentElement> w in withoutNodes)
            {
                if (this == w)
                {
                    canBeChange = true;
                }
            }
            if (!canBeChange)
            {
                // Only nodes numbered at or above startNumber are shifted. The tree number and the
                // Word paragraph number move together by value.
                if (ParagraphNumberOnTree >= startNumber)
                {
                    if (plus)
                    {
                        ParagraphNumberOnTree = ParagraphNumberOnTree + value;
                        ParagraphNumberInWord = ParagraphNumberInWord + value;
                    }
                    else
                    {
                        ParagraphNumberOnTree = ParagraphNumberOnTree - value;
                        ParagraphNumberInWord = ParagraphNumberInWord - value;
                    }
                    renumNodes.Add(this);

                }
                withoutNodes.Add(this);
            }


            // The siblings are renumbered before the child subtree. The result lists every node
            // that was shifted.
            if (Next != null)
            {
                if (plus)
                {
                    renumNodes = renumNodes.Concat(Next.ParagraphNrPlus(startNumber, value, ref withoutNodes)).ToList();
                }
                else
                {
                    renumNodes = renumNodes.Concat(Next.ParagraphNrMinus(startNumber, value, ref withoutNodes)).ToList();
                }
            }
            if (child != null)
            {
                if (plus)
                {
                    renumNodes = renumNodes.Concat(child.ParagraphNrPlus(startNumber, value, ref withoutNodes)).ToList();
                }
                else
                {
                    renumNodes = renumNodes.Concat(child.ParagraphNrMinus(startNumber, value, ref withoutNodes)).ToList();
                }
            }
            return renumNodes;
        }
        /// <summary>
        /// zmiana numeracji we wszystkich węzłach. dodanie numeru
        /// </summary>
        /// <param name="startNr">numer paragfrafu, pod którym zaczyna się przenumerowanie. 
        ///przenumerowywane są węzły dla których nr paragrafu jest wyższy-już się przenumerowały</param>
        /// <param name="value">wartość z jaką nastąpi przemumerowanie. przyrost o +1</param>
        /// <param name="withoutNodes">węzły, których nie należy przenumerować</param>
        public List<ITreeElem<T>> ParagraphNrPlus(int startNr, int value, ref List<ITreeElem<T>> withoutNodes)
        {
            return ParagraphNr(true, startNr, value, ref withoutNodes);
        }

        /// <summary>
        /// zmiana numeracji we wszystkich węzłach. zmniejszenie o wartość
        /// </summary>
        /// <param name="startNr">numer paragfrafu, pod którym zaczyna się przenumerowanie. 
        ///przenumerowywane są węzły dla których nr paragrafu jest wyższy-już się przenumerowały</param>
        /// <param name="value">wartość z jaką nastąpi przemumerowanie. przyrost o +1</param>
        /// <param name="withoutNodes">węzły, których nie należy przenumerować</param>
        public List<ITreeElem<T>> ParagraphNrMinus(int startNr, int value, ref List<ITreeElem<T>> withoutNodes)
        {
            return ParagraphNr(false, startNr, value, ref withoutNodes);
        }

        /// <summary>
        /// ustaw nr dla następnego elementu na taki sam, jaki ma bieżący element
        ///ustaw kolejny nr po elemencie nextElem
        /// </summary>
        public List<ITreeElem<T>> SetNextValueForNextElems(string elemTypeSymbol, IDocumentElement prevElemOfTheSameSymbol)
        {
            List<ITreeElem<T>> renumNodes = new List<ITreeElem<T>>();
            if (Next != null)
            {
                // A sibling matching the type gets the value that follows the previous matching
                // element, and becomes the new previous element for the rest of the chain.
                // Siblings of other types are passed over without a new value.
                if (Next.Key.StructureElem.Symbol == elemTypeSymbol || Next.Key.StructureElem.MainBaseStructureElemSymbol == elemTypeSymbol)
                {
                    Next.Key.Value = prevElemOfTheSameSymbol.GetNextValue();
                    renumNodes.Add(Next);
                    // The field next and the property Next are the same node here, so the
                    // comparison carries on from the element just renumbered.
                    prevElemOfTheSameSymbol = next.Key;

                }

                

                renumNodes = renumNodes.Concat(Next.SetNextValueForNextElems(elemTypeSymbol, prevElemOfTheSameSymbol)).ToList();
            }
            return renumNodes;
        }
        /// <summary>
        /// ustaw nr dla następnego elementu na taki sam, jaki ma bieżący element
        /// ustaw kolejny nr po elemencie nextElem
        /// </summary>
        public List<ITreeElem<T>> GetNodesToRenumber(string elemTypeSymbol, IDocumentElement prevElemOfTheSameSymbol)
        {

            List<ITreeElem<T>> renumNodes = new List<ITreeElem<T>>();

            if (Next != null)
            {
                // This works like SetNextValueForNextElems, but it only collects the matching
                // later siblings and does not change their values.
                if (Next.Key.StructureElem.Symbol == elemTypeSymbol || Next.Key.StructureElem.MainBaseStructureElemSymbol == elemTypeSymbol)
                {
                    renumNodes.Add(Next);
                    prevElemOfTheSameSymbol = next.Key;

                }

                renumNodes = renumNodes.Concat(Next.GetNodesToRenumber(elemTypeSymbol, prevElemOfTheSameSymbol)).ToList();
            }
            return renumNodes;
        }


        /// <summary>
        /// zwraca węzeł o zadanym nr. szuka rekurencyjnie przez wszystkie dostepne węzły
        /// </summary>
        /// <param name="treeElem">pierwszy węzeł kolekcji drzewa, gdzie szukany jest tree elem o wskazanym Nr</param>
        /// <param name="paragraphNr">nr paragrafu</param>
        /// <returns>zwraca odnaleziony węzeł</returns>
        public static ITreeElem<T> GetTreeElemOfParagraph(ITreeElem<T> treeElem, int paragraphNr)
        {
            // Zero and negative numbers never match, and null is returned at once.
            if (paragraphNr > 0)
            {
                ITreeElem<T> n = null;
                if (treeElem.Key != null)
                {
                    if (treeElem.ParagraphNumberOnTree == paragraphNr)
                    {
                        return treeElem;
                    }
                }
                // The search is depth-first over the sibling chain first and then the children, so
                // every node after this one in both directions is reached.
                if (treeElem.Next != null)
                {
                    n = GetTreeElemOfParagraph(treeElem.Next, paragraphNr);
                    if (n != null)
                    {
                        return n;
                    }
                }
                if (treeElem.Child != null)
                {
                    return GetTreeElemOfParagraph(treeElem.Child, paragraphNr);
                }

            }
            return null;
        }

        public static ITreeElem<T> GetTreeElemOfEditorId(ITreeElem<T> treeElem, string editorId)
        {
            // A null editor id returns null without searching.
            if (editorId != null)
            {
                if (treeElem.Key != null)
                {
                    if (treeElem.EditorId == editorId)
                    {
                        return treeElem;
                    }
                }
                if (treeElem.Next != null)
                {
                    ITreeElem<T> n = GetTreeElemOfEditorId(treeElem.Next, editorId);
                    if (n != null)
                    {
                        return n;
                    }
                }
                if (treeElem.Child != null)
                {
                    return GetTreeElemOfEditorId(treeElem.Child, editorId);
                }

            }
            return null;
        }
        /// <summary>
        /// zwraca węzeł o zadanym nr. szuka rekurencyjnie przez wszystkie dostepne węzły
        /// </summary>
        /// <param name="paragraphNr">nr paragrafu</param>
        /// <returns>zwraca odnaleziony węzeł</returns>
        public ITreeElem<T> GetTreeElemOfParagraph(int paragraphNr)
        {
            // The instance method behaves like the static search, starting from this node.
            if ((Key != null) && ParagraphNumberOnTree == paragraphNr)
            {
                return this;
            }
            if (Next != null)
            {
                ITreeElem<T> n = GetTreeElemOfParagraph(Next, paragraphNr);
                if (n != null)
                {
                    return n;
                }
            }
            if (Child != null)
            {
                return GetTreeElemOfParagraph(Child, paragraphNr);
            }

            return null;
        }

        public ITreeElem<T> GetTreeElemOfEditorId(string editorId)
        {
            if ((Key != null) && EditorId == editorId)
            {
                return this;
            }
            if (Next != null)
            {
                ITreeElem<T> n = GetTreeElemOfEditorId(Next, editorId);
                if (n != null)
                {
                    return n;
                }
            }
            if (Child != null)
            {
                return GetTreeElemOfEditorId(Child, editorId);
            }

            return null;
        }

        /// <summary>
        /// do debugowania: pozwala wykazać za pomocą sekwencji liczb jak zbudowane jest drzewo
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string AAA
        {
            get
            {
                string n = "";
                string s = ParagraphNumberOnTree.ToString();
                if (Next != null)
                {
                    n = Next.AAA;
                }
                return s + "=>" + n;
            }
        }

        /// <summary>
        /// zwraca węzeł, który jest o levelsUp poziomów wyżej w stosunku do węzła bieżącego
        /// </summary>
        /// <param name="levelsUp">nr poziomu, na jaki należy podnieść się wyżej</param>
        /// <returns>zwraca węzeł na poziomie levelsUp</returns>
        public ITreeElem<T> GetUpElement(int levelsUp)
        {
            // Zero returns this node. Asking for more levels than there are ancestors returns
            // null.
            if (levelsUp == 0)
            {
                return this;
            }
            else if (Parent != null)
            {
                return Parent.GetUpElement(levelsUp - 1);
            }
            return null;
        }
        /// <summary>
        /// zwraca pierwszy węzeł rodzica(szczebel wyżej) na liście rodziców(drzewo) o symbolu parentSymbol
        /// </summary>
        /// <param name="parentSymbol">szukany symbol rodzica</param>
        /// <returns>szuka węzła rodzica o wskazanym symbolu wzdłuż drzewa rodziców</returns>
        public ITreeElem<T> GetFirstParentOfType(string parentSymbol, ref int levels)
        {
            if (parent != null)
            {
                // This adds to the list returned by AllBaseElements. If that property hands back a
                // stored list, the parent's own element stays in it.
                List<IStructureElement> baseElems = parent.Key.StructureElem.AllBaseElements;
                if (!baseElems.Contains(parent.Key.StructureElem))
                {
                    baseElems.Add(parent.Key.StructureElem);
                }
                bool find = false;
                foreach (IStructureElement sE in baseElems)
                {
                    if (sE.Symbol == parentSymbol)
                    {
                        find = true;
                        break;
                    }
                }
                if (find)
                {
                    // levels counts the steps climbed, including the step to the parent that
                    // matched. Example: a match two levels up adds 2.
                    levels++;
                    return parent;
                }
                else
                {
                    levels++;
                    return parent.GetFirstParentOfType(parentSymbol, ref levels);
                }
            }
            return null;
        }

        /// <summary>
        /// zwraca pierwszy węzeł rodzica(szczebel wyżej) na liście rodziców(drzewo) o jednym z symboli parentSymbols
        /// </summary>
        /// <param name="parentSymbols">szukane symbole rodzica</param>
        /// <returns>szuka węzła rodzica o wskazanym symbolu wzdłuż drzewa rodziców</returns>
        public ITreeElem<T> GetFirstParentOfTypes(List<String> parentSymbols)
        {
            if (parent != null)
            {
                List<IStructureElement> baseElems = parent.Key.StructureElem.AllBaseElements;
                if (!baseElems.Contains(parent.Key.StructureElem))
                {
                    baseElems.Add(parent.Key.StructureElem);
                }
                foreach (IStructureElement sE in baseElems)
                {
                    if (parentSymbols.Contains(sE.Symbol))
                    {
                        return parent;
                    }
                }

                return parent.GetFirstParentOfTypes(parentSymbols);
            }
            return null;
        }

        /// <summary>
        /// zwraca pierwszy węzeł rodzica(szczebel wyżej) na liście rodziców(drzewo) o głównym symbolu elementu bazowego parentSymbol
        /// </summary>
        /// <param name="parentSymbol">szukany symbol rodzica</param>
        /// <returns>szuka węzła rodzica o wskazanym symbolu wzdłuż drzewa rodziców</returns>
        public ITreeElem<T> GetFirstParentOfMainBaseType(string parentSymbol)
        {
            if (parent != null)
            {
                if (parent.Key.StructureElem.GetMainBaseElementSymbol() == parentSymbol)
                {
                    return parent;
                }
                return parent.GetFirstParentOfMainBaseType(parentSymbol);
            }
            return null;
        }

        public ITreeElem<T> GetFirstNodeBeforeOfMainBaseType(string parentSymbol, ITreeElem<T> tree)
        {
            ITreeElem<T> n = tree.GetTreeElemOfParagraph(ParagraphNumberOnTree - 1);
            if (n != null)
            {
                if (n.Key.StructureElem.GetMainBaseElementSymbol() == parentSymbol)
                {
                    return n;
                }
                else
                {
                    return n.GetFirstNodeBeforeOfMainBaseType(parentSymbol, tree);
                }
            }
            return null;
        }

        /// <summary>
        /// zwraca pierwszy węzeł rodzica(szczebel wyżej) na liście rodziców(drzewo) o symbolu parentSymbol
        /// szukanie idzie wzdłuż listy rodziców 
        /// wstecz idzie przerwane jest na rodzicu, który posiada start char
        /// </summary>
        /// <param name="parentSymbol">szukany symbol rodzica</param>
        /// <returns>szuka węzła rodzica o wskazanym symbolu wzdłuż drzewa rodziców</returns>
        public ITreeElem<T> GetFirstParentOfType_SearchToFirstParentWithStartChar(string parentSymbol, ref int levels)
        {
            if (parent != null)
            {
                List<IStructureElement> baseElems = parent.Key.StructureElem.AllBaseElements;
                if (!baseElems.Contains(parent.Key.StructureElem))
                {
                    baseElems.Add(parent.Key.StructureElem);
                }
                bool find = false;
                foreach (IStructureElement sE in baseElems)
                {
                    if (sE.Symbol == parentSymbol)
                    {
                        find = true;
                        break;
                    }
                }
                if (find)
                {
                    levels++;
                    return parent;
                }
                else
                {
                    //w poszukiwaniu rodzica o danym typie przerywamy rekursję dla rodzica posiadającego tiret początkujący
                    if (!String.IsNullOrEmpty(parent.Key.SpecialStartChar))
                    {
                        return null;
                    }


                    levels++;
                    return parent.GetFirstParentOfType_SearchToFirstParentWithStartChar(parentSymbol, ref levels);
                }
            }
            return null;
        }
        /// <summary>
        /// szuka pierwszego rodzica bez StartChar
        /// </summary>
        /// <param name="levels">liczba poziomów, o jaką podniesiono się w górę</param>
        /// <returns>znaleziony węzeł rodzica</returns>
        public ITreeElem<T> GetFirstParentWithoutStartChar(ref int levels)
        {
            if (parent != null)
            {
                ITreeElem<T> n = null;
                if (String.IsNullOrEmpty(parent.Key.SpecialStartChar))
                {
                    levels++;
                    n = parent;
                }
                else
                {
                    levels++;
                    n = parent.GetFirstParentWithoutStartChar(ref levels);
                }
                if (n != null)
                {
                    // A parent whose element has a parent-child structure is passed over unless
                    // this node shares the main base symbol of that parent's first child.
                    if (n.Key.ParentChildStructureElem != null)
                    {
                        bool g = true;
                        try
                        {
                            if (key.StructureElem.GetMainBaseElementSymbol() == n.Child.Key.StructureElem.GetMainBaseElementSymbol())
                            {
                                g = false;
                            }
                        }
                        catch { }
                        if (g)
                        {
                            n = n.GetFirstParentWithoutStartChar(ref levels);
                        }
                    }
                    if (n != null)
                    {
                        int counter1 = 0;
                        // When a start-char ancestor lies above the parent found, and its element
                        // does not opt out, the search starts again from that ancestor and the
                        // levels climbed are added.
                        ITreeElem<T> t = n.GetFirstParentWithStartChar(ref counter1);
                        if (t != null)
                        {
                            if (!t.Key.StructureElem.HasNoStartCharDuringSearchingParentWithoutStartChar)
                            {
                                levels = levels + counter1;
                                return t.GetFirstParentWithoutStartChar(ref levels);
                            }
                        }
                    }
                }
                return n;
            }
            return null;
        }

        public ITreeElem<T> GetFirstParentWithStartChar(ref int levels)
        {
            if (parent != null)
            {
                if (!String.IsNullOrEmpty(parent.Key.SpecialStartChar))
                {
                    levels++;
                    return parent;
                }
                else
                {
                    levels++;
                    return parent.GetFirstParentWithStartChar(ref levels);
                }
            }
            return null;
        }
        /// <summary>
        /// zwraca pierwszy element z listy rodziców węzła bieżącego. jeżeli jest ich więcej zwraca ostatni z nich
        /// </summary>
        /// <returns>pierwszy rodzic z listy rodziców</returns>
        public ITreeElem<T> GetTheOldestElement()
        {
            if (parent != null)
            {
                return Parent.GetTheOldestElement();
            }
            return this;
        }
        /// <summary>
        /// zamienia element rodzica w stosunku do wszystkich elementów podrzędnych dla bieżącego węzła
        /// </summary>
        /// <param name="newParent">nowy rodzic dla bieżących aktów</param>
        public void SetParentOfNodeAndNextNodes(ITreeElem<T> newParent)
        {
            if (this != null)
            {

                // This node and all later siblings get the new parent; earlier siblings keep
                // theirs.
                this.Parent = newParent;
                if (Next != null)
                {
                    Next.SetParentOfNodeAndNextNodes(newParent);
                }
            }
        }

        /// <summary>
        /// zwraca węzły o wskazanym symbolu następne od bieżącego
        /// </summary>
        /// <param name="symbols">szukane symbole</param>
        /// <returns>lista znalezionych węzłów</returns>
        public List<ITreeElem<T>> GetNextElemsBySymbol(params string[] symbols)
        {
            List<ITreeElem<T>> nElems = new List<ITreeElem<T>>();
            if (Next != null)
            {
                try
                {
                    String text = Next.TextOnTreeNode;
                    // The symbol is the leading run of letters or "§" in the tree text, followed
                    // by whitespace, a pipe or a dot, and compared in lower case. Text that does
                    // not match gives an empty symbol, which matches only when "" is passed in.
                    Regex r = new Regex(@"^(?<symbol>[a-zA-Z§]+)[\s|\.]");
                    string symbol = r.Match(text).Groups["symbol"].Value.ToLower();
                    if (symbol != null && symbols.Contains(symbol))
                    {
                        nElems.Add(Next);
                    }
                }
                catch { }
                nElems.AddRange(Next.GetNextElemsBySymbol(symbols));
            }
            return nElems;
        }
        /// <summary>
        /// zwraca węzły następne od bieżącego
        /// </summary>
        /// <returns>lista znalezionych węzłów</returns>
        public List<ITreeElem<T>> GetNextElems()
        {
            List<ITreeElem<T>> nElems = new List<ITreeElem<T>>();
            if (Next != null)
            {
                nElems.Add(Next);
                nElems.AddRange(Next.GetNextElems());
            }
            return nElems;
        }
        /// <summary>
        /// zwraca węzły poprzednie od bieżącego
        /// </summary>
        /// <returns>lista znalezionych węzłów</returns>
        public List<ITreeElem<T>> GetPreviousElems()
        {
            List<ITreeElem<T>> nElems = new List<ITreeElem<T>>();
            if (Previous != null)
            {
                nElems.Add(Previous);
                nElems.AddRange(Previous.GetPreviousElems());
            }
            return nElems;
        }
        /// <summary>
        /// zwraca pierwszy węzeł nieco wcześniej od bieżącego, posiadający w treści wskazany symbol na początkupar
        /// </summary>
        /// <param name="symbol">szukany symbol</param>
        /// <returns>znaleziony węzeł</returns>
        public ITreeElem<T> GetPreviousElemOfSymbol(string symbol, bool searchInAllTree)
        {
            if (Previous != null)
            {
                if (Previous.Key.StructureElem.Symbol == symbol)
                {
                    return Previous;
                }
                else
                {
                    return Previous.GetPreviousElemOfSymbol(symbol, searchInAllTree);
                }
            }
            else
            {
                if (searchInAllTree && Parent != null)
                {
                    return Parent.GetPreviousElemOfSymbol(symbol, searchInAllTree);
                }
            }
            return null;
        }


        /// <summary>
        /// zwraca pierwszy węzeł typu jednego ze wskazanych wcześniej do bieżącego, posiadający w treści wskazany symbol na początku
        /// </summary>
        /// <param name="symbols">szukane symbole</param>
        /// <returns>znaleziony węzeł</returns>
        public ITreeElem<T> GetFirstPreviousNodeOfSymbol(List<string> symbols, ITreeElem<T> tree)
        {
            // The check starts with this node itself, then walks back through earlier siblings,
            // comparing main base symbols.
            if (this != null)
            {
                IStructureElement SE = this.Key.StructureElem;
                bool find = false;
                if (SE.MainBaseStructureElem != null)
                {
                    SE = SE.MainBaseStructureElem;
                }
                if (symbols.Contains(SE.Symbol))
                {
                    find = true;
                }
                if (find)
                {
                    return this;
                }
            }
            if (Previous != null)
            {
                return Previous.GetFirstPreviousNodeOfSymbol(symbols, tree);
            }
            return null;
        }


        /// <summary>
        /// zwraca pierwszy węzeł typu jednego ze wskazanych wcześniej do bieżącego, posiadający w treści wskazany symbol na początku
        /// </summary>
        /// <param name="symbols">szukane symbole</param>
        /// <returns>znaleziony węzeł</returns>
        public ITreeElem<T> GetFirstParentNodeOfSymbol(List<string> symbols, ITreeElem<T> tree)
        {
            if (this != null)
            {
                IStructureElement SE = this.Key.StructureElem;
                bool find = false;
                if (SE.MainBaseStructureElem != null)
                {
                    SE = SE.MainBaseStructureElem;
                }
                if (symbols.Contains(SE.Symbol))
                {
                    find = true;
                }
                if (find)
                {
                    return this;
                }
            }
            if (Parent != null)
            {
                return Parent.GetFirstParentNodeOfSymbol(symbols, tree);
            }
            return null;
        }
        /// <summary>
        /// zwraca pierwszy węzeł typu jednego ze wskazanych wcześniej do bieżącego, posiadający w treści wskazany symbol na początku
        /// </summary>
        /// <param name="symbols">szukane symbole</param>
        /// <returns>znaleziony węzeł</returns>
        public ITreeElem<T> GetFirstNodeBeforeOfSymbol(List<string> symbols, ITreeElem<T> tree)
        {
            return GetFirstNodeBeforeOfSymbol(symbols, tree, false);
        }



        /// <summary>
        /// zwraca pierwszy węzeł typu jednego ze wskazanych wcześniej do bieżącego, posiadający w treści wskazany symbol na początku
        /// szuka tranzytywnie w poprzednich elementach od bieżącego: dzieci i rodzice dzieci
        /// </summary>
        /// <param name="symbols">szukane symbole</param>
        /// <returns>znaleziony węzeł</returns>
        public ITreeElem<T> GetFirstNodeBeforeOfSymbol(List<string> symbols, ITreeElem<T> tree, bool withNode)
        {
            ITreeElem<T> n = null;
            // Steps back one paragraph number at a time until a node is found at a level no deeper
            // than this node. withNode starts the search at this node itself.
            int p2 = ParagraphNumberOnTree;
            int l = GetLevelOfNode();

            int nLevel = -1;
            if (withNode)
            {
                p2++;
            }

            while (n == null && p2 >= 1 && nLevel < l)
            {
                p2--;
                n = tree.GetTreeElemOfParagraph(p2);
                if (n != null)
                {
                    nLevel = n.GetLevelOfNode();
                }

            }
            if (n != null)
            {
                // A node with a parent-child structure is replaced by its first child before the
                // sibling search.
                if (n.Key.ParentChildStructureElem != null)
                {
                    n = n.Child;
                    nLevel = n.GetLevelOfNode();
                }
                if (n != null)
                {
                    ITreeElem<T> n2 = n.GetFirstPreviousNodeOfSymbol(symbols, tree);
                    if (n2 != null)
                    {
                        // At the top level, a match earlier than the start node's number gives
                        // null, so the search does not cross into an earlier top-level unit.
                        if (n2.ParagraphNumberOnTree < n.ParagraphNumberOnTree && nLevel == 0)
                        {
                            return null;
                        }
                        return n2;
                    }
                }
                // When no earlier sibling matches, the start node's own chain of ancestors is
                // searched.
                return n.GetFirstParentNodeOfSymbol(symbols, tree);
            }
            return null;
        }
        /// <summary>
        /// zwraca pierwszy węzeł typu jednego ze wskazanych wcześniej do bieżącego, posiadający w treści wskazany symbol na początku
        /// szuka tranzytywnie w poprzednich elementach od bieżącego: dzieci i rodzice dzieci
        /// </summary>
        /// <param name="symbols">szukane symbole</param>
        /// <returns>znaleziony węzeł</returns>
        public ITreeElem<T> GetFirstNodeBeforeOfSymbol_WithoutEndChar(List<string> symbols, ITreeElem<T> tree)
        {
            ITreeElem<T> n = null;
            int p2 = ParagraphNumberOnTree;
            int l = GetLevelOfNode();

            int nLevel = -1;

            while (n == null && p2 >= 1 && nLevel < l)
            {
                p2--;
                n = tree.GetTreeElemOfParagraph(p2);
                if (n != null)
                {
                    nLevel = n.GetLevelOfNode();
                }

            }
            if (n != null)
            {
                if (n.Key.ParentChildStructureElem != null)
                {
                    n = n.Child;
                    nLevel = n.GetLevelOfNode();
                }
                if (n != null)
                {
                    ITreeElem<T> n2 = n.GetFirstPreviousNodeOfSymbol(symbols, tree);
                    if (n2 != null)
                    {
                        if (n2.ParagraphNumberOnTree < n.ParagraphNumberOnTree && nLevel == 0)
                        {
                            return null;
                        }
                        // Unlike GetFirstNodeBeforeOfSymbol, a matching sibling that has special
                        // end chars is passed over, and the search goes on among the ancestors.
                        if (n2.Key.SpecialEndChars.Count == 0)
                        {
                            return n2;
                        }
                    }
                }
                return n.GetFirstParentNodeOfSymbol(symbols, tree);
            }
            return null;
        }
        /// <summary>
        /// zwraca pierwszy węzeł typu jednego ze wskazanych wcześniej do bieżącego, posiadający w treści wskazany symbol na początku
        /// szuka tranzytywnie w poprzednich elementach od bieżącego: dzieci i rodzice dzieci
        /// </summary>
        /// <param name="symbols">szukane symbole</param>
        /// <returns>znaleziony węzeł</returns>
        public ITreeElem<T> GetFirstNodeBeforOfSymbol(List<string> symbols, ITreeElem<T> tree, int maxLevelOfNode)
        {
            ITreeElem<T> n = null;
            int p2 = ParagraphNumberOnTree;
            // Steps back to the nearest node that exists, then checks it, or its first child when
            // its element has a parent-child structure, against the symbols and the maximum level.
            // If the check fails, the search continues from that node.
            while (n == null && p2 >= 1)
            {
                p2--;
                n = tree.GetTreeElemOfParagraph(p2);
            }
            if (n != null)
            {
                IStructureElement SE = n.Key.StructureElem;
                bool isFind = false;
                bool children = false;
                if (n.Key.ParentChildStructureElem != null)
                {
                    SE = n.Child.Key.StructureElem;
                    if (SE.MainBaseStructureElem != null)
                    {
                        SE = SE.MainBaseStructureElem;
                    }
                    if (symbols.Contains(SE.Symbol))
                    {
                        isFind = true;
                        children = true;
                    }
                    else
                    {
                        // This second check of the child gives the same result as the first, so
                        // children is set only when the first check matches.
                        SE = n.Child.Key.StructureElem;
                        if (SE.MainBaseStructureElem != null)
                        {
                            SE = SE.MainBaseStructureElem;
                        }
                        if (symbols.Contains(SE.Symbol))
                        {
                            isFind = true;
                        }
                    }
                }
                else
                {
                    if (SE.MainBaseStructureElem != null)
                    {
                        SE = SE.MainBaseStructureElem;
                    }
                    if (symbols.Contains(SE.Symbol))
                    {
                        isFind = true;
                    }
                }
                if (isFind)
                {
                    if (children)
                    {
                        if (n.Child.GetLevelOfNode() <= maxLevelOfNode)
                        {
                            return n.Child;
                        }
                        isFind = false;
                    }
                    else
                    {
                        if (n.GetLevelOfNode() <= maxLevelOfNode)
                        {
                            return n;
                        }
                        isFind = false;
                    }
                }
                if (!isFind)
                {
                    return n.GetFirstNodeBeforOfSymbol(symbols, tree, maxLevelOfNode);
                }
            }
            return null;
        }

        /// <summary>
        /// pobiera poziom węzła. poziom liczony od korzenia drzewa
        /// </summary>
        /// <returns>zwraca nr poziomu w drzewie danego węzła</returns>
        public int GetLevelOfNode()
        {
            // The root has level 0; each parent adds one.
            if (Parent != null)
            {
                return Parent.GetLevelOfNode() + 1;
            }
            return 0;
        }

        public void ClearTable()
        {
            T elem = this.Key;
            elem.Table = null;
        }

        public void ClearTablesInChildsAndNextNodes()
        {
            if (this != null)
            {
                this.ClearTable();
                if (this.Child != null)
                {
                    this.Child.ClearTablesInChildsAndNextNodes();
                }
                if (this.Next != null)
                {
                    this.Next.ClearTablesInChildsAndNextNodes();
                }
            }
        }


        /// <summary>
        /// pobiera atrybuty węzła i atrybuty następnych węzłów i dzieci z tych węzłów
        /// </summary>
        /// <returns>lista atrybutów</returns>
        public List<IDocAttribute> GetAllAttributesOfNodeAndNextNodesAndChildNodes()
        {
            List<IDocAttribute> doa = new List<IDocAttribute>();
            doa = doa.Concat(Key.Attributes).ToList();
            if (Child != null)
            {
                doa = doa.Concat(Child.GetAllAttributesOfNodeAndNextNodesAndChildNodes()).ToList();
            }
            if (Next != null)
            {
                doa = doa.Concat(Next.GetAllAttributesOfNodeAndNextNodesAndChildNodes()).ToList();
            }
            return doa;
        }

        /// <summary>
        /// sprawdza czy istnieje atrybut wskazany sumbolem atrybutu
        /// </summary>
        /// <param name="attrSymbol">symbol atrybutu</param>
        /// <param name="value">wartość atrybutu</param>
        /// <returns></returns>
        public bool AttributeExists(string attrSymbol, out string value)
        {
            value = null;
            foreach (IDocAttribute a in Key.Attributes)
            {
                if (a.Attribute.Symbol == attrSymbol)
                {
                    value = a.Value;
                    return true;
                }
            }
            if (Child != null)
            {
                if (Child.AttributeExists(attrSymbol, out value))
                {
                    return true;
                }
            }
            if (Next != null)
            {
                if (Next.AttributeExists(attrSymbol, out value))
                {
                    return true;
                }
            }

            return false;
        }




        public List<ITreeElem<T>> GetAllElemsOfMainSymbol(params string[] symbols)
        {
            List<ITreeElem<T>> ret = new List<ITreeElem<T>>();
            getAllElemsOfMainSymbol(symbols, ret);
            return ret;
        }

        private void getAllElemsOfMainSymbol(string[] symbols, List<ITreeElem<T>> list)
        {
            // Walks the whole tree in document order from this node: child first, then next
            // sibling, then the next sibling of the nearest ancestor that has one.
            if (this.StructureElementSymbol.ContainsInTable(true, symbols) || this.BaseStructureElementSymbol.ContainsInTable(true, symbols))
            {
                list.Add(this);
            }

            if (this.Child.IsNotNull())
            {
                (this.Child as TreeElem<T>).getAllElemsOfMainSymbol(symbols, list);
            }
            else if(this.Next.IsNotNull())
            {
                (this.Next as TreeElem<T>).getAllElemsOfMainSymbol(symbols, list);
            }
            else if (this.Parent.IsNotNull())
            {
                var n = getTreeElemWithNext(this.Parent);
                if (n.IsNotNull())
                {
                    (n as TreeElem<T>).getAllElemsOfMainSymbol(symbols, list);
                }

            }



        }

        private ITreeElem<T> getTreeElemWithNext(ITreeElem<T> e)
        {
            if(e.IsNotNull())
            {
                if (e.Next.IsNotNull())
                {
                    return e.Next;
                }
                else
                {
                    return getTreeElemWithNext(e.Parent);
                }

            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// pobiera węzły następne wzdłuż drzewa od tagu aktualnego: Next: z Key.Text.StartRangeOfText>0, child
        /// </summary>
        /// <param name="symbol">szukany symbol</param>
        /// <returns></returns>
        public List<ITreeElem<T>> GetAllElemsOfMainSymbol(List<string> withoutChildsOfMainElemSymbol, string symbol, bool withParent, bool onlyTheSameSymbol)
        {
            List<string> symbols = new List<string>();
            symbols.Add(symbol);
            return GetAllElemsOfMainSymbol(withoutChildsOfMainElemSymbol, symbols, withParent, onlyTheSameSymbol);
        }
        /// <summary>
        /// pobiera węzły następne wzdłuż drzewa od tagu aktualnego: Next: z Key.Text.StartRangeOfText>0, child
        /// </summary>
        /// <param name="symbols">szukane symbole</param>
        /// <returns></returns>
        public List<ITreeElem<T>> GetAllElemsOfMainSymbol(List<string> withoutChildsOfMainElemSymbol, List<string> symbols, bool withParent, bool onlyTheSameSymbol)
        {
            List<ITreeElem<T>> ret = new List<ITreeElem<T>>();
            // A matching node is listed only when withParent is set, and its children are never
            // searched. With onlyTheSameSymbol the exact symbol is compared instead of the main
            // base symbol.
            if ((onlyTheSameSymbol && symbols.Contains(key.StructureElem.Symbol)) || (!onlyTheSameSymbol && symbols.Contains(Key.StructureElem.GetMainBaseElementSymbol())))
            {
                if (withParent)
                {
                    ret.Add(this);
                }
            }
            else
            {
                // Subtrees are skipped under elements marked not to renumber their children, and
                // under symbols in the exclusion list. The exclusion list is ignored for the
                // starting node when withParent is false.
                if (!Key.StructureElem.NotRenumberChildNodes)
                {
                    if (!withoutChildsOfMainElemSymbol.Contains(Key.StructureElem.GetMainBaseElementSymbol()) || !withParent)
                    {

                        if (Child != null)
                        {
                            if (!Child.Key.StructureElem.NotRenumberChildNodes)
                            {
                                if (!withoutChildsOfMainElemSymbol.Contains(Child.Key.StructureElem.GetMainBaseElementSymbol()))
                                {
                                    List<ITreeElem<T>> childElems = Child.GetAllElemsOfMainSymbol(withoutChildsOfMainElemSymbol, symbols, true, onlyTheSameSymbol);
                                    foreach (ITreeElem<T> e in childElems)
                                    {
                                        if (!ret.Contains(e))
                                        {
                                            ret.Add(e);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Later siblings are searched only when withParent is set, so a call with false looks
            // only at this node's children.
            if (withParent)
            {
                ITreeElem<T> n = Next;
                if (n != null)
                {
                    List<ITreeElem<T>> nextElems = n.GetAllElemsOfMainSymbol(withoutChildsOfMainElemSymbol, symbols, true, onlyTheSameSymbol);
                    foreach (ITreeElem<T> e in nextElems)
                    {
                        if (!ret.Contains(e))
                        {
                            ret.Add(e);
                        }
                    }
                }
            }
            return ret;
        }


        /// <summary>
        /// pobiera węzły następne wzdłuż drzewa od tagu aktualnego: Next: z Key.Text.StartRangeOfText>0, child
        /// </summary>
        /// <param name="symbols">szukane symbole</param>
        /// <returns></returns>
        public List<ITreeElem<T>> GetAllElemsOfMainSymbol(bool textOfElemIsNull, List<string> withoutChildsOfMainElemSymbol, List<string> symbols, bool withParent)
        {
            List<ITreeElem<T>> ret = new List<ITreeElem<T>>();
            if (symbols.Contains(Key.StructureElem.GetMainBaseElementSymbol()))
            {
                if (withParent)
                {
                    // textOfElemIsNull picks matching nodes with no text or a text range starting
                    // at 0; otherwise only nodes whose text range starts after 0 are picked.
                    if (textOfElemIsNull)
                    {
                        if (Key.Text == null || (Key.Text != null && Key.Text.StartRangeOfText == 0))
                        {
                            ret.Add(this);
                        }

                    }
                    else
                    {
                        if (Key.Text != null)
                        {
                            if (Key.Text.StartRangeOfText > 0)
                            {
                                ret.Add(this);
                            }
                        }
                    }
                }

            }
            else
            {
                if (!Key.StructureElem.NotRenumberChildNodes)
                {
                    if (!withoutChildsOfMainElemSymbol.Contains(Key.StructureElem.GetMainBaseElementSymbol()) || !withParent)
                    {

                        if (Child != null)
                        {
                            if (!Child.Key.StructureElem.NotRenumberChildNodes)
                            {
                                if (!withoutChildsOfMainElemSymbol.Contains(Child.Key.StructureElem.GetMainBaseElementSymbol()))
                                {
                                    List<ITreeElem<T>> childElems = Child.GetAllElemsOfMainSymbol(textOfElemIsNull, withoutChildsOfMainElemSymbol, symbols, true);
                                    foreach (ITreeElem<T> e in childElems)
                                    {

                                        if (!ret.Contains(e))
                                        {
                                            if (textOfElemIsNull)
                                            {
                                                if (e.Key.Text != null)
                                                {
                                                    if (e.Key.Text != null && e.Key.Text.StartRangeOfText == 0)
                                                    {
                                                        ret.Add(e);
                                                    }

                                                }
                                                else
                                                {
                                                    ret.Add(e);
                                                }
                                            }
                                            else
                                            {
                                                if (e.Key.Text != null)
                                                {
                                                    if (e.Key.Text.StartRangeOfText > 0)
                                                    {
                                                        ret.Add(e);
                                                    }

                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            if (withParent)
            {
                ITreeElem<T> n = Next;
                if (n != null)
                {
                    List<ITreeElem<T>> nextElems = n.GetAllElemsOfMainSymbol(textOfElemIsNull, withoutChildsOfMainElemSymbol, symbols, true);
                    foreach (ITreeElem<T> e in nextElems)
                    {
                        if (!ret.Contains(e))
                        {
                            if (textOfElemIsNull)
                            {
                                if (e.Key.Text != null)
                                {
                                    if (e.Key.Text != null && e.Key.Text.StartRangeOfText == 0)
                                    {
                                        ret.Add(e);
                                    }

                                }
                                else
                                {
                                    ret.Add(e);
                                }
                            }
                            else
                            {
                                if (e.Key.Text != null)
                                {
                                    if (e.Key.Text.StartRangeOfText > 0)
                                    {
                                        ret.Add(e);
                                    }

                                }
                            }
                        }
                    }
                }
            }
            return ret;
        }


        /// <summary>
        /// pobiera treeview z gałęziami dla elementów wskazanych w parametrze symbol.
        /// nieco wygodniejsza wizualnie forma pobrania elementów do testów
        /// </summary>
        /// <param name="symbols">nazwy elementów(symboli), które dodawane będą jako gałęzie do treeview</param>
        /// <param name="tree">węzeł drzewa</param>
        /// <param name="parent">węzeł drzewa dla treeview</param>
        /// <param name="parentsOfNode">szukane elementy muszą mieć wskazane parenty</param>
        public void GetTreeOfElemsOfSymbols(List<string> symbols, ITreeElem<T> tree, ref TreeView tView, ref TreeNode parent, ITreeElem<T> parentsOfNode, bool getNodeTextFromTree)
        {
            if (tView == null)
            {
                tView = new TreeView();
            }
            // When a node is given, only its chain of ancestors is drawn, and the symbols are
            // ignored.
            if (parentsOfNode != null)
            {
                GetTreeOfElemsOfSymbols(ref tView, parentsOfNode);
            }
            else
            {
                List<ITreeElem<T>> nElems = new List<ITreeElem<T>>();
                nElems.Add(tree);
                nElems = nElems.Concat(tree.GetNextElems()).ToList();

                foreach (ITreeElem<T> n in nElems)
                {
                    if (symbols.Contains(n.Key.StructureElem.GetMainBaseElementSymbol()))
                    {
                        TreeNode node = new TreeNode();
                        // A matching node whose element is marked not to renumber its children is
                        // not added. Its children are still visited, but under a TreeNode that is
                        // never attached, so they do not appear in the view.
                        if (!n.Key.StructureElem.NotRenumberChildNodes)
                        {
                            node = new TreeNode();
                            if (getNodeTextFromTree)
                            {
                                node.Text = n.TextOnTreeNode;
                            }
                            else
                            {
                                node.Text = n.Key.TextInWord;
                            }
                            node.Tag = n;
                            if (parent == null)
                            {
                                tView.Nodes.Add(node);
                            }
                            else
                            {
                                parent.Nodes.Add(node);
                            }
                        }
                        if (n.Child != null)
                        {

                            GetTreeOfElemsOfSymbols(symbols, n.Child, ref tView, ref node, parentsOfNode, getNodeTextFromTree);
                        }
                    }
                }
            }

        }

        /// <summary>
        /// zwraca wszystkich rodziców dla danego elementu drzewa. poczynając od pierwszego, a kończąc na własnym elemencie
        /// </summary>
        /// <returns></returns>
        public List<ITreeElem<T>> GetAllParentsOfNode()
        {
            List<ITreeElem<T>> nElems = new List<ITreeElem<T>>();
            if (Parent != null)
            {
                nElems = Parent.GetAllParentsOfNode();
            }
            // The list runs from the root down to this node, so it is never empty.
            nElems.Add(this);
            return nElems;
        }

        /// <summary>
        /// pobiera treeview z gałęziami dla wszystkich rodziców wskazanego węzła
        /// </summary>
        /// <param name="tView">treeview, do którego dodawane są gałęzie</param>
        /// <param name="parentsOfNode">węzeł, dla którego pobierani są rodzice</param>
        public void GetTreeOfElemsOfSymbols(ref TreeView tView, ITreeElem<T> parentsOfNode)
        {
            if (tView == null)
            {
                tView = new TreeView();
            }
            List<ITreeElem<T>> nElems = parentsOfNode.GetAllParentsOfNode();
            TreeNode prevNode = null;

            foreach (ITreeElem<T> n in nElems)
            {
                TreeNode node = new TreeNode();
                node = new TreeNode();
                node.Text = n.Key.TextInWord;
                node.Tag = n;
                if (prevNode == null)
                {
                    tView.Nodes.Add(node);
                }
                else
                {
                    prevNode.Nodes.Add(node);
                }

                prevNode = node;
            }





        }

        public List<IErrorObject> GetAllErrors()
        {
            List<IErrorObject> ret = new List<IErrorObject>();
            string eltDescr = GetError_ElementDescription(this);
            if (key.Error != null)
            {
                // An undefined element with no error kind set is given the incorrect-unit kind, so
                // it is not reported without a category.
                if (key.Error.ErrorKind == ErrorKind.none)
                {
                    if (key.IsUndefinedElement())
                    {
                        key.Error.ErrorKind = ErrorKind.structure_incorrectUnit;
                    }
                }
                ret.Add(key.Error);
            }
            if (key.NumberingError)
            {
                IErrorObject err = new ErrorObject(ErrorType.numbering, ParagraphNumberInWord, eltDescr, "Brak zachowania ciągłości numerowania. Przenumeruj jednostki w dokumencie", true, this as ITreeElem<IDocumentElement>);
                err.FixButtonDescription = "ZTP";
                ret.Add(err);
            }
            if (key.MultiSpacesError)
            {
                string occurences = GetMultiSpacesOccurences(key.ParagraphTextInWord.Text);
                IErrorObject err = new ErrorObject(ErrorType.multiSpaces, ParagraphNumberInWord, eltDescr, "Nadmiarowe spacje/miękkie entery: " + occurences, true, this as ITreeElem<IDocumentElement>);
                err.FixButtonDescription = "ZTP";
                ret.Add(err);
            }
            return ret;
        }

        private string GetMultiSpacesOccurences(string text)
        {
            string occurences = "";
            try
            {
                // For text that starts with a space, the first word after it is reported with a
                // "__" marker.
                if (text.StartsWith(" "))
                {
                    string[] ss = text.Split(' ');
                    if (ss.Count() > 1)
                    {
                        occurences = "__" + ss[1];
                    }

                }
                // The vertical tab that Word uses for a soft return is replaced with a visible
                // arrow character, so the regex can find it and the report can show it.
                string miekkiEntery = char.ConvertFromUtf32(8629);
                text = text.Replace(((char)11).ToString(), miekkiEntery);

                Regex rgx = new Regex(@"(.*?((\s\s+)|" + miekkiEntery + "))", RegexOptions.IgnoreCase);
                foreach (Match m in rgx.Matches(text))
                {
                    bool isMemkiEnter = m.Value.Contains(miekkiEntery);
                    string s = m.Value.TrimEnd();
                    string[] ss = s.Split(' ');
                    // Each hit is reported by up to three words before the run of whitespace. Runs
                    // of spaces get a "__" marker; soft returns do not.
                    string s2 = ss.Count() < 3 ? s : ss[ss.Count() - 3] + " " + ss[ss.Count() - 2] + " " + ss[ss.Count() - 1];
                    occurences = occurences + (occurences == "" ? "" : " | ") + s2 + (isMemkiEnter ? "" : "__");
                }
                return occurences;
            }
            catch {
                return occurences;
            }
        }

        public int GetParentCount()
        {
            // The count includes the node itself, so a root gives 1 and its child gives 2.
            return GetParentCount(this, 1);
        }

        public int GetParentCount(ITreeElem<T> e, int count)
        {
            if (e.Parent != null)
            {
                count++;
                return GetParentCount(e.Parent, count);
            }
            else
            {
                return count;
            }
        }
    }
}
