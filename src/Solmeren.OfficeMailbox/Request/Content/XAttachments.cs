using Solmeren.OfficeMailbox.Security;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Solmeren.OfficeMailbox.Request.Content
{
    /// <summary>
    /// Metoda addAttachment pozwala na dodanie załącznika do wiadomości.
    /// Załącznik może mieć dowolny format pliku, ale nazwa wskazywana w tej metodzie musi mieć rozszerzenie .zip
    /// Załączniki w pakiecie nie powinny być ze sobą powiązane, czyli wystarczy powtórzyć ją tyle razy ile  to potrzebne.
    /// Ich treść zależy wyłącznie od indywidualnych cech organu i tym samym musi być konstruowana na bieżąco,
    /// na etapie implementacji dopasowywana do każdego organu imiennie.
    /// Aktualnie nie wiadomo jakie informacje wysyłane do organów powinny być załączone,
    /// nie są to informacje o certyfikacie i podpisie SOLMEREN. Przykładem załącznika mogą być pliki graficze - przykład:
    /// <![CDATA[
    /// <Zalaczniki>
    /// <Zalacznik nazwaPliku="obrazek_1.zip" typMIME="application/zip">JVB.....dCA</Zalacznik>
    /// <Zalacznik nazwaPliku="obrazek_2.zip" typMIME="image/gif">dK2leA.....dCA</Zalacznik>
    /// </Zalaczniki>
    /// <Zalacznik nazwaPliku="obrazek_3.tiff" typMIME="image/tiff">JyTiOiJVnVC.....dCA</Zalacznik>
    /// </Zalaczniki>
    /// ]]>
    /// </summary>
    public sealed class XAttachments : BaseElement, IRequestElement, IEnumerable<XAttachment>
    {
        /// <summary>
        /// The order of this list is the order in which Zalacznik elements are written, and it is
        /// the index used to pair attachments with the name and hash lists in the public digest
        /// overload.
        /// </summary>
        List<XAttachment> attachments;

        /// <summary>
        /// Each read builds a new, separate empty collection and leaves this instance untouched.
        /// </summary>
        public XAttachments Empty
        {
            get { return new XAttachments(); }
        }

        public XAttachments()
        {
            attachments = new List<XAttachment>();
        }

        /// <summary>
        /// A null attachment is ignored, so calls can be chained without checks. Duplicates are
        /// kept. Returns this for chaining.
        /// </summary>
        public XAttachments Add(XAttachment attachment)
        {
            if (attachment != null)
            {               
                attachments.Add(attachment);
            }
            return this;
        }

        /// <summary>
        /// The container is named with S(), not W(). XDocumentContent.SetXml also looks it up with
        /// S(), so both places must change together. Zalaczniki is written even when the list is
        /// empty.
        /// </summary>
        public IEnumerable<XElement> GetXml()
        {
            InitInternalList();            
            XElement xElement = new XElement(S("Zalaczniki"));
            foreach (var element in attachments)
            {
                xElement.Add(element.GetXml());
            }
            L.Add(xElement);

            return L;
        }

        /// <summary>
        /// Replaces any existing attachments. Every direct child becomes an attachment, whatever
        /// its element name.
        /// </summary>
        public BaseElement SetXml(XElement e)
        {
            attachments = new List<XAttachment>();

            foreach (XElement i in e.Elements())
            {
                attachments.Add(new XAttachment().SetXml(i) as XAttachment);
            }

            return this;
        }

        public IEnumerator<XAttachment> GetEnumerator()
        {
            return this.attachments.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.attachments.GetEnumerator();
        }

        internal int Count()
        {
            return this.attachments.Count;
        }

        /// <summary>
        /// Each file is looked up by the attachment's FileName inside the folder. Attachments with
        /// no matching file keep their previous ShCode and HashAlgoritm. Throws if the folder does
        /// not exist.
        /// </summary>
        internal void GenerateSH1CodeForAllAttachments(string pathToFiles)
        {
            var sha = new FileContentSh1DigitService();
            DirectoryInfo di = new DirectoryInfo(pathToFiles);
            if (!di.Exists)
                throw new Exception("Nie znaleziono folderu z plikami");

            foreach (var element in attachments)
            {
                var pathToFile = Path.Combine(di.FullName, element.FileName);
                if (File.Exists(pathToFile))
                {
                    element.ShCode = sha.GenerateReferenceDigitSHA512(pathToFile);
                    element.HashAlgoritm = HashAlgoritm.SH512;
                }
            }
        }

        /// <summary>
        /// Returns only attachments that already carry a digest, meaning a non-empty ShCode.
        /// </summary>
        public List<XAttachment> GetAttachmentToCustomVerification()
        {
            return attachments.Where(item => !String.IsNullOrEmpty(item.ShCode)).ToList();
        }

        public List<XAttachment> GetAttachmentAll()
        {
            // Returns a copy, so adding to or removing from the result does not change this
            // collection.
            return this.attachments.ToList();
        }

        /// <summary>
        /// Pairing is by position. The i-th attachment must have the i-th name, and its file is the
        /// i-th entry of listOfAttachmentsHash inside the folder. Both lists need at least as many
        /// entries as there are attachments. On a name mismatch it throws, and attachments before
        /// that index are already updated. HashAlgoritm is left as it was.
        /// </summary>
        public void GenerateSH1CodeForAllAttachments(string pathToFiles, List<string> listOfAttachmentsHash, List<string> listOfAttachmentsName)
        {
            DirectoryInfo di = new DirectoryInfo(pathToFiles);
            if (!di.Exists)
                throw new Exception("Nie znaleziono folderu z plikami");

            var sha = new FileContentSh1DigitService();

            for (int i = 0; i < attachments.Count; i++)
            {
                if (attachments[i].FileName != listOfAttachmentsName[i])
                {
                    throw new Exception("Nazwy załaczników nie są zgodne, błąd generacji skrótu plików");
                }

                var pathToFile = Path.Combine(di.FullName, listOfAttachmentsHash[i]);
                if (File.Exists(pathToFile))
                {
                    attachments[i].ShCode = sha.GenerateReferenceDigitSHA512(pathToFile);
                }
            }
        }
    }
}
