/*
 * Edits a listed template's metadata in the inherited dialog and saves it. LoadTemplateInfo must
 * come first, since SaveTemplateInfo copies the dialog's edited fields onto that same template
 * object and stamps the current time and user. It then writes an info record for the template's
 * document file and saves the template to the templates list. The caller gets back the loaded
 * instance, so lists holding it see the change.
 */
using System;
using LegislatorWord.Common.Configuration;
using LegislatorWord.Configuration;
using LegislatorWord.Templates;
using LegislatorWord.Templates.Forms;

namespace VELVENEX.Editor.Word.Forms
{
    /// <summary>
    /// The metadata of a listed template (076's metadata dialog); saving writes it into the template's document and
    /// into the templates list.
    /// </summary>
    internal class MagicTemplateMetadataForm : frmTemplateMetadataDialog
    {
        private LegislatorTemplateInfo template;

        public void LoadTemplateInfo(LegislatorTemplateInfo template)
        {
            this.template = template;
            TemplateInfo = template;
        }

        public LegislatorTemplateInfo SaveTemplateInfo()
        {
            var edited = TemplateInfo;
            template.Name = edited.Name;
            template.Category = edited.Category;
            template.Type = edited.Type;
            template.Author = edited.Author;
            template.ShortDescription = edited.ShortDescription;
            template.Description = edited.Description;
            template.Favourite = edited.Favourite;
            template.ModifiedDate = DateTime.Now;
            template.ModifiedBy = Environment.UserName;
            // The record names only the document file: the package path stays empty, and
            // IsTemplate with TemplateId mark it as the template's own.
            var info = new LegislatorInfo { DocxFilePath = template.GetFilePath(), ZipxFilePath = string.Empty, TemplateInfo = template, IsTemplate = true, TemplateId = template.Id };
            using (var controller = new LegislatorInfoControllerImp(LegislatorInfoController.ApiController))
            {
                controller.SetLegislatorInfo(info.DocxFilePath, info);
            }
            Magic.TemplateClass.SaveTemplate(template);
            return template;
        }
    }
}
