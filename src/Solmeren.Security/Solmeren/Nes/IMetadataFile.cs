/*
 * Declares a disposable type with one method, CreateMedatada, which takes a Zipx file controller,
 * institution info and an optional Zipx configuration.
 */
using Solmeren.ArchivePackage.Model;
using Solmeren.Zipx;
using Solmeren.Zipx.Package.Properties;
using System;


namespace Solmeren.Nes
{

    public interface IMetadataFile : IDisposable
    {
        void CreateMedatada(IZipxFileController zipx, InstitutionInfo institutionInfo, IZipxConfiguration zipxConf = null);
    }
}
