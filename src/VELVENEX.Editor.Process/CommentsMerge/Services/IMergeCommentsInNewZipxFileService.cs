/*
 * Declares four disposable services for comments: one takes the infos of the given packages and
 * returns a string, and three act on an open package controller with its configuration
 * (RemoveUnitAnnotation, AddUnitAnnotations and RemoveComments); callers release each one with
 * using or Dispose.
 */
using System;
using System.Collections.Generic;
using Solmeren.Zipx;
using Solmeren.Zipx.Package.Properties;
using VELVENEX.Editor.Process.CommentsMerge.Model;

namespace VELVENEX.Editor.Process.CommentsMerge.Services
{
    public interface IMergeCommentsInNewZipxFileService : IDisposable
    {
        string MergeCommentsInNewZipxFile(IEnumerable<IZipxCommentsMergeFileInfo> files);
    }

    public interface IRemoveUnitAnnotationFromZipxService : IDisposable
    {
        void RemoveUnitAnnotation(IZipxFileController zipx, IZipxConfiguration zipxConf);
    }

    public interface IRichEditAddUnitAnnotationsFromAnotherZipxFileService : IDisposable
    {
        void AddUnitAnnotations(IZipxFileController zipx, IZipxConfiguration zipxConf);
    }

    public interface IRichEditCommentRemoveService : IDisposable
    {
        void RemoveComments(IZipxFileController zipx, IZipxConfiguration zipxConf);
    }
}
