using System.Threading;
using NUnit.Framework;
namespace sAA63.Tests
{
    public class StartTests
    {
        // Missing and malformed sample.xml: LoadSettings logs, shows its box and stops the run
        // before LoadDrivers, so no browser starts. For a malformed file the log holds the
        // serializer's error and the box the Greek message.
        [TestCase(null, "Δεν βρέθηκε το αρχείο sample.xml!")]
        [TestCase("<clAA63><mSpeed>", "error in XML document")]
        public void BadSampleXml_IsReportedAndNoBrowserStarts(string sampleXml, string logged)
        {
            using (clRun run = new clRun(sampleXml))
            {
                Assert.That(clRun.WaitFor(() => run.FindWindow("Προσοχή!") != null, 30), "no message box: " + run.Log());
                StringAssert.Contains(logged, run.Log());
                run.Click(run.FindWindow("OK"));
                Thread.Sleep(3000);
                Assert.That(run.Log(), Does.Not.Contain("Procedure Started"));
                Assert.That(run.Processes(), Has.None.Contains("chrom"));
            }
        }
    }
}
