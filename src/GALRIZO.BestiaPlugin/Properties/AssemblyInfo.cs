using System.Reflection;
using System.Runtime.InteropServices;

// Opis dodatku, który edytor pokazuje na liście dodatków; Guid jest identyfikatorem dodatku (Plugin.PluginId).
[assembly: AssemblyTitle("Finanse Publiczne")]
[assembly: AssemblyDescription("Uchwały budżetowe, sprawozdania z wykonania budżetu i wieloletnie prognozy finansowe z plików XML programu Besti@.")]
[assembly: AssemblyCompany("Example Vendor")]
[assembly: AssemblyProduct("Finanse Publiczne")]
[assembly: ComVisible(false)]
[assembly: Guid("8d51dee6-e893-4749-9719-b0dd58c7a82c")]
[assembly: AssemblyVersion("2.3.0.0")]
[assembly: AssemblyFileVersion("2.3.0.0")]

// The tests run the actions' steps behind the key check, some of which are internal.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("GALRIZO.BestiaPlugin.Tests")]
