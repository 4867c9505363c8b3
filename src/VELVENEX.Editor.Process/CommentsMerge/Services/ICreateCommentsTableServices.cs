/*
 * Declares two disposable services, CreateSpreadsheetCommentsTable and CreateWordCommentsTable;
 * each takes the infos of the merged packages and a package configuration and returns a string,
 * and the spreadsheet one also takes an open package controller.
 */
using System;
using System.Collections.Generic;
using Solmeren.Zipx;
using Solmeren.Zipx.Package.Properties;
using VELVENEX.Editor.Process.CommentsMerge.Model;

namespace VELVENEX.Editor.Process.CommentsMerge.Services
{
    public interface ICreateSpreadsheetCommentsTableService : IDisposable
    {
        string CreateSpreadsheetCommentsTable(IEnumerable<IZipxCommentsMergeFileInfo> files, IZipxFileController zipx, IZipxConfiguration zipxConf);
    }

    public interface ICreateWordCommentsTableService : IDisposable
    {
        string CreateWordCommentsTable(IEnumerable<IZipxCommentsMergeFileInfo> files, IZipxConfiguration zipxConf);
    }
}
