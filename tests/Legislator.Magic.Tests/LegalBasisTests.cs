/*
 * Looks up an act's legal basis through the structure pane's assistant tab and checks what the
 * add-in keeps. The add-in's settings are pointed at a test server through reflection, because the
 * settings class is not public. A search is then started, and the test waits for the recognised
 * basis to appear in the ZIPX's external.xml. Once it does, the test compares that XML and the
 * pane's tree list against the expected act. A second test uses a port with no listener and
 * expects an error text and no tree.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using Legislator.Magic.WordAddin.Controls;
using Xunit;
using WordApi = Microsoft.Office.Interop.Word;

namespace Legislator.Magic.Tests
{
    /// <summary>
    /// The legal basis of the act looked up in the legal-act base (the BELTETO and recognition services, here the
    /// stand-in server of stubs/BrameBexServer, whose address the add-in's settings give) from the structure pane's
    /// assistant tab, and kept with the act.
    /// </summary>
    public class LegalBasisTests
    {
        private const string LegalBasis = "Na podstawie art. 18 ust. 2 pkt 15 ustawy z dnia 8 marca 1990 r. o samorządzie gminnym (Dz. U. z 2023 r. poz. 40)";

        /// <summary>The add-in's user settings point both services at this address.</summary>
        private static void Services(string address)
        {
            // The settings class is looked up by name in the add-in's assembly, and its static
            // Default instance is taken. Writing through its indexer changes the settings that the
            // add-in reads.
            var settings = (ApplicationSettingsBase)typeof(WordAddin.Ribbon).Assembly.GetType("Legislator.Magic.WordAddin.Properties.Settings")
                .GetProperty("Default", BindingFlags.Public | BindingFlags.Static).GetValue(null);
            settings["BeltetoBrameBexAddress"] = address;
            settings["RecognitionAddress"] = address;
        }

        /// <summary>
        /// Flattens a tree list depth-first: each node comes first, followed by all of its
        /// descendants, so nodes at every level are searched.
        /// </summary>
        private static IEnumerable<TreeListNode> Nodes(IEnumerable nodes) =>
            nodes.Cast<TreeListNode>().SelectMany(n => new[] { n }.Concat(Nodes(n.Nodes)));

        /// <summary>A saved act whose legal basis the user has typed under its metric.</summary>
        private static Word ActWithLegalBasis(out string zipx)
        {
            var word = new Word();
            word.Start();
            zipx = word.File("opłaty.zipx");
            word.AnswerMetric("15", "w sprawie opłat targowych");
            word.Press("btnCreateSimpleLegalAct2");
            // The basis is typed where the cursor stands after the act is created, that is, under
            // the metric.
            word.Do(() => word.App.Selection.TypeText(LegalBasis));
            word.AnswerFile(zipx);
            word.Press("btnSaveAsZipx2");
            return word;
        }

        /// <summary>
        /// Returns null when external.xml has no LegalBasisActsTree element yet, which is why
        /// callers use ?. on the result.
        /// </summary>
        private static XElement LegalBasisTree(string zipx) =>
            XElement.Parse(Package.Text(zipx, "Properties/external.xml")).Descendants().FirstOrDefault(e => e.Name.LocalName == "LegalBasisActsTree");

        [Fact]
        public void LegalBasis_IsRecognisedByTheService_AndKeptInTheZipx()
        {
            using (var server = BrameBexServer.BrameBexServer.Start())
            {
                // Both services must point at the running server before the act is created, so the
                // add-in reads the right address.
                Services(server.BaseAddress.ToString());
                using (var word = ActWithLegalBasis(out string zipx))
                {
                    word.Tab("Asystent Legislatora");

                    word.Click("Wyszukaj ponownie");

                    // The search finishes after Click returns, so the test polls until the tree
                    // saved in the ZIPX has at least one act.
                    word.WaitUntil(() => LegalBasisTree(zipx)?.HasElements == true);
                    var act = LegalBasisTree(zipx).Elements().Single();
                    Assert.Equal("1001", (string)act.Attribute("SolmerenBeltetoId"));
                    Assert.Equal("ustawa", (string)act.Attribute("Type"));
                    Assert.Equal("o samorządzie gminnym", (string)act.Attribute("Title"));
                    Assert.Equal("Dz.U.2023.40", (string)act.Attribute("PublishNumber"));
                    Assert.Equal(new DateTime(1990, 3, 8), (DateTime)act.Attribute("Date"));
                    // The typed basis must also be stored as the default legal-basis text,
                    // compared after trimming whitespace.
                    Assert.Equal(LegalBasis, XElement.Parse(Package.Text(zipx, "Properties/external.xml")).Descendants().Single(e => e.Name.LocalName == "DefaultLegalBasisText").Value.Trim());
                    Assert.True(server.Logins > 0);
                    var pane = word.Pane<NavigationControl>();
                    string[] shown = null;
                    // The tree list is a private field of the pane, read through reflection. Its
                    // nodes are flattened and the first column's text is collected inside word.Do.
                    word.Do(() => shown = Nodes(((TreeList)pane.GetType().GetField("legislatorAsistantTreeList", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(pane)).Nodes)
                        .Select(n => n.GetDisplayText(0)).ToArray());
                    Assert.Contains(shown, text => text.Contains("o samorządzie gminnym"));
                }
            }
        }

        [Fact]
        public void LegalBasis_WithTheServiceUnreachable_ShowsTheErrorAndKeepsNoTree()
        {
            // A port nobody listens on.
            var listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            listener.Start();
            // Port 0 lets the system pick a free port. Stopping the listener frees it again, so
            // connections to it are refused.
            int port = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            Services("http://127.0.0.1:" + port + "/");
            using (var word = ActWithLegalBasis(out string zipx))
            {
                word.Tab("Asystent Legislatora");
                // The number of texts shown so far is recorded, so the error can be told apart
                // from earlier messages.
                int before = word.Shown.Count;

                word.Click("Wyszukaj ponownie");

                word.WaitUntil(() => word.Shown.Count > before);
                Assert.NotEmpty(word.Shown.Last());
                // Passes whether the tree is missing or present but empty.
                Assert.True(LegalBasisTree(zipx)?.HasElements != true);
            }
        }
    }
}
