/*
 * Builds seventeen numbered footnote texts once, keeps them in a dictionary, and hands them out as
 * model objects, as index markup made by the helper, or as namespaced footnote item elements.
 * Every public getter except the unnumbered-paragraph method first calls InitializeOrSwitchIdexes.
 * That call fills the dictionary on first use. Later it only swaps the texts of notes 2 and 3 when
 * the requested layout differs from the cached one. The dictionary and the layout flag live as
 * long as the service instance, so one instance serves both layouts without rebuilding anything.
 */
using GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast.RowsReport.Indexes;
using GALRIZO.BestiaPlugin.Service;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast.RowsReport
{
    public class Attachment1IndexesService : IAttachment1IndexesService
    {
        /// <summary>
        /// Supplies the markup factories. Only GetVELVENEXIndexXElement and
        /// GetNotNumericalIndexeAsParagaph use it.
        /// </summary>
        private IGeneratorCommonHelper htmlGenerator;

        /// <summary>
        /// Keyed by note number 1 to 17. A count of zero is the only sign that the texts have not
        /// been built yet.
        /// </summary>
        private Dictionary<int, ModelIndex> indexes;

        /// <summary>
        /// Records which layout notes 2 and 3 currently match. It is meaningful only once the
        /// dictionary has been filled.
        /// </summary>
        private bool cachedColumnReport;

        public Attachment1IndexesService(IGeneratorCommonHelper htmlGenerator)
        {
            this.htmlGenerator = htmlGenerator;
            this.indexes = new Dictionary<int, ModelIndex>();
        }

        /// <summary>
        /// The list is new on each call, but its items are the cached ModelIndex objects. A later
        /// call with the other layout therefore changes the Text of items already handed out.
        /// </summary>
        public List<ModelIndex> GetAllIndexes(bool columnReport=false)
        {
            List<ModelIndex> indexes = new List<ModelIndex>();
            // Brings notes 2 and 3 into line with the requested layout before they are copied.
            InitializeOrSwitchIdexes(columnReport);

            foreach(KeyValuePair<int,ModelIndex> item in this.indexes)
            {
                indexes.Add(item.Value);
            }

            return indexes;
        }

        /// <summary>
        /// Fills the cache on first use; when a later call asks for the other layout, notes 2 and 3
        /// swap their texts in place, so they match that layout and keep the Ids markers link to.
        /// </summary>
        private void InitializeOrSwitchIdexes(bool columnReport)
        {
            // Filling a non-empty dictionary would throw, because Add rejects duplicate keys. This
            // check is what makes repeated calls possible.
            if(this.indexes.Count==0)
            {
                InitializeIdexes(columnReport);
            }
            else if(this.cachedColumnReport!=columnReport)
            {
                // Example: a first call with false gives note 2 the text built in second and note
                // 3 the forth text. A later call with true swaps them, which matches what
                // InitializeIdexes(true) would have produced. A further call with false swaps them
                // back.
                string text = this.indexes[2].Text;
                this.indexes[2].Text = this.indexes[3].Text;
                this.indexes[3].Text = text;
                // Updating the flag keeps a repeated call with the same layout from swapping the
                // texts back.
                this.cachedColumnReport = columnReport;
            }
        }

        private void InitializeIdexes(bool columnReport=false)
        {
            // Set first, so later calls compare against the layout these texts were built for.
            this.cachedColumnReport = columnReport;
            // The pieces are joined with no separator, so any spacing between sentences must
            // already be inside each piece.
            StringBuilder second = new StringBuilder();
            second.Append("Zgodnie z art. 227 ustawy z dnia 27 sierpnia 2009 r. o finansach publicznych  (Dz.U. z 2017 r. poz. 2077, z późn. zm.), zwanej dalej „ustawą”, wieloletnia prognoza finansowa obejmuje okres roku ");
            second.Append("budżetowego oraz co najmniej trzech kolejnych lat. W sytuacji dłuższego okresu prognozowania finansowego wzór stosuje się także dla lat wykraczających poza minimalny (4-letni) okres prognozy, ");
            second.Append("wynikający z art. 227 ustawy.");

            StringBuilder third = new StringBuilder();
            third.Append("Przez program, projekt lub zadanie finansowane w co najmniej 60% środkami, o których mowa w art. 5 ust. 1 pkt 2 ustawy,");
            third.Append(" należy rozumieć także taki program, projekt lub zadanie przynoszące dochód, dla");
            third.Append("których poziom finansowania ze środków, o których mowa w art. 5 ust. 1 pkt 2 ustawy, ustala się po odliczeniu ");
            third.Append("zdyskontowanego dochodu obliczanego zgodnie z przepisami Unii Europejskiej dotyczącymi takiego programu, projektu lub zadania.");

            string forth = "W pozycji wykazuje się kwoty wszystkich podatków i opłat pobieranych przez jednostki samorządu terytorialnego, a nie tylko podatków i opłat lokalnych.";

            // Each ModelIndex is built with the same number used as its dictionary key, so Id and
            // key agree for all seventeen notes. The Id values written by GetHTMLIndexElements
            // depend on that.
            ModelIndex first1 = new ModelIndex(1);
            first1.Text = "Wzór może być stosowany także w układzie pionowym, w którym poszczególne pozycje są przedstawione w kolumnach, a lata w wierszach.";
            // Add throws ArgumentException on a key that is already present. That is why this
            // method is only reached while the dictionary is empty.
            indexes.Add(1,first1);

            ModelIndex second1 = new ModelIndex(2);
            // Notes 2 and 3 are the only layout-dependent entries. They hold the same two texts in
            // opposite positions, which is what lets InitializeOrSwitchIdexes switch layouts with
            // a plain swap.
            second1.Text = columnReport?forth:second.ToString();
            indexes.Add(2,second1);

            ModelIndex third1 = new ModelIndex(3);
            third1.Text = columnReport? second.ToString():forth;
            indexes.Add(3,third1);

            ModelIndex forth1 = new ModelIndex(4);
            forth1.Text = "W pozycji wykazuje się kwoty dla lat budżetowych 2013–2018.";
            indexes.Add(4,forth1);

            ModelIndex fifth = new ModelIndex(5);
            fifth.Text = "W pozycji wykazuje się w szczególności kwoty przychodów z tytułu prywatyzacji majątku oraz spłaty pożyczek udzielonych ze środków jednostki.";
            indexes.Add(5, fifth);

            ModelIndex sixth = new ModelIndex(6);
            sixth.Text = "W pozycji wykazuje się w szczególności wyłączenia wynikające z art. 36 ustawy z dnia 7 grudnia 2012 r. o zmianie niektórych ustaw w związku z realizacją ustawy budżetowej (Dz. U. poz. 1456 oraz z 2013 r. poz. 1199) oraz kwoty wykupu obligacji przychodowych";
            indexes.Add(6,sixth);

            ModelIndex seventh = new ModelIndex(7);
            seventh.Text = "Skorygowanie o środki określone w przepisach dotyczy w szczególności powiększenia o nadwyżkę budżetową z lat ubiegłych, zgodnie z art. 242 ustawy.";
            indexes.Add(7,seventh);

            ModelIndex eightth = new ModelIndex(8);
            eightth.Text = "Pomniejszenie wydatków bieżących, zgodnie z art. 36 ust. 1 pkt 1 ustawy z dnia 7 grudnia 2012 r. o zmianie niektórych ustaw w związku z realizacją ustawy budżetowej, dotyczy lat 2013–2015.";
            indexes.Add(8,eightth);

            ModelIndex nineth = new ModelIndex(9);
            nineth.Text = "W pozycji wykazuje się w szczególności wyłączenia wynikające z art. 36 ustawy z dnia 7 grudnia 2012 r. o zmianie niektórych ustaw w związku z realizacją ustawy budżetowej oraz wyłączenia związane z emisją obligacji przychodowych. Identyczne wyłączenia dotyczą pozycji 9.6.1.";
            indexes.Add(9,nineth);

            ModelIndex tenth = new ModelIndex(10);
            tenth.Text = "Przeznaczenie nadwyżki budżetowej, inne niż spłaty kredytów, pożyczek i wykup papierów wartościowych, wymaga określenia w objaśnieniach do wieloletniej prognozy finansowej.";
            indexes.Add(10,tenth);

            ModelIndex eleventh = new ModelIndex(11);
            eleventh.Text = "W pozycji wykazuje się kwoty wydatków w ramach zadań własnych klasyfikowanych w dziale 750 – Administracja publiczna w rozdziałach właściwych dla organów i urzędów jednostki samorządu terytorialnego (rozdziały od 75017 do 75023).";
            indexes.Add(11,eleventh);

            ModelIndex twelfth = new ModelIndex(12);
            twelfth.Text = "W pozycji wykazuje się wartość inwestycji rozpoczętych co najmniej w poprzednim roku budżetowym, którego dotyczy kolumna.";
            indexes.Add(12,twelfth);

            ModelIndex thirteenth = new ModelIndex(13);
            thirteenth.Text = "W pozycji wykazuje się wartość nowych inwestycji, które planuje się rozpocząć w roku, którego dotyczy kolumna.";
            indexes.Add(13,thirteenth);

            ModelIndex fourteenth = new ModelIndex(14);
            fourteenth.Text = "W pozycji 12.1.1.1, 12.2.1.1, 12.3.2, 12.4.2, 12.5.1, 12.6.1, 12.7.1 oraz 12.8.1 wykazuje się wyłącznie kwoty wynikające z umów na realizację programu, projektu lub zadania zawartych na dzień uchwalenia prognozy, a nieplanowanych do zawarcia w okresie prognozy.";
            indexes.Add(14,fourteenth);

            ModelIndex fifteenth = new ModelIndex(15);
            // Note 15 is the only entry built from the third builder. It does not change with the
            // layout.
            fifteenth.Text = third.ToString();
            indexes.Add(15,fifteenth);

            ModelIndex sixteenth = new ModelIndex(16);
            sixteenth.Text = "Pozycje sekcji 15 są wykazywane wyłącznie przez jednostki samorządu terytorialnego emitujące obligacje przychodowe.";
            indexes.Add(16,sixteenth);

            ModelIndex seventeenth = new ModelIndex(17);
            seventeenth.Text = "Pozycje sekcji 16 wykazują wyłącznie jednostki objęte procedurą wynikającą z art. 240a lub art. 240b ustawy";
            indexes.Add(17,seventeenth);
        }

        /// <summary>
        /// Produces one child per cached note under the helper's root. Each child gets the
        /// dictionary key as its number, the fixed "na-stronie" argument and the note text, so the
        /// layout must be settled before the loop.
        /// </summary>
        public XElement GetVELVENEXIndexXElement(bool columnReport = false)
        {
            InitializeOrSwitchIdexes(columnReport);

            // The root element comes from the helper. The notes are appended to it directly, so
            // the caller receives a complete tree.
            XElement indexes = htmlGenerator.CreateIndexesContentRoot();
            foreach(KeyValuePair<int,ModelIndex> item in this.indexes)
            {
                ModelIndex index = item.Value;
                XElement indexElement = this.htmlGenerator.CreateIndexContent(item.Key, "na-stronie", index.Text);
                indexes.Add(indexElement);
            }

            return indexes;
        }

        /// <summary>
        /// Returns the cached object itself. Any number outside 1 to 17, including 0, throws
        /// KeyNotFoundException from the dictionary indexer.
        /// </summary>
        public ModelIndex GetIndex(int number, bool columnReport=false)
        {
            InitializeOrSwitchIdexes(columnReport);

            return this.indexes[number];
        }

        /// <summary>
        /// Returns a fresh array of detached Item elements on each call, one per cached note.
        /// Nothing here is cached.
        /// </summary>
        public XElement[] GetHTMLIndexElements(bool columnReport=false)
        {
            InitializeOrSwitchIdexes(columnReport);

            XNamespace ns = "http://zipx.example/footnotes.xsd";
            List<XElement> footnotes = new List<XElement>();
            foreach(KeyValuePair<int,ModelIndex> item in this.indexes)
            {
                ModelIndex index = item.Value;
                // DateTime.Now is read once per item, so repeated calls, and items within one
                // call, can carry different ModifiedDate values.
                XAttribute createDateAttribute = new XAttribute("ModifiedDate", DateTime.Now);
                // The Id attribute comes from ModelIndex.Id, not from the dictionary key. The two
                // agree only because InitializeIdexes constructs each note with its own key.
                XElement footnoteItemElement = new XElement(ns + "Item",new XAttribute("Id",index.Id),createDateAttribute,new XElement(ns+"TabName","tabEdit"));
                XElement footnoteItemTypeElement = new XElement(ns + "Type","Normal");
                XElement footnoteItemTextElement = new XElement(ns + "Text",index.Text);
                // Children end up in the order TabName, Text, Type, because TabName is passed to
                // the constructor and the other two are added afterwards.
                footnoteItemElement.Add(footnoteItemTextElement);
                footnoteItemElement.Add(footnoteItemTypeElement);
                footnotes.Add(footnoteItemElement);
            }

            return footnotes.ToArray();
        }

        /// <summary>
        /// Neither touches the dictionary nor takes a layout flag. The three texts are rebuilt and
        /// wrapped in new paragraphs on every call.
        /// </summary>
        public XElement[] GetNotNumericalIndexeAsParagaph()
        {
            StringBuilder additional1 = new StringBuilder();
            additional1.Append("* Informacja o spełnieniu wskaźnika spłaty zobowiązań określonego w art. 243 ustawy po uwzględnieniu zobowiązań związku współtworzonego przez jednostkę samorządu terytorialnego oraz po ");
            additional1.Append("uwzględnieniu ustawowych wyłączeń zostanie automatycznie wygenerowana przez aplikację wskazaną przez Ministra Finansów, o której mowa w § 4 ust. 1 rozporządzenia Ministra Finansów z dnia ");
            additional1.Append("10 stycznia 2013 r. w sprawie wieloletniej prognozy finansowej jednostki samorządu terytorialnego (Dz. U. poz. 86, z późn. zm.). Automatyczne wyliczenia danych na podstawie wartości historycznych ");
            additional1.Append("i prognozowanych przez jednostkę samorządu terytorialnego dotyczą w szczególności także pozycji 9.6.–9.6.1 i pozycji z sekcji 16. ");
            

            StringBuilder additional2 = new StringBuilder();
            additional2.Append("** Należy wskazać jedną z następujących podstaw prawnych: art. 240a ust. 4 / art. 240a ust. 8 / art. 240b ustawy określającą procedurę, jaką objęta jest jednostka samorządu terytorialnego.");
            
            StringBuilder additional3 = new StringBuilder();
            additional3.Append("x – pozycje oznaczone symbolem „x” sporządza się na okres, na który zaciągnięto oraz planuje się zaciągnąć zobowiązania dłużne (prognoza kwoty długu). Okres ten nie podlega wydłużeniu w sytuacji ");
            additional3.Append("planowania wydatków z tytułu niewymagalnych poręczeń i gwarancji. W przypadku planowania wydatków z tytułu niewymagalnych poręczeń i gwarancji w okresie dłuższym niż okres, na który zaciągnięto oraz ");
            additional3.Append("planuje się zaciągnąć zobowiązania dłużne, informację o wydatkach z tytułu niewymagalnych poręczeń i gwarancji, wykraczających poza wspomniany okres, należy zamieścić w objaśnieniach do wieloletniej ");
            additional3.Append("prognozy finansowej. W przypadku gdy kwoty wydatków wynikające z limitów wydatków na przedsięwzięcia wykraczają poza okres prognozy kwoty długu, to pozycje oznaczone symbolem „x” sporządza się ");
            additional3.Append("do ostatniego roku, na który ustalono limit wydatków na realizację przedsięwzięć wieloletnich.");

            List<XElement> result = new List<XElement>();

            // The variables named second, third and forth hold the first, second and third
            // paragraphs. The result order follows additional1, additional2 and additional3.
            XElement second = htmlGenerator.CreateParagraph(additional1.ToString());
            XElement third = htmlGenerator.CreateParagraph(additional2.ToString());
            XElement forth = htmlGenerator.CreateParagraph(additional3.ToString());

            result.Add(second);
            result.Add(third);
            result.Add(forth);

            return result.ToArray();
        }
    }
}
