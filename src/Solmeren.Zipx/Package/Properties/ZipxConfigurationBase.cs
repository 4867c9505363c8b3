/*
 * Holds the twelve configuration parts of a package and moves them between memory and the package,
 * each part going to and from its own XML entry. Reading goes through either the controller's
 * GetConfigFile, which replaces every part, or LoadFromZipx, which keeps any part the package
 * lacks. Writing goes through SaveConfig on the controller or AppendFile on the file, and both
 * paths record a modification on Mark before Mark is written. SetId spreads one identifier over
 * the parts and the package metadata, and Clone copies the parts by rebuilding them from their
 * XML. The paths that create a missing part give it Mark's Id, so they need Mark to be non-null.
 */
namespace Solmeren.Zipx.Package.Properties
{
    using System;
    using System.Linq;
    using System.Xml.Linq;
    using Solmeren.Zipx.Package.Properties.AmendmentElements;
    using Solmeren.Zipx.Package.Properties.FootnotesElements;
    using Solmeren.Zipx.Package.Properties.Formatting;
    using Solmeren.Zipx.Package.Properties.MarkElements;
    using Solmeren.Zipx.Package.Properties.NotesElements;
    using Solmeren.Zipx.Package.Properties.RelationsElements;
    using Solmeren.Zipx.Package.Properties.SettingsElements;
    using WordFormattingData = Solmeren.Zipx.Package.Properties.WordFormatting.Formatting;

