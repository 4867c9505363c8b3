/*
 * Disposable service contract that removes tracking-changes formatting, given a package controller
 * and configuration and a saveZipxConf flag that defaults to false.
 */
using System;
using Solmeren.Zipx;
using Solmeren.Zipx.Package.Properties;

namespace Legislator.Editor.Services.Services
{
	public interface IRemoveTrackingChangesFormattingService : IDisposable
	{
		void RemoveTrackingChangesFormatting(IZipxFileController zipx, IZipxConfiguration zipxConf, bool saveZipxConf = false);
	}
}
