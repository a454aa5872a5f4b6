using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Web.Script.Serialization;
using System.Xml.Linq;
using NUnit.Framework;
namespace sAA63.Tests
{
    /// <summary>
    /// Runs the program with the shipped sample.xml against the portal stand-in (stubs/portal),
    /// and reads what the stand-in recorded.
    /// </summary>
    public class PortalTests
    {
        // The wizard step that fills each item of sample.xml; its cardNN sits in tab NN-1.
        private static readonly Dictionary<string, string> mSteps = new Dictionary<string, string>
        {
            { "Step02/itm02a", "step1" }, { "Step02/itm02b", "step2" }, { "Step02/itm02c", "step3" },
            { "Step03/itm02", "step42" }, { "Step03/itm03", "step5" },
            { "Step04/itm01", "step6" }, { "Step04/itm02", "step7" }, { "Step04/itm03", "step8" }
        };
        private const string mCtrl = "step9_uwtContainer__ctl0_tab_1_myListView_ctrl0_";
        /// <summary>
        /// Filled on the process-output thread and read on the test thread, which is why every
        /// access takes lock(mRecords).
        /// </summary>
        private readonly List<Dictionary<string, object>> mRecords = new List<Dictionary<string, object>>();
        private Process mPortal;
        private int mPort;
        private string mFiles;

        [OneTimeSetUp]
        public void StartPortal()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            mPort = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            // Resolved four directories up from the test output folder, so it depends on where the
            // build places that folder.
            string server = Path.GetFullPath(Path.Combine(TestContext.CurrentContext.TestDirectory, "../../../../stubs/portal/server.py"));
            // The port is the script's only argument; stdout is redirected because the records
            // arrive there.
            mPortal = Process.Start(new ProcessStartInfo("python3", server + " " + mPort) { UseShellExecute = false, RedirectStandardOutput = true });
            mPortal.OutputDataReceived += (s, e) =>
            {
                if (e.Data != null)
                {
                    lock (mRecords) mRecords.Add(new JavaScriptSerializer().Deserialize<Dictionary<string, object>>(e.Data));
                }
            };
            // No OutputDataReceived events are raised until asynchronous reading starts here.
            mPortal.BeginOutputReadLine();
            Assert.That(clRun.WaitFor(() =>
            {
                try { new TcpClient("127.0.0.1", mPort).Close(); return true; }
                catch (SocketException) { return false; }
            }, 20), "the stand-in did not start");
            // A fresh folder per fixture, so attachment files are never shared with another
            // fixture run.
            mFiles = Path.Combine(Path.GetTempPath(), "sAA63_files_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(mFiles);
        }

        [OneTimeTearDown]
        public void StopPortal()
        {
            mPortal.Kill();
            Directory.Delete(mFiles, true);
        }

        [SetUp]
        public void ClearRecords()
        {
            // Records left from an earlier test would otherwise match the filters in Recorded.
            lock (mRecords) mRecords.Clear();
        }

        [Test]
        public void Start_FillsEverySectionIntoThePortalAndCloses()
        {
            XDocument xml = Sample();
            // setValueOfElement has to escape these for its JavaScript template literal.
            xml.Root.Element("Step04").Element("itm01").Element("card03").Elements().First().Element("Description").Value = "Κτίριο \\ `Α` ${Β}";
            using (clRun run = new clRun(xml.ToString()))
            {
                // Waits up to 120 s for a window titled with the success message; on failure the
                // program log goes into the assertion text.
                Assert.That(clRun.WaitFor(() => run.FindWindow("Ενημέρωση") != null, 120), "no success message: " + run.Log());
                foreach (KeyValuePair<string, string> s in mSteps)
                {
                    XElement itm = xml.Root.Element(s.Key.Split('/')[0]).Element(s.Key.Split('/')[1]);
                    // An item with cardNN children is compared card by card; any other item, such
                    // as itm02a, is treated as one card on tab 0.
                    IEnumerable<XElement> cards = itm.Elements().Any(e => e.Name.LocalName.StartsWith("card")) ? itm.Elements() : new[] { itm };
                    foreach (XElement card in cards)
                    {
                        // For card05, Substring(4) gives "05", so the tab is 4; the item itself is
                        // tab 0.
                        int tab = card == itm ? 0 : int.Parse(card.Name.LocalName.Substring(4)) - 1;
                        // A card whose first child has children is a list with one row per child;
                        // otherwise the card's own fields form a single row.
                        IEnumerable<XElement> entries = card.Elements().First().HasElements ? card.Elements() : new[] { card };
                        Assert.That(Recorded("update", s.Value, tab), Is.EqualTo(entries.Select(e => e.Elements()
                            .ToDictionary(f => f.Name.LocalName, f => f.Value)).ToList()), s.Key + "/" + card.Name);
                    }
                }
                Assert.That(Recorded("insert", "step9", 1), Is.EqualTo(xml.Root.Element("Step05").Element("itm05").Elements().Select(e =>
                {
                    Dictionary<string, string> d = e.Elements().ToDictionary(f => f.Name.LocalName.Substring(mCtrl.Length), f => f.Value);
                    d["size"] = new FileInfo(d["fileUpload"]).Length.ToString();
                    d["fileUpload"] = Path.GetFileName(d["fileUpload"]);
                    return d;
                }).ToList()));
                // Exactly four records in the whole run carry the event next.
                lock (mRecords) Assert.That(mRecords.Count(r => (string)r["event"] == "next"), Is.EqualTo(4));

                // Confirming the success box lets the program exit, because Sample set
                // mCloseOnComplete.
                run.Click(run.FindWindow("OK"));
                Assert.That(clRun.WaitFor(run.HasExited, 30), "the program did not close");
                StringAssert.Contains("Procedure Started", run.Log());
                StringAssert.Contains("wait complete", run.Log());
            }
        }