    /// <summary>
    /// 
    /// </summary>
    public class ZipxConfigurationBase : IZipxConfiguration
    {     /// <summary>
        /// 
        /// </summary>
        public Mark Mark { get; set; }
        /// <summary>
        /// 
        /// </summary>
        public Settings Settings { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public ExternalRelations ExternalRelations { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public InternalRelations InternalRelations { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public DocumentOptionsData DocumentOptions { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public Footnotes Footnotes { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public Notes Descriptions { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public AmendmentWorkingFolder WorkingFolder { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public Comments Comments { get; set; }
        /// <summary>
        /// 
        /// </summary>
        public UnitAnnotations UnitAnnotations { get; set; }
        /// <summary>
        /// 
        /// </summary>
        public UnitTrackingChanges UnitTrackingChanges { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public WordFormattingData WordFormatting { get; set; }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="formatting"></param>
        public ZipxConfigurationBase(DocumentOptionsData formatting = null)
        {
            // Every part starts as a fresh empty instance, so a new configuration can be saved
            // without loading anything first; DocumentOptions is the only part that can come from
            // the caller.
            this.Mark = new Mark();
            this.Settings = new Settings();
            this.ExternalRelations = new ExternalRelations();
            this.InternalRelations = new InternalRelations();
            // A null argument falls back to the shared DocumentOptionsData.Default, the same value
            // GetDefaultDocumentOptionsData returns.
            this.DocumentOptions = formatting.IsNull() ? DocumentOptionsData.Default : formatting;
            this.Footnotes = new Footnotes();
            this.Descriptions = new Notes();
            this.WorkingFolder = new AmendmentWorkingFolder();
            this.Comments = new Comments();
            this.UnitAnnotations = new UnitAnnotations();
            this.UnitTrackingChanges = new UnitTrackingChanges();
            this.WordFormatting = new WordFormattingData();
        }

        /// <summary>
        /// Ładuje domyślne ustawienia
        /// </summary>
        /// <returns></returns>
        protected virtual Settings GetDefaultSettings()
        {
            // Returns Settings.Default() and leaves this instance's Settings property as it is.
            return Settings.Default();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        protected virtual DocumentOptionsData GetDefaultDocumentOptionsData()
        {
            // Gives the same default that the constructor uses when no options are passed.
            return DocumentOptionsData.Default;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public virtual IZipxConfiguration LoadDefaultSettings()
        {
            // Returns this instance unchanged so the call can be chained; because the method is
            // virtual, a subclass can fill in defaults here.
            return this;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="zipx"></param>
        /// <returns></returns>
        public virtual IZipxConfiguration LoadConfigurationFromZipx(IZipxFileController zipx)
        {
            // Each part is replaced by what GetConfigFile returns for its type, with no fallback
            // to the current value; LoadFromZipx is the path that keeps a part the package lacks.
            this.Mark = zipx.GetConfigFile<Mark>();
            this.Settings = zipx.GetConfigFile<Settings>();
            this.UnitAnnotations = zipx.GetConfigFile<UnitAnnotations>();
            this.UnitTrackingChanges = zipx.GetConfigFile<UnitTrackingChanges>();
            this.WordFormatting = zipx.GetConfigFile<WordFormattingData>();

            this.WorkingFolder = zipx.GetConfigFile<AmendmentWorkingFolder>();
            this.Comments = zipx.GetConfigFile<Comments>();
            this.Descriptions = zipx.GetConfigFile<Notes>();
            this.DocumentOptions = zipx.GetConfigFile<DocumentOptionsData>();
            this.ExternalRelations = zipx.GetConfigFile<ExternalRelations>();
            this.Footnotes = zipx.GetConfigFile<Footnotes>();
            this.InternalRelations = zipx.GetConfigFile<InternalRelations>();

            return this;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="dir"></param>
        /// <returns></returns>
        public virtual IZipxConfiguration LoadConfigurationFromZipx(string fileName, string dir = null)
        {
            // The controller is opened for this call only and disposed once loading returns; dir
            // is passed to Open as given, including null.
            using (var zipx = ZipxFileController.Open(fileName, dir: dir))
            {
                return this.LoadConfigurationFromZipx(zipx);
            }
        }

        /// <summary>
        /// Local name of the child element that marks the identifier entry SetId looks for in the
        /// package metadata.
        /// </summary>
        private const string METADATA_ID_NODE = "typidentyfikatora";

        /// <summary>
        /// Reads every configuration part that the package holds; a part it lacks keeps the value
        /// this instance already has.
        /// </summary>
        internal IZipxConfiguration LoadFromZipx(IZipxFile zipx)
        {
            // Each read is independent of the others: a missing or empty entry leaves that
            // property as it was, for example the empty Comments the constructor created.
            this.Mark = LoadPart(zipx, ZipxFiles.MARK, this.Mark);
            this.Settings = LoadPart(zipx, ZipxFiles.SETTINGS, this.Settings);
            this.ExternalRelations = LoadPart(zipx, ZipxFiles.EXTERNAL, this.ExternalRelations);
            this.DocumentOptions = LoadPart(zipx, ZipxFiles.FORMATTING, this.DocumentOptions);
            this.Footnotes = LoadPart(zipx, ZipxFiles.FOOTNOTES, this.Footnotes);
            this.InternalRelations = LoadPart(zipx, ZipxFiles.INTERNAL, this.InternalRelations);
            this.Descriptions = LoadPart(zipx, ZipxFiles.NOTES, this.Descriptions);
            this.WorkingFolder = LoadPart(zipx, ZipxFiles.AMENDMENTS, this.WorkingFolder);
            this.Comments = LoadPart(zipx, ZipxFiles.COMMENTS, this.Comments);
            this.UnitAnnotations = LoadPart(zipx, ZipxFiles.UNIT_ANNOTATION, this.UnitAnnotations);
            this.UnitTrackingChanges = LoadPart(zipx, ZipxFiles.UNIT_TRACKINGCHANGES, this.UnitTrackingChanges);
            this.WordFormatting = LoadPart(zipx, ZipxFiles.WORD_FORMATTING, this.WordFormatting);
            return this;
        }

        /// <summary>
        /// Returns current when the entry is absent or zero bytes long; otherwise the entry is
        /// parsed as XML and loaded into a new T, which takes current's place.
        /// </summary>
        private static T LoadPart<T>(IZipxFile zipx, ZipxFileInfo internalPath, T current) where T : IProducesXml, new()
        {
            var data = zipx.GetFile(internalPath);
            if (data.IsNull() || data.Length == 0)
            {
                return current;
            }
            using (var ms = new System.IO.MemoryStream(data))
            {
                // A new instance is filled rather than current, so values the XML does not mention
                // come from T's constructor, not from current; malformed XML makes XElement.Load
                // throw out of this method.
                var part = new T();
                part.LoadXml(XElement.Load(ms));
                return part;
            }
        }

        /// <summary>
        /// Writes each part through the overload below, which picks the entry from the argument's
        /// runtime type; a null part matches no branch and is not written.
        /// </summary>
        internal void AddToZipx(IZipxFile zipx)
        {
            this.AddToZipx(zipx, this.Mark);
            this.AddToZipx(zipx, this.Settings);
            this.AddToZipx(zipx, this.ExternalRelations);
            this.AddToZipx(zipx, this.DocumentOptions);
            this.AddToZipx(zipx, this.Footnotes);
            this.AddToZipx(zipx, this.InternalRelations);
            this.AddToZipx(zipx, this.Descriptions);
            this.AddToZipx(zipx, this.WorkingFolder);
            this.AddToZipx(zipx, this.Comments);
            this.AddToZipx(zipx, this.UnitAnnotations);
            this.AddToZipx(zipx, this.UnitTrackingChanges);
            this.AddToZipx(zipx, this.WordFormatting);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="zipx"></param>
        /// <param name="saveToZipx"></param>
        public virtual void AddToZipx(IZipxFileController zipx, bool saveToZipx = false)
        {
            // Records a modification before anything is saved, so the saved Mark includes it; the
            // first argument is true only when the list is still empty, and each call adds one
            // more entry.
            if (this.Mark.IsNotNull() && this.Mark.Modifications.IsNotNull())
            {
                this.Mark.Modifications.Add(this.Mark.Modifications.Count == default(int), DateTime.Now, Environment.UserName);
            }
           
            // saveToZipx is passed unchanged to every SaveConfig call.
            zipx.SaveConfig(this.Mark, saveToZipx);
            zipx.SaveConfig(this.Settings, saveToZipx);
            zipx.SaveConfig(this.ExternalRelations, saveToZipx);
            zipx.SaveConfig(this.DocumentOptions, saveToZipx);
            zipx.SaveConfig(this.Footnotes, saveToZipx);
            zipx.SaveConfig(this.InternalRelations, saveToZipx);
            zipx.SaveConfig(this.Descriptions, saveToZipx);
            zipx.SaveConfig(this.WorkingFolder, saveToZipx);
            zipx.SaveConfig(this.Comments, saveToZipx);
            zipx.SaveConfig(this.UnitAnnotations, saveToZipx);
            zipx.SaveConfig(this.UnitTrackingChanges, saveToZipx);
            zipx.SaveConfig(this.WordFormatting, saveToZipx);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="saveToZipx"></param>
        public virtual void AddToZipx(string fileName, bool saveToZipx = false)
        {
            // Unlike the loading overload, no directory is passed to Open; the controller is
            // disposed once all parts are saved.
            using (var zipx = ZipxFileController.Open(fileName))
            {
                this.AddToZipx(zipx, saveToZipx);
            }
        }

        /// <summary>
        /// Only the argument's runtime type is used: the value written is always this instance's
        /// matching property, not the argument itself.
        /// </summary>
        internal void AddToZipx(IZipxFile zipx, object zipxConfigurationObject)
        {
            if (zipxConfigurationObject is Mark)
            {
                if (this.Mark.IsNotNull())
                {
                    if (this.Mark.Modifications.IsNotNull())
                    {
                        // Mark gets one more modification entry every time it is written through
                        // this path, as in the controller overload.
                        Mark.Modifications.Add(Mark.Modifications.Count == default(int), DateTime.Now, Environment.UserName);
                    }
                    zipx.AppendFile(ZipxFiles.MARK, this.Mark.GetXml());
                }
            }
            else if (zipxConfigurationObject is Settings)
            {
                if (this.Settings.IsNotNull())
                {
                    zipx.AppendFile(ZipxFiles.SETTINGS, this.Settings.GetXml());
                }
            }
            else if (zipxConfigurationObject is ExternalRelations)
            {
                if (this.ExternalRelations.IsNotNull())
                {
                    zipx.AppendFile(ZipxFiles.EXTERNAL, this.ExternalRelations.GetXml());
                }
            }
            else if (zipxConfigurationObject is DocumentOptionsData)
            {
                if (this.DocumentOptions.IsNotNull())
                {
                    // DocumentOptions is the one part serialized through SaveAsNode instead of
                    // GetXml.
                    zipx.AppendFile(ZipxFiles.FORMATTING, this.DocumentOptions.SaveAsNode());
                }
            }
            else if (zipxConfigurationObject is Footnotes)
            {
                if (this.Footnotes.IsNotNull())
                {
                    zipx.AppendFile(ZipxFiles.FOOTNOTES, this.Footnotes.GetXml());
                }
            }
            else if (zipxConfigurationObject is InternalRelations)
            {
                if (this.InternalRelations.IsNotNull())
                {
                    zipx.AppendFile(ZipxFiles.INTERNAL, this.InternalRelations.GetXml());
                }
            }
            else if (zipxConfigurationObject is Notes)
            {
                if (this.Descriptions.IsNotNull())
                {
                    zipx.AppendFile(ZipxFiles.NOTES, this.Descriptions.GetXml());
                }
            }
            else if (zipxConfigurationObject is AmendmentWorkingFolder)
            {
                if (this.WorkingFolder.IsNotNull())
                {
                    zipx.AppendFile(ZipxFiles.AMENDMENTS, this.WorkingFolder.GetXml());
                }
            }
            else if (zipxConfigurationObject is Comments)
            {
                if (this.Comments.IsNull())
                {
                    // When this instance holds no Comments, an empty one carrying Mark's Id is
                    // created, kept on this instance and then written; reading Mark.Id needs Mark
                    // to be non-null.
                    this.Comments = new Comments { Id = this.Mark.Id };
                }

                zipx.AppendFile(ZipxFiles.COMMENTS, this.Comments.GetXml());
            }
            else if (zipxConfigurationObject is UnitAnnotations)
            {
                if (this.UnitAnnotations.IsNull())
                {
                    // Same rule as for Comments: the created part shares Mark's Id, so the entries
                    // of one package carry one identifier.
                    this.UnitAnnotations = new UnitAnnotations { Id = this.Mark.Id };
                }

                zipx.AppendFile(ZipxFiles.UNIT_ANNOTATION, this.UnitAnnotations.GetXml());
            }
            else if (zipxConfigurationObject is UnitTrackingChanges)
            {
                if (this.UnitTrackingChanges.IsNull())
                {
                    this.UnitTrackingChanges = new UnitTrackingChanges { Id = this.Mark.Id };
                }

                zipx.AppendFile(ZipxFiles.UNIT_TRACKINGCHANGES, this.UnitTrackingChanges.GetXml());
            }
            else if (zipxConfigurationObject is WordFormattingData)
            {
                if (this.WordFormatting.IsNull())
                {
                    // Same creation rule for WordFormatting, again taking its Id from Mark.
                    this.WordFormatting = new WordFormattingData { Id = Mark.Id };
                }

                zipx.AppendFile(ZipxFiles.WORD_FORMATTING, this.WordFormatting.GetXml());
            }
        }


        /// <summary>
        /// 
        /// </summary>
        /// <param name="zipx"></param>
        /// <param name="id"></param>
        public virtual void SetId(IZipxFileController zipx, string id = null)
        {
            // A null or empty id is replaced by the result of GenerateId.
            if (id.IsNullOrEmpty())
            {
                id = string.Empty.GenerateId();
            }

            if (id.IsNotNullOrEmpty())
            {
                if (this.Mark.IsNotNull())
                {
                    // If Mark already carries this id, nothing is changed, neither the parts nor
                    // the metadata; this is the only comparison of ids in the method.
                    if (this.Mark.Id == id)
                    {
                        return;
                    }
                }

                // Each non-null part except DocumentOptions receives the id; null parts are
                // skipped, not created.
                if (this.Descriptions.IsNotNull())
                {
                    this.Descriptions.Id = id;
                }

                if (this.ExternalRelations.IsNotNull())
                {
                    this.ExternalRelations.Id = id;
                }

                if (this.Footnotes.IsNotNull())
                {
                    this.Footnotes.Id = id;
                }

                if (this.InternalRelations.IsNotNull())
                {
                    this.InternalRelations.Id = id;
                }

                if (this.Mark.IsNotNull())
                {
                    // Mark's own Id is set together with the other parts, so a later call with the
                    // same id stops at the check above.
                    this.Mark.Id = id;
                }

                if (this.Settings.IsNotNull())
                {
                    this.Settings.Id = id;
                }

                if (this.WorkingFolder.IsNotNull())
                {
                    this.WorkingFolder.Id = id;
                }

                if (this.Comments.IsNotNull())
                {
                    this.Comments.Id = id;
                }

                if (this.UnitAnnotations.IsNotNull())
                {
                    this.UnitAnnotations.Id = id;
                }

                if (this.UnitTrackingChanges.IsNotNull())
                {
                    this.UnitTrackingChanges.Id = id;
                }

                if (this.WordFormatting.IsNotNull())
                {
                    this.WordFormatting.Id = id;
                }

                // Any exception while reading, editing or saving the metadata is swallowed, so the
                // parts keep the new id even when the file stays unchanged.
                try
                {
                    // The metadata file is edited on disk: the first child named identyfikator
                    // that has a METADATA_ID_NODE child is found, and its wartoscId child takes
                    // the id; if either element is missing, the file is not written.
                    var filePathMetadata = zipx.GetFilePath(ZipxFiles.METADATA);
                    var xmlNode = XElement.Load(filePathMetadata);
                    var identyfikatorNode = xmlNode.Elements().Where(x => x.Name.LocalName == "identyfikator" && x.Elements().Any(x1 => x1.Name.LocalName == METADATA_ID_NODE)).FirstOrDefault();
                    if (identyfikatorNode.IsNotNull())
                    {
                        var wartoscIdNode = identyfikatorNode.Elements().Where(x => x.Name.LocalName == "wartoscId").FirstOrDefault();
                        if (wartoscIdNode.IsNotNull())
                        {
                            // Only that element's text changes; the rest of the loaded tree is
                            // saved back as it was read.
                            wartoscIdNode.Value = id;
                            xmlNode.Save(filePathMetadata);
                        }
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// Utwórz nowe komentarze w Zipx
        /// </summary>
        /// <returns></returns>
        public virtual Comments CreateComments()
        {
            // Created on demand with Mark's Id, so Mark must be non-null here; an existing
            // Comments is returned as it is, not replaced.
            if (this.Comments.IsNull())
            {
                this.Comments = new Comments { Id = this.Mark.Id }; // Tworzę od nowa i uworzymy wpis w dokumencie Zipx w nowej wersji po clone
            }
            return this.Comments;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public virtual IZipxConfiguration Clone()
        {
            // Each part is copied by building a new object from its XML, so the copy does not
            // share part objects with this instance; DocumentOptions uses its own Clone and
            // WordFormatting a static Load. The default constructor still runs first, and the
            // initializer overwrites the parts it builds. The copy is always a
            // ZipxConfigurationBase whatever subclass this is, and every part must be non-null.
            var properties = new ZipxConfigurationBase
            {
                Mark = new Mark(this.Mark.GetXml()),
                Settings = new Settings(this.Settings.GetXml()),
                WorkingFolder = new AmendmentWorkingFolder(this.WorkingFolder.GetXml()),

                Descriptions = new Notes(this.Descriptions.GetXml()),
                ExternalRelations = new ExternalRelations(this.ExternalRelations.GetXml()),
                Footnotes = new Footnotes(this.Footnotes.GetXml()),
                InternalRelations = new InternalRelations(this.InternalRelations.GetXml()),
                DocumentOptions = this.DocumentOptions.Clone(),

                Comments = new Comments(this.Comments.GetXml()),
                UnitAnnotations = new UnitAnnotations(this.UnitAnnotations.GetXml()),
                UnitTrackingChanges = new UnitTrackingChanges(this.UnitTrackingChanges.GetXml()),
                WordFormatting = WordFormattingData.Load(this.WordFormatting.GetXml())
            };
            return properties;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="zipx"></param>
        /// <param name="zipxConfigurationObject"></param>
        /// <param name="saveToZipx"></param>
        public void AddToZipx<T>(IZipxFileController zipx, T zipxConfigurationObject, bool saveToZipx = false) where T : IProducesXml, new()
        {
            // Saves one part directly through SaveConfig with no modification entry on Mark,
            // unlike the overload that saves all parts.
            zipx.SaveConfig(zipxConfigurationObject, saveToZipx);
        }
    }
}
