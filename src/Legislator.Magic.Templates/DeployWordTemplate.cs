/*
 * Installs the embedded Word templates for the current user. It copies each template's document,
 * thumbnail and preview resources from the assembly into the user's templates folder, writes a
 * main XML file that lists them, and registers that file through RegistryManager. The constructor
 * groups resource names through ResourcesManager and splits the embedded sample XML into a main
 * skeleton and a per-template element skeleton. UpdateTemplateForCurrentUser must run the disk
 * step before the registry step, because the disk step sets areTemplatesTheSame, which decides
 * whether Recent Templates is cleared.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Legislator.Magic.Templates.Models;

namespace Legislator.Magic.Templates
{
    public class DeployWordTemplate : IDisposable
    {
        /// <summary>
        /// Manifest name of the sample XML. SetEmbeddedResources sets it and CreateTemplateSchemas
        /// reads it, so the constructor must call them in that order.
        /// </summary>
        string xmlResourceLocation;
        List<TemplateResources> templateResourcesList; 
        /// <summary>
        /// The sample XML with its first featuredtemplate element removed; GenerateMainTemplate
        /// copies it for each run.
        /// </summary>
        XElement emptyMainTemplate;
        XElement emptyTemplate;
        ResourcesManager resourceManager;
        RegistryManager registryManager;
        /// <summary>
        /// True only when a main XML file already existed and its text equals the newly generated
        /// one.
        /// </summary>
        bool areTemplatesTheSame;

        public DeployWordTemplate()
        {
            resourceManager = new ResourcesManager();
            registryManager = new RegistryManager();
            templateResourcesList = SetEmbeddedResources();
            CreateTemplateSchemas();
        }

        List<TemplateResources> SetEmbeddedResources()
        {
            var resources = Assembly.GetExecutingAssembly().GetManifestResourceNames().ToList();
            // First throws InvalidOperationException if no resource name contains the sample XML
            // name. Removing the name keeps it out of the template grouping below.
            xmlResourceLocation = resources.First(n => n.Contains(WordTemplateConsts.SAMPLE_XML));
            resources.Remove(xmlResourceLocation);
            var templateResources = resourceManager.GenerateTemplateResourcesList(resources);
            
            return templateResources;
        }

        void CreateTemplateSchemas()
        {
            var xml = XElement.Load(Assembly.GetExecutingAssembly().GetManifestResourceStream(xmlResourceLocation));

            // The same first featuredtemplate element is found again and detached. emptyTemplate
            // then holds a standalone element, and emptyMainTemplate keeps the skeleton without
            // it.
            emptyTemplate = xml.Descendants().First(d => d.Name.LocalName == WordTemplateConsts.FEATURED_TEMPLATE);
            xml.Descendants().First(d => d.Name.LocalName == WordTemplateConsts.FEATURED_TEMPLATE).Remove();
            emptyMainTemplate = xml;
        }

        public void UpdateTemplateForCurrentUser(string officeVersion)
        {
            var fileName = SaveTemplateXMLOnUserDisc();
            UpdateRegistryForUser(fileName, officeVersion);
        }

        string SaveTemplateXMLOnUserDisc()
        {
            var fileName = WordTemplateConsts.CYVERA_TEMPLATE_XML.GetSaveFilePath();
            // This is read before the save below overwrites the file, so the comparison sees the
            // previous contents; it is null when no file exists yet.
            var oldMainTemplate =  GetMainTemplateFromDiscToString(fileName);

            // Disk paths must be assigned before copying and before GenerateMainTemplate, which
            // reads wordTemplate.pathOnUserDisc.
            resourceManager.SetTemplateResourcePathOnUserDisc(templateResourcesList);
            SaveEmbeddedResourceOnUsersDisc(templateResourcesList); 
            
            var template = new XDocument(GenerateMainTemplate());
            string newMainTemplate = template.ToString();

            // Both sides are XDocument.ToString output, so formatting differences in the stored
            // file do not count as a change, and a missing previous file always counts as one.
            areTemplatesTheSame = IsMainTemplateSameAsPrevious(oldMainTemplate, newMainTemplate);
            
            template.Save(fileName);

            return fileName;
        }

        string GetMainTemplateFromDiscToString(string fileName)
        {
            if (File.Exists(fileName))
            {
                return XDocument.Load(fileName).ToString();
            }

            return null;
        }

        bool IsMainTemplateSameAsPrevious(string oldTemplate, string newTemplate)
        {
            if (oldTemplate == null || newTemplate == null)
            {
                return false;
            }

            if (oldTemplate != newTemplate)
            {
                return false;
            }

            return true;
        }

        void SaveEmbeddedResourceOnUsersDisc(List<TemplateResources> resourceLocationList)
        {
            foreach (var resource in resourceLocationList)
            {
                SaveResourceOnDisc(resource.preview);
                SaveResourceOnDisc(resource.thumbnail);
                SaveResourceOnDisc(resource.wordTemplate);
            }
        }

        void DeletePreviousResourcesFromUserDisc(string directoryPath)
        {
            DirectoryInfo directoryInfo = new DirectoryInfo(directoryPath);

            foreach (var file in directoryInfo.GetFiles())
            {
                file.Delete();
            }
        }

        void SaveResourceOnDisc(ResourceModel resource)
        {
            // Copies the resource through one buffer sized from the stream length. Any existing
            // file at the target is deleted first, and its folder is created if needed.
            using (Stream fileStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resource.pathInApplication))
            {
                string fileToWrite = resource.pathOnUserDisc;

                if (File.Exists(fileToWrite))
                {
                    File.Delete(fileToWrite);
                }

                string directoryPath = Path.GetDirectoryName(fileToWrite);
                CreateDirectory(directoryPath);

                using (Stream outputStream = File.Create(fileToWrite, (int)fileStream.Length))
                {
                    byte[] buffer = new byte[fileStream.Length];
                    fileStream.Read(buffer, 0, buffer.Length);
                    outputStream.Write(buffer, 0, buffer.Length);
                }
            }
        }

        void CreateDirectory(string directoryPath)
        {
            var pathExists = Directory.Exists(directoryPath);

            if (!pathExists)
            {
                Directory.CreateDirectory(directoryPath);
            }
        }

        XElement GenerateMainTemplate()
        {	
        	// Working on a copy leaves emptyMainTemplate unchanged, so every run starts from the
        	// same skeleton.
        	var desiredElement = new XElement(emptyMainTemplate);
            // Throws InvalidOperationException if the skeleton has no featuredtemplates element.
            // Each template becomes one child of it, in list order.
            var templateGroup = desiredElement.Descendants().First(d => d.Name.LocalName == WordTemplateConsts.FEATURED_TEMPLATES);
            foreach (var templateResource in templateResourcesList)
            {
                templateGroup.Add(GenerateTemplate(GenerateModel(templateResource.templateName, templateResource.wordTemplate.pathOnUserDisc), templateResource));
            }

            return desiredElement;
        }

        /// <summary>
        /// Title turns underscores into spaces, so Bill_Draft becomes Bill Draft; Source is the
        /// template file path on disk.
        /// </summary>
        private Models.TemplateModel GenerateModel(string templateName, string source)
        {
            return new Models.TemplateModel
            {
                Title = templateName.Replace("_", " "),
                Source = source
            };
        }

        XElement GenerateTemplate(TemplateModel model, TemplateResources template)
        {
        	var desiredTemplateElement = new XElement(emptyTemplate);

            // The preview, media and root attributes are set in place on the copy. Attribute
            // returns null for a missing attribute, so the sample XML must carry title, source,
            // filename and mediatype where they are set, or setting Value throws.
            var childElement = desiredTemplateElement.Descendants().First(d => d.Name.LocalName == WordTemplateConsts.PREVIEW);
            childElement = GenerateTemplatePreviewFromThumbnail(childElement, template.thumbnail);

            var mediaElement = desiredTemplateElement.Descendants().First(d => d.Name.LocalName == WordTemplateConsts.MEDIA);
            mediaElement = GenerateTemplateMediaFromPreview(mediaElement, template.preview);

            desiredTemplateElement.Attribute(WordTemplateConsts.TITLE).Value = model.Title;
            desiredTemplateElement.Attribute(WordTemplateConsts.SOURCE).Value = model.Source;

            return desiredTemplateElement;
        }

        XElement GenerateTemplatePreviewFromThumbnail(XElement element, ResourceModel thumbnailResources)
        {
            element.Attribute(WordTemplateConsts.FILENAME).Value = thumbnailResources.pathOnUserDisc.GetFileNameFromFileLocationOnDisc();
            element.Attribute(WordTemplateConsts.SOURCE).Value = thumbnailResources.pathOnUserDisc;
            return element;
        }

        XElement GenerateTemplateMediaFromPreview(XElement element, ResourceModel previewResources)
        {
            // mediatype keeps the leading dot, e.g. .png for a resource ending in .png.
            element.Attribute(WordTemplateConsts.MEDIATYPE).Value = Path.GetExtension(previewResources.pathInApplication);
            element.Attribute(WordTemplateConsts.FILENAME).Value = previewResources.pathOnUserDisc.GetFileNameFromFileLocationOnDisc();
            element.Attribute(WordTemplateConsts.SOURCE).Value = previewResources.pathOnUserDisc;

            return element;
        }

        void UpdateRegistryForUser(string fileName, string officeVersion)
        {
            // SetProperties must come first because it builds the key lists. Deleting before
            // adding drops stale provider values before the new path is written.
            registryManager.SetProperties(officeVersion, areTemplatesTheSame);
            registryManager.DeleteRegistryKeys();
            registryManager.AddRegistryKey(fileName);
            registryManager.AddTrustedLocation();
        }

        public void Dispose()
        {
        }
    }
}
