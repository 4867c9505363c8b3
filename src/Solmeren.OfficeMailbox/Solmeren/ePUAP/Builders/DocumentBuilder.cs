/*
 * Assembles a DokumentTyp from three parts, each held by its own part builder. Callers get a part
 * builder through Meta, Data or Content, chain setters on it, then call Build or Serialize.
 * Building reads the part builders' state at that moment, so the setters can be called in any
 * order beforehand. OpenDocument reads an XML file and replaces the state of all three part
 * builders with its parts, so later setters edit the loaded document. SaveDocument writes the
 * formatted serialization back to disk.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using Solmeren.ePUAP.Models.Generated;
using Solmeren.OfficeMailbox.Common;

namespace Solmeren.ePUAP.Builders
{
    /// <summary>
    /// Builds an ePUAP document from its three parts, each filled by its own builder.
    /// </summary>
    internal class DocumentBuilder : IDocumentBuilder
    {
        /// <summary>
        /// These live as long as this builder and are reused by every Build, so the builder carries
        /// one document's state at a time.
        /// </summary>
        private readonly DocumentMetaBuilder meta = new DocumentMetaBuilder();
        private readonly DocumentDataBuilder data = new DocumentDataBuilder();
        private readonly DocumentContentBuilder content = new DocumentContentBuilder();

        public IDocumentMetaBuilder Meta() => meta;

        public IDocumentDataBuilder Data() => data;

        public IDocumentContentBuilder Content() => content;

        public DokumentTyp Build()
        {
            // DaneDokumentu and TrescDokumentu are the very objects the data and content builders
            // hold, so setters called after Build also change a document built earlier.
            return new DokumentTyp { OpisDokumentu = meta.Build(), DaneDokumentu = data.Build(), TrescDokumentu = content.Build() };
        }

        public string Serialize(bool format = false)
        {
            return Build().Serialize(format);
        }

        public DokumentTyp OpenDocument(string path)
        {
            using (var reader = File.OpenText(path))
            {
                // The whole file is deserialized before any part builder is touched, so a read
                // that throws leaves the earlier state in place.
                var document = (DokumentTyp)new XmlSerializer(typeof(DokumentTyp)).Deserialize(reader);
                // A file missing a part still leaves that part builder with a non-null object, so
                // later setters never meet null.
                meta.DocumentDescription = document.OpisDokumentu ?? new OpisDokumentuTyp();
                data.Data = document.DaneDokumentu ?? new DaneDokumentuTyp();
                content.Content = document.TrescDokumentu ?? new TrescDokumentuTyp1();
                return document;
            }
        }

        public void SaveDocument(string path)
        {
            // Any existing file at path is overwritten with the indented serialization.
            File.WriteAllText(path, Serialize(true));
        }
    }

    public class DocumentDataBuilder : IDocumentDataBuilder
    {
        /// <summary>
        /// OpenDocument replaces this object wholesale; every setter mutates whatever object it
        /// holds at the time.
        /// </summary>
        public DaneDokumentuTyp Data { get; set; } = new DaneDokumentuTyp();

        public IDocumentDataBuilder SetDocumentDate(string date)
        {
            // A document holds a single date marked stworzony; a second call replaces the first
            // rather than adding another.
            Data.Data = new DataTyp { typDaty = TypDaty.stworzony, Czas = date };
            return this;
        }

        public IDocumentDataBuilder AddReceiver(Action<ISubjectBuilder> receiver)
        {
            Data.Adresaci = Add(Data.Adresaci, receiver);
            return this;
        }

        public IDocumentDataBuilder AddSender(Action<ISubjectBuilder> sender)
        {
            Data.Nadawcy = Add(Data.Nadawcy, sender);
            return this;
        }

        /// <summary>
        /// Runs the caller's fill action on a fresh SubjectBuilder and returns a new array with the
        /// result appended, treating a null array as empty. For example, the first add to a null
        /// array gives one subject and a second add gives two, in call order. Equal subjects are
        /// not merged.
        /// </summary>
        private static PodmiotTyp[] Add(PodmiotTyp[] subjects, Action<ISubjectBuilder> fill)
        {
            var builder = new SubjectBuilder();
            fill(builder);
            var list = new List<PodmiotTyp>(subjects ?? new PodmiotTyp[0]) { builder.Build() };
            return list.ToArray();
        }

        public DaneDokumentuTyp Build() => Data;
    }

    public class DocumentContentBuilder : IDocumentContentBuilder
    {
        public TrescDokumentuTyp1 Content { get; set; } = new TrescDokumentuTyp1();

        public IDocumentContentBuilder SetDocumentLocality(string documnetLocality)
        {
            Content.MiejscowoscDokumentu = documnetLocality;
            return this;
        }

        public IDocumentContentBuilder SetDocumentType(RequestTypes requestType)
        {
            // Stores the text that the shared EnumExtensions.GetDescription returns for the
            // member, not the member name.
            Content.RodzajWniosku = CommonShared.Extensions.EnumExtensions.GetDescription(requestType);
            return this;
        }

        public IDocumentContentBuilder SetDocumentInformation(string text)
        {
            Content.Informacja = text;
            return this;
        }

        public IDocumentContentBuilder SetDocumentAdditionalInformation(string text)
        {
            Content.InformacjaDodatkowa = text;
            return this;
        }

        public IDocumentContentBuilder SetDocumentTitle(string title)
        {
            Content.Tytul = title;
            return this;
        }

        public IDocumentContentBuilder SetAttachment(Action<IAttachmentBuilder> attachment)
        {
            var builder = new AttachmentBuilder();
            attachment(builder);
            // Each call appends one attachment in call order by copying into a new array, and a
            // null array counts as empty.
            var list = new List<ZalacznikTyp>(Content.Zalaczniki ?? new ZalacznikTyp[0]) { builder.Build() };
            Content.Zalaczniki = list.ToArray();
            return this;
        }

        public TrescDokumentuTyp1 Build() => Content;
    }

    public class AttachmentBuilder : IAttachmentBuilder
    {
        /// <summary>
        /// Holds a single attachment; SetAttachment makes a fresh builder for each attachment it
        /// adds.
        /// </summary>
        private readonly ZalacznikTyp attachment = new ZalacznikTyp();

        public IAttachmentBuilder SetAttachmentName(string attachmentName)
        {
            attachment.nazwaPliku = attachmentName;
            return this;
        }

        public IAttachmentBuilder SetAttachmentContent(string content)
        {
            attachment.DaneZalacznika = content;
            return this;
        }

        public IAttachmentBuilder SetAttachmentEncoding(ZalacznikKodowanieTyp encoding)
        {
            attachment.kodowanie = encoding;
            return this;
        }

        public IAttachmentBuilder SetAttachmentFormat(string format)
        {
            attachment.format = format;
            return this;
        }

        public IAttachmentBuilder SetAttachmentDescription(string description)
        {
            attachment.OpisZalacznika = description;
            return this;
        }

        public IAttachmentBuilder SetAttachmentKind(string kind)
        {
            attachment.rodzaj = kind;
            return this;
        }

        public ZalacznikTyp Build() => attachment;
    }
}
