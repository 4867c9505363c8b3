/*
 * Groups the assembly's embedded resource names into one TemplateResources per template, and later
 * fills in where each resource is copied on disk. The template name is the third dot-separated
 * segment from the end of each resource name, and every resource sharing that segment belongs to
 * the same template. Within a group, the preview, thumbnail and .dotx or .dotm file are picked by
 * substring.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Legislator.Magic.Templates.Models;

namespace Legislator.Magic.Templates
{
    internal class ResourcesManager
    {
        public List<TemplateResources> GenerateTemplateResourcesList(List<string> allResources)
        {
            var outPutList = new List<TemplateResources>();

            var templateNames = GenerateTemplateResourceseNames(allResources);

            foreach (var templateName in templateNames)
            {
                var templateResource = new TemplateResources();
                SetTemplateResourceName(templateResource, templateName);
                // Resources are matched with the same segment that named the group, so each name
                // lands in exactly one group.
                var resourceList = allResources.FindAll(r => GetFifthElementOfLocation(r).Equals(templateName));
                SetTemplateResourcePathInApplication(templateResource, resourceList);

                outPutList.Add(templateResource);
            }

            return outPutList;
        }

        List<string> GenerateTemplateResourceseNames(List<string> allResources)
        {
            return allResources.Select(e => GetFifthElementOfLocation(e)).Distinct().ToList();
        }

        TemplateResources SetTemplateResourceName(TemplateResources resource, string templateName)
        {
            resource.templateName = templateName;
            return resource;
        }

        /// <summary>
        /// Returns the third part from the end.
        /// Legislator.Magic.Templates.Resources.Bill_Draft.preview.png splits into seven parts, and
        /// index 4 gives Bill_Draft. Fewer than three parts throws ArgumentOutOfRangeException.
        /// </summary>
        string GetFifthElementOfLocation(string location)
        {
            var splitLocation = location.Split('.');
            return splitLocation.ElementAt(splitLocation.Count() - 3);
        }

        TemplateResources SetTemplateResourcePathInApplication(TemplateResources resource, List<string> listOfResources)
        {
            // Matching is case-insensitive on the resource name. First throws
            // InvalidOperationException when a group lacks any of the three kinds, and if several
            // names match, the earliest in the list wins.
            resource.preview = SetPathInApplication(listOfResources.First(n => n.ToLower().Contains(WordTemplateConsts.IMAGE_PREVIEW)));
            resource.thumbnail = SetPathInApplication(listOfResources.First(n => n.ToLower().Contains(WordTemplateConsts.IMAGE_THUMBNAIL)));
            resource.wordTemplate = SetPathInApplication(listOfResources.First(n => n.ToLower().Contains(WordTemplateConsts.WORD_TEMPLATE_DOTM) || n.ToLower().Contains(WordTemplateConsts.WORD_TEMPLATE_DOTX)));
            return resource;
        }

        ResourceModel SetPathInApplication(string pathInApplication)
        {
            return new ResourceModel
            {
                pathInApplication = pathInApplication
            };
        }

        public void SetTemplateResourcePathOnUserDisc(List<TemplateResources> templateResourcesList)
        {
            foreach (var templateResource in templateResourcesList)
            {
                templateResource.preview.pathOnUserDisc = SetPathOnUserDisc(templateResource.preview.pathInApplication, templateResource.templateName);
                templateResource.thumbnail.pathOnUserDisc = SetPathOnUserDisc(templateResource.thumbnail.pathInApplication, templateResource.templateName);
                templateResource.wordTemplate.pathOnUserDisc = SetPathOnUserDisc(templateResource.wordTemplate.pathInApplication, templateResource.templateName);
            }
        }

        /// <summary>
        /// The disk path comes only from the resource name's last two parts, through
        /// GetSaveFilePath.
        /// </summary>
        string SetPathOnUserDisc(string pathInApplication, string templateName)
        {
            return pathInApplication.GetSaveFilePath();
        }
    }
}
