/*
 * Declares template file management: listing, deleting, renaming and adding templates, plus a
 * password check, with the configuration and message box controllers it relies on.
 */
using System;
using System.Collections.Generic;
using Legislator.Configuration.Controllers;

namespace Legislator.Forms.Controllers
{
	public interface ITemplateFilesControllerSingleton : IDisposable
	{
		IZipxConfigurationControllerSingleton ZipxConfigurationController { get; }

		IConfigFileControllerSingleton ConfigFileController { get; }

		IMessageBoxControllerSingleton MessageBoxController { get; }

		List<TemplateInfo> GetTemplates();

		bool DeleteTemplate(TemplateInfo templateInfo);

		bool EditTemplateName(TemplateInfo templateInfo);

		bool AddTemplate();

		bool PasswordCheck();
	}
}