        [Test]
        public void FailingCard_StopsTheRunWithoutSuccess()
        {
            XDocument xml = Sample();
            // Removing Step03 leaves out step42 and step5, so the run reaches step6 sooner.
            xml.Root.Element("Step03").Remove();
            // The stand-in offers the radios #Category1 to #Category3 only.
            xml.Root.Element("Step04").Element("itm01").Element("card03").Elements().First().Element("Category").Value = "9";
            using (clRun run = new clRun(xml.ToString()))
            {
                // The program has reached the failing card once it logs its Category property.
                Assert.That(clRun.WaitFor(() => run.Log().Contains("Logging property -> Category"), 120), run.Log());
                // Fifteen seconds with no success window shows that the failed card stopped the
                // run.
                Assert.That(clRun.WaitFor(() => run.FindWindow("Ενημέρωση") != null, 15), Is.False, "success message after a failed card");
                lock (mRecords)
                {
                    // Only steps up to the failure are recorded; step7, step8 and step9 never
                    // appear.
                    Assert.That(mRecords.Select(r => (string)r["step"]).Distinct(), Is.EquivalentTo(new[] { "step1", "step2", "step3", "step6" }));
                    Assert.That(mRecords.Where(r => (string)r["step"] == "step6").Select(r => (int)r["tab"]).Distinct(), Is.EquivalentTo(new[] { 0, 1 }));
                }
            }
        }

        /// <summary>
        /// The shipped sample.xml, pointed at the stand-in, fast, closing on completion, and with
        /// attachments that exist.
        /// </summary>
        private XDocument Sample()
        {
            XDocument xml = XDocument.Load(Path.Combine(TestContext.CurrentContext.TestDirectory, "sample.xml"));
            xml.Root.Element("mUrl").Value = "http://127.0.0.1:" + mPort + "/";
            xml.Root.Element("mSpeed").Value = "50";
            xml.Root.Element("mCloseOnComplete").Value = "true";
            int i = 0;
            // Each upload path is moved into mFiles and backed by a file of 100, 200, … bytes, so
            // every row has its own expected size.
            foreach (XElement f in xml.Root.Descendants(mCtrl + "fileUpload"))
            {
                f.Value = Path.Combine(mFiles, Path.GetFileName(f.Value));
                File.WriteAllText(f.Value, new string('x', 100 * ++i));
            }
            return xml;
        }

        /// <summary>The values that the stand-in recorded for one step and tab, by row.</summary>
        private List<Dictionary<string, string>> Recorded(string evt, string step, int tab)
        {
            lock (mRecords)
            {
                // The int casts hold because JavaScriptSerializer returns small whole numbers as
                // int; values go through ToString so they compare with XML text.
                return mRecords.Where(r => (string)r["event"] == evt && (string)r["step"] == step && (int)r["tab"] == tab).OrderBy(r => (int)r["row"])
                    .Select(r => ((Dictionary<string, object>)r["values"]).ToDictionary(v => v.Key, v => v.Value.ToString())).ToList();
            }
        }
    }
}
