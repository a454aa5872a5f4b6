/*
 * Drives a web browser through Selenium to log in to a web application, open the first record of a
 * submission list for editing, and fill a multi-step wizard form with values read from sample.xml.
 * Progress is logged both to the window and to a daily text file. A click on Start loads the
 * settings into clAA63 and creates the driver, the waits and the script executor in LoadDrivers.
 * It then logs in, navigates to the record and calls the step methods II, III, IV and V in that
 * order, each only when its settings section is not null. Each step method selects its wizard step
 * by link text, moves to sub-steps with the page's wizardMoveTo function, and hands each card to a
 * method that opens a tab, waits for the loading indicator to hide and writes fields through the
 * scripts built by setValueOfElement and clickElement; the fields driver, wait, waitMore and js
 * are shared by all of them and exist only after LoadDrivers has run.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;
using OpenQA.Selenium;
using OpenQA.Selenium.Chrome;
using OpenQA.Selenium.Firefox;
using OpenQA.Selenium.IE;
using OpenQA.Selenium.Support.UI;
namespace sAA63
{
    /// <summary>
    /// A single form holding a log box and a Start button; the whole automation runs synchronously
    /// on the UI thread inside the Start click handler, and only the DoEvents call in mlog lets the
    /// window repaint meanwhile.
    /// </summary>
    public class sAA63: System.Windows.Forms.Form
    {        
        /// <summary>
        /// Browser session created by LoadDrivers from the browser named in the settings; it is
        /// null until the first Start click, so no step method may be called before LoadDrivers.
        /// </summary>
        private OpenQA.Selenium.IWebDriver driver;
        /// <summary>
        /// Wait of 30 seconds used for the login fields, the menu frame, the step links, the add
        /// button of step V and the page readiness check after an upload.
        /// </summary>
        private OpenQA.Selenium.Support.UI.WebDriverWait wait ;
        /// <summary>
        /// Wait of 180 seconds used for the loading indicator, the edit form of step II, the
        /// add-new buttons and the file input of step V.
        /// </summary>
        private OpenQA.Selenium.Support.UI.WebDriverWait waitMore ;
        /// <summary>
        /// The driver seen as a JavaScript executor. Every field write and every clickElement call
        /// runs through it, and the as cast leaves it null for a driver that does not implement the
        /// interface.
        /// </summary>
        private OpenQA.Selenium.IJavaScriptExecutor js;
        /// <summary>
        /// Shows each message passed to mlog, one per line, in the order the run produces them.
        /// </summary>
        private System.Windows.Forms.TextBox txtLog;
        /// <summary>
        /// Starts the run; mlog disables it briefly around each DoEvents call.
        /// </summary>
        private System.Windows.Forms.Button btnStart;
        private System.ComponentModel.IContainer components = null;
         
        /// <summary>
        /// Only builds the controls; no browser starts until Start is clicked.
        /// </summary>
        public sAA63()
        {           
            InitializeComponent();
        }      

         /// <summary>
         /// Runs the whole session: it reads the settings, starts the browser, logs in, opens the
         /// target list through the menu frame, opens the first row for editing, then fills steps
         /// II to V. Steps II to IV return -1 at the first failed card, which ends the handler
         /// without the success message. Exceptions from waits, frame switches and lookups outside
         /// the card methods are not caught here and leave the handler at the point where they
         /// occur.
         /// </summary>
         private void btnStart_Click(object sender, EventArgs e)
        {
            // LoadSettings returns null when sample.xml is missing, and a malformed file makes it
            // throw instead, so nothing below runs in either case.
            clAA63 m_pre = LoadSettings();
            if (m_pre == null)
            {
                return;
            }
            String script = "";
            // Must run before any browser use below, because it creates driver, both waits and js
            // from the chosen browser.
            LoadDrivers(m_pre);                        
            String mUrl = m_pre.mUrl;
            
            mlog("Procedure Started");
            // Opens the configured address, then pauses mSpeed milliseconds before the first
            // element lookup.
            driver.Navigate().GoToUrl(mUrl);
            mDelay(m_pre.mSpeed);
            // Waits until the login name box exists, then writes the user name by script; the
            // returned element is kept in x only so the next waits can reuse the variable.
            var x = wait.Until(d => d.FindElement(By.Id("LoginControl1_txtLoginName")));
            script = setValueOfElement("#LoginControl1_txtLoginName", m_pre.mUsername);
            js.ExecuteScript(script);
            Thread.Sleep(m_pre.mSpeed);
            // The password box gets the same treatment: first a wait for it to exist, then a
            // scripted value and a pause of mSpeed milliseconds.
            x = wait.Until(d => d.FindElement(By.Id("LoginControl1_txtPassword")));
            script = setValueOfElement("#LoginControl1_txtPassword", m_pre.mPassword);            
            js.ExecuteScript(script);
            Thread.Sleep(m_pre.mSpeed);
            // The login button, unlike the text fields, is clicked through Selenium on the element
            // returned by the wait.
            x = wait.Until(d => d.FindElement(By.Id("LoginControl1_btnLogin")));
            x.Click();
            // The menu lives in a frame named MenuFrame. Its content cannot be searched until the
            // driver switches into it, and the switch needs the frame to exist, hence the wait
            // first.
            wait.Until(d => d.FindElements(By.Id("MenuFrame")).Count > 0);
            driver.SwitchTo().Frame("MenuFrame");
            wait.Until(d => d.FindElements(By.Id("cspbButtons")).Count > 0);
            // Clicks the first menu button whose text contains 6.3. With no match nothing is
            // clicked and the run goes on to the wait for the menu items.
            List<IWebElement> menuButtons = driver.FindElements(By.ClassName("cspbBtn")).ToList();
            foreach (var item in menuButtons)
            {
                // Each button's text is logged before the check, so the log lists the whole menu
                // even when no button matches.
                mlog(item.Text);
                if (item.Text.IndexOf("6.3") >= 0)
                {
                    item.Click();
                    break;
                }
            }
            // Pauses twice mSpeed, then waits until more than one element of class cspbItm is
            // present before reading the items.
            mDelay(2 * m_pre.mSpeed);
            wait.Until(d => d.FindElements(By.ClassName("cspbItm")).Count() > 1);
            List<IWebElement> menuItems = driver.FindElements(By.ClassName("cspbItm")).ToList();
            foreach (var item in menuItems)
            {
                mlog(item.Text);
                // Items without an href are skipped, so mHref below is never null.
                if (item.GetAttribute("href") == null)
                {
                    mlog("null");
                    continue;
                }
                String mHref = item.GetAttribute("href");
                mlog(mHref);
                // Clicks the first item whose href contains the list address; IndexOf > 0 needs at
                // least one character of the href before the match, as an absolute link has.
                if (mHref.IndexOf("g1ng_synergatika_submission.list?callid=226") > 0)
                {
                    item.Click();
                    break;
                }
            }
            // ContentFrame is looked up in the document that holds MenuFrame, so the driver goes
            // back to the parent first. The code makes no later frame switch, so every following
            // lookup, including those of the step methods, runs inside this frame.
            driver.SwitchTo().ParentFrame().SwitchTo().Frame("ContentFrame");
            wait.Until(d => d.FindElements(By.Id("Indexselect1xuwgListIndex_r_0")).Count > 0);
            // Opens the first list row through its first link. If that row has no link,
            // FirstOrDefault gives null and the Click throws out of the handler.
            IWebElement rowLink = driver.FindElement(By.Id("Indexselect1xuwgListIndex_r_0")).FindElements(By.TagName("a")).FirstOrDefault();
            rowLink.Click();
            wait.Until(d => d.FindElements(By.Id("cspbButtons")).Count > 0);            
            // Clicks the first command link whose trimmed text equals Επεξεργασία; links with null
            // text are logged and skipped, and with no match nothing is clicked.
            List<IWebElement> commandLinks = driver.FindElement(By.Id("cspbButtons")).FindElements(By.TagName("a")).ToList();
            foreach (var item in commandLinks)
            {
                if (item.Text == null)
                {
                    mlog("null");
                    continue;
                }
                String cText = item.Text.Trim();
                mlog(cText);
                if (cText=="Επεξεργασία")
                {
                    item.Click();
                    break;
                }
            }

            // Steps run in the fixed order II, III, IV, V, and each is skipped when its section is
            // null. A negative result from II, III or IV returns at once, leaving the browser on
            // the form that failed.
            if (m_pre.Step02 != null)
            {
                if (ProccessStepII(m_pre) < 0)
                {
                    return;
                }
            }
            if (m_pre.Step03 != null)
            {
                if (ProccessStepIII(m_pre) < 0)
                {
                    return;
                }
            }
            if (m_pre.Step04 != null)
            {
                if (ProccessStepIV(m_pre) < 0)
                {
                    return;
                }
            }
            // Step V has no result value, so only an exception inside it can stop the run before
            // the message below.
            if (m_pre.Step05 != null)
            {
                ProccessStepV(m_pre);
            }

            // Reached only after every present step finished without a negative result.
            MessageBox.Show("Η διαδικασία ολοκληρώθηκε με επιτυχία!", "Ενημέρωση");
            // MessageBox.Show is modal, so the application exits only after the user closes the
            // message.
            if (m_pre.mCloseOnComplete)
            {
                Application.Exit();
            }

        }

        
        /// <summary>
        /// Fills the first wizard step. It selects the step by link text and fills the itm02a
        /// record on the first form, then moves to sub-step step2 for the five cards of itm02b and
        /// to step3 for the itm02c record. Each part is skipped when null, and the first card that
        /// returns a negative value makes this method return -1 before #naviImage1 is clicked;
        /// otherwise it returns 0.
        /// </summary>
        private int ProccessStepII(clAA63 m_pre)
        {            
            clickStep("ΣΤΟΙΧΕΙΑ ΤΑΥΤΟΤΗΤΑΣ ΕΠΙΧΕΙΡΗΣΗΣ - ΔΙΚΑΙΟΥΧΩΝ");

            if (m_pre.Step02.itm02a != null)
            {
                mDelay(m_pre.mSpeed);
                // Waits up to 180 s for the first civic-compartment label to hold at least 2
                // characters, a sign the edit form has loaded its data. While the element is
                // absent, FirstOrDefault yields null, and the wait ignores the resulting
                // NullReferenceException and tries again.
                waitMore.Until(d => d.FindElements(By.ClassName("CNT_CivicCompartment")).FirstOrDefault()
                .FindElements(By.ClassName("detail-label")).FirstOrDefault().Text.Length >= 2);
                // A marker in the log showing that the wait for the civic-compartment label has
                // passed.
                mlog("---> fixed?");
                mDelay(m_pre.mSpeed);
                ProccessStepIIa(m_pre);
            }
                       
            if (m_pre.Step02.itm02b != null)
            {                
                // Passes only when an element with id loadingInfo exists and is hidden. While it
                // is missing, FirstOrDefault gives null and the ignored exception keeps the wait
                // polling until the element appears or 180 seconds pass.
                waitMore.Until(d => d.FindElements(By.Id("loadingInfo")).FirstOrDefault().Displayed == false);
                mDelay(m_pre.mSpeed);
                // The javascript: prefix is read by the script engine as a statement label, so the
                // string simply calls the page's wizardMoveTo with the sub-step name.
                String script = "javascript:wizardMoveTo('step2');";
                js.ExecuteScript(script);
                mDelay(m_pre.mSpeed);

                // Cards run from 01 to 05. Card01 clicks no tab and works on the table shown right
                // after the move, while cards 02 to 05 first click their own tab header.
                if (m_pre.Step02.itm02b.card01 != null)
                {
                    if (ProccessStepIIbCard01(m_pre) < 0)
                    {
                        return -1;
                    }
                }
                if (m_pre.Step02.itm02b.card02 != null)
                {
                    if (ProccessStepIIbCard02(m_pre) < 0)
                    {
                        return -1;
                    }
                    
                }
                if (m_pre.Step02.itm02b.card03 != null)
                {
                    if (ProccessStepIIbCard03(m_pre) < 0)
                    {
                        return -1;
                    }
                }
                if (m_pre.Step02.itm02b.card04 != null)
                {
                    if (ProccessStepIIbCard04(m_pre) < 0)
                    {
                        return -1;
                    }
                }
                if (m_pre.Step02.itm02b.card05 != null)
                {
                    if (ProccessStepIIbCard05(m_pre) < 0)
                    {
                        return -1;
                    }
                }
            }
            
            // The step3 sub-step holds one record, filled by ProccessStepIIc, which waits for the
            // loading indicator again before opening the row.
            if (m_pre.Step02.itm02c != null)
            {
                waitMore.Until(d => d.FindElements(By.Id("loadingInfo")).FirstOrDefault().Displayed == false);
                mDelay(m_pre.mSpeed);
                String script = "javascript:wizardMoveTo('step3');";
                js.ExecuteScript(script);
                mDelay(m_pre.mSpeed);
                if (ProccessStepIIc(m_pre) < 0)
                {
                    return -1;
                }
            }

            // Clicked only after all present parts succeed, as at the end of each step method.
            clickElement("#naviImage1");
            return 0;
        }

        /// <summary>
        /// Opens the first row of #dataTable for editing, writes the itm02a values into the
        /// matching #editTable controls, pauses and clicks the update button. It has no exception
        /// handler, so a failed script propagates through ProccessStepII to the click handler; when
        /// it finishes it returns 0.
        /// </summary>
        private int ProccessStepIIa(clAA63 m_pre)
        {
            String script = "";

            clickElement("#dataTable tbody button");
            script = setValueOfElement("#editTable .P_LegalName input", m_pre.Step02.itm02a.P_LegalName);
            js.ExecuteScript(script);

            script = setValueOfElement("#editTable .P_LegalNameEng input", m_pre.Step02.itm02a.P_LegalNameEng);
            js.ExecuteScript(script);
            script = setValueOfElement("#editTable .P_TaxCode input", m_pre.Step02.itm02a.P_TaxCode);
            js.ExecuteScript(script);
            script = setValueOfElement("#editTable .CNT_InStockMarket input", m_pre.Step02.itm02a.CNT_InStockMarket);
            js.ExecuteScript(script);
            script = setValueOfElement("#editTable .CNT_TaxBookTypeID select", m_pre.Step02.itm02a.CNT_TaxBookTypeID);
            js.ExecuteScript(script);
            script = setValueOfElement("#editTable .CI_Phone_1 input", m_pre.Step02.itm02a.CI_Phone_1);
            js.ExecuteScript(script);
            mDelay(m_pre.mSpeed);


            // The civic compartment select is set after a pause of mSpeed, followed by the address
            // and postcode of the same form.
            script = setValueOfElement("#editTable .CNT_CivicCompartment select", m_pre.Step02.itm02a.CNT_CivicCompartment);
            js.ExecuteScript(script);
            script = setValueOfElement("#editTable .CI_Address input", m_pre.Step02.itm02a.CI_Address);
            js.ExecuteScript(script);
            script = setValueOfElement("#editTable .CI_PostCode input", m_pre.Step02.itm02a.CI_PostCode);
            js.ExecuteScript(script);
            mDelay(m_pre.mSpeed);
            clickElement("#editTable .update-button button");

            return 0;
        }

        /// <summary>
        /// Edits the existing first row of the table shown after the move to step2 and writes the
        /// single card01 record. Any exception while setting fields is logged and turned into -1,
        /// and the row is then left open without the update click. One cause is a selector that
        /// matches nothing, which leaves ctl[0] undefined in the script.
        /// </summary>
        private int ProccessStepIIbCard01(clAA63 m_pre)
        {
            String script = "";
            // This click is outside the try, so a failure here propagates to the caller instead of
            // giving -1.
            clickElement("#dataTable tbody button");

            try
            {
                script = setValueOfElement("#editTable .CS_Gender select", m_pre.Step02.itm02b.card01.CS_Gender);
                js.ExecuteScript(script);
                script = setValueOfElement("#editTable .CS_LegalName input", m_pre.Step02.itm02b.card01.CS_LegalName);
                js.ExecuteScript(script);
                script = setValueOfElement("#editTable .CS_FirstName input", m_pre.Step02.itm02b.card01.CS_FirstName);
                js.ExecuteScript(script);
                script = setValueOfElement("#editTable .CS_ExtraFatherName input", m_pre.Step02.itm02b.card01.CS_ExtraFatherName);
                js.ExecuteScript(script);
                script = setValueOfElement("#editTable .CS_BirthDate input", m_pre.Step02.itm02b.card01.CS_BirthDate);
                js.ExecuteScript(script);
                script = setValueOfElement("#editTable .CS_IdentityNo input", m_pre.Step02.itm02b.card01.CS_IdentityNo);
                js.ExecuteScript(script);
                script = setValueOfElement("#editTable .CS_ShareholderPosition input", m_pre.Step02.itm02b.card01.CS_ShareholderPosition);
                js.ExecuteScript(script);
                script = setValueOfElement("#editTable .CS_TaxCode input", m_pre.Step02.itm02b.card01.CS_TaxCode);
                js.ExecuteScript(script);
                script = setValueOfElement("#editTable .CS_TaxOfficeID select", m_pre.Step02.itm02b.card01.CS_TaxOfficeID);
                js.ExecuteScript(script);
                script = setValueOfElement("#editTable .CS_RelativeStudiesInfo select", m_pre.Step02.itm02b.card01.CS_RelativeStudiesInfo);
                js.ExecuteScript(script);
                script = setValueOfElement("#editTable .CS_CompanyRegistrationNo select", m_pre.Step02.itm02b.card01.CS_CompanyRegistrationNo);
                js.ExecuteScript(script);
                script = setValueOfElement("#editTable .CS_CompSubject input", m_pre.Step02.itm02b.card01.CS_CompSubject);
                js.ExecuteScript(script);
                script = setValueOfElement("#editTable .CS_Type select", m_pre.Step02.itm02b.card01.CS_Type);
                js.ExecuteScript(script);
                script = setValueOfElement("#editTable .CS_ActivityText input", m_pre.Step02.itm02b.card01.CS_ActivityText);
                js.ExecuteScript(script);
                script = setValueOfElement("#editTable .CS_MaritalStatus select", m_pre.Step02.itm02b.card01.CS_MaritalStatus);
                js.ExecuteScript(script);

                script = setValueOfElement("#editTable .CS_Municipality_Code select", m_pre.Step02.itm02b.card01.CS_Municipality_Code);
                js.ExecuteScript(script);
                script = setValueOfElement("#editTable .CS_Address input", m_pre.Step02.itm02b.card01.CS_Address);
                js.ExecuteScript(script);
                script = setValueOfElement("#editTable .CS_PostCode input", m_pre.Step02.itm02b.card01.CS_PostCode);
                js.ExecuteScript(script);
                script = setValueOfElement("#editTable .CS_Phone_1 input", m_pre.Step02.itm02b.card01.CS_Phone_1);
                js.ExecuteScript(script);
                script = setValueOfElement("#editTable .CS_MobilePhone input", m_pre.Step02.itm02b.card01.CS_MobilePhone);
                js.ExecuteScript(script);
                script = setValueOfElement("#editTable .CS_Email_1 input", m_pre.Step02.itm02b.card01.CS_Email_1);
                js.ExecuteScript(script);
                
            }
            catch (Exception ex)
            {
                mlog(ex.Message);
                return -1;
            }
            

            mDelay(m_pre.mSpeed);
            clickElement("#editTable .update-button button");

            return 0;
        }

        /// <summary>
        /// Writes the card02 list into tab td1 of step2. The first entry goes into the existing
        /// first row, and each later entry goes into a new row. With three entries, the first loop
        /// sets row one and breaks, the update click saves it, and the second loop skips index 0
        /// and adds two rows, pausing four times mSpeed before each add click. An empty list writes
        /// nothing, but the opened row still gets the update click.
        /// </summary>
        private int ProccessStepIIbCard02(clAA63 m_pre)
        {            
            String script = "";
            // Tab headers of a container carry ids ending in td followed by a number from 0, as
            // the step42 and step7 tabs show; td1 here is the header after td0.
            clickElement("#step2_uwtContainertd1");
            waitMore.Until(d => d.FindElements(By.Id("loadingInfo")).FirstOrDefault().Displayed == false);
            mDelay(m_pre.mSpeed);
            // The row button is looked up inside this tab's panel, while cards 03 to 05 of this
            // sub-step take the first #dataTable button found in the page.
            clickElement("#step2_uwtContainer__ctl0x_tab_2_tab_21_tablePanel #dataTable tbody button");
            // The loop only reads the first entry because of the break at its end; a failure there
            // returns -1 before the update click.
            foreach (var item in m_pre.Step02.itm02b.card02)
            {
                try
                {
                    script = setValueOfElement("#editTable .KadEnumID select", item.KadEnumID);
                    js.ExecuteScript(script);
                    script = setValueOfElement("#editTable .StartDate input", item.StartDate);
                    js.ExecuteScript(script);                    
                }
                catch (Exception ex)
                {
                    mlog(ex.Message);
                    return -1;
                }                
                break;
            }

            mDelay(m_pre.mSpeed);
            clickElement("#editTable .update-button button");

            // i marks the first entry, which the loop above has already written, so this loop
            // starts with the second entry.
            int i = 0;
            try
            {
                foreach (var item in m_pre.Step02.itm02b.card02)
                {
                    if (i == 0)
                    {
                        i = i + 1; continue;
                    }                
                    // A pause of four times mSpeed separates the previous update from the next add
                    // click.
                    mDelay(4 * m_pre.mSpeed);
                    clickElement("#addNewRow .addnew-button button");
                    script = setValueOfElement("#editTable .KadEnumID select", item.KadEnumID);
                    js.ExecuteScript(script);
                    script = setValueOfElement("#editTable .StartDate input", item.StartDate);
                    js.ExecuteScript(script);
                    mDelay(m_pre.mSpeed);
                    clickElement("#editTable .update-button button");
                }
            }
            catch (Exception ex)
            {
                mlog(ex.Message);
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Switches to tab td2, waits for loading to end and edits the first row with the single
        /// card03 record. Any failure while setting values is logged and gives -1 without the
        /// update click.
        /// </summary>
        private int ProccessStepIIbCard03(clAA63 m_pre)
        {           
            String script = "";
            clickElement("#step2_uwtContainertd2");
           
            waitMore.Until(d => d.FindElements(By.Id("loadingInfo")).FirstOrDefault().Displayed == false);
            mDelay(m_pre.mSpeed);
            clickElement("#dataTable tbody button");
            try
            {
                script = setValueOfElement("#editTable .CNT_LegalTypeOnSubmitID select", m_pre.Step02.itm02b.card03.CNT_LegalTypeOnSubmitID);
                js.ExecuteScript(script);
                script = setValueOfElement("#editTable .CNT_NameAfterChange input", m_pre.Step02.itm02b.card03.CNT_NameAfterChange);
                js.ExecuteScript(script);
                script = setValueOfElement("#editTable .CNT_Amoives input", m_pre.Step02.itm02b.card03.CNT_Amoives);
                js.ExecuteScript(script);
                script = setValueOfElement("#editTable .CNT_CountryOfResidence input", m_pre.Step02.itm02b.card03.CNT_CountryOfResidence);
                js.ExecuteScript(script);
                script = setValueOfElement("#editTable .CNT_StakodDescription input", m_pre.Step02.itm02b.card03.CNT_StakodDescription);
                js.ExecuteScript(script);
                script = setValueOfElement("#editTable .CNT_ActivitySectorTypeID input", m_pre.Step02.itm02b.card03.CNT_ActivitySectorTypeID);
                js.ExecuteScript(script);
                script = setValueOfElement("#editTable .CNT_ProductiveYears input", m_pre.Step02.itm02b.card03.CNT_ProductiveYears);
                js.ExecuteScript(script);
                script = setValueOfElement("#editTable .CNT_OtherLegalType select", m_pre.Step02.itm02b.card03.CNT_OtherLegalType);
                js.ExecuteScript(script);
                script = setValueOfElement("#editTable .CNT_KyklosErgasionN1 input", m_pre.Step02.itm02b.card03.CNT_KyklosErgasionN1);
                js.ExecuteScript(script);
                script = setValueOfElement("#editTable .CNT_KyklosErgasionN2 input", m_pre.Step02.itm02b.card03.CNT_KyklosErgasionN2);
                js.ExecuteScript(script);
                script = setValueOfElement("#editTable .CNT_KerdiProForonN1 input", m_pre.Step02.itm02b.card03.CNT_KerdiProForonN1);
                js.ExecuteScript(script);
                script = setValueOfElement("#editTable .CNT_TaxAuthority input", m_pre.Step02.itm02b.card03.CNT_TaxAuthority);
                js.ExecuteScript(script);
            }
            catch (Exception ex)
            {
                mlog(ex.Message);
                return -1;
            }            
            mDelay(m_pre.mSpeed);
            clickElement("#editTable .update-button button");

            return 0;
        }

        /// <summary>
        /// Switches to tab td3 and fills the first row with the single card04 record; it follows
        /// the same open, set, pause and update sequence and has the same -1 rule as card03.
        /// </summary>
        private int ProccessStepIIbCard04(clAA63 m_pre)
        {            
            String script = "";

            clickElement("#step2_uwtContainertd3");           
            waitMore.Until(d => d.FindElements(By.Id("loadingInfo")).FirstOrDefault().Displayed == false);
            mDelay(m_pre.mSpeed);
            clickElement("#dataTable tbody button");
            try
            {
                script = setValueOfElement("#editTable .CI_LastName input", m_pre.Step02.itm02b.card04.CI_LastName);
                js.ExecuteScript(script);
                script = setValueOfElement("#editTable .CI_FirstName input", m_pre.Step02.itm02b.card04.CI_FirstName);
                js.ExecuteScript(script);
                script = setValueOfElement("#editTable .CI_Reserved1 input", m_pre.Step02.itm02b.card04.CI_Reserved1);
                js.ExecuteScript(script);
                script = setValueOfElement("#editTable .CI_TaxCode input", m_pre.Step02.itm02b.card04.CI_TaxCode);
                js.ExecuteScript(script);
                script = setValueOfElement("#editTable .CI_MobilePhone select", m_pre.Step02.itm02b.card04.CI_MobilePhone);
                js.ExecuteScript(script);
                script = setValueOfElement("#editTable .CI_AdtOrPassportCountry select", m_pre.Step02.itm02b.card04.CI_AdtOrPassportCountry);
                js.ExecuteScript(script);
                script = setValueOfElement("#editTable .CI_Fax_1 select", m_pre.Step02.itm02b.card04.CI_Fax_1);
                js.ExecuteScript(script);
                script = setValueOfElement("#editTable .CI_Phone_1 select", m_pre.Step02.itm02b.card04.CI_Phone_1);
                js.ExecuteScript(script);
                script = setValueOfElement("#editTable .CI_Address select", m_pre.Step02.itm02b.card04.CI_Address);
                js.ExecuteScript(script);
            }
            catch (Exception ex)
            {
                mlog(ex.Message);
                return -1;
            }            
            
            mDelay(m_pre.mSpeed);
            clickElement("#editTable .update-button button");

            return 0;
        }

        /// <summary>
        /// Switches to tab td4 and edits the first row with the three card05 values, returning -1
        /// on a failed script and 0 after the update click.
        /// </summary>
        private int ProccessStepIIbCard05(clAA63 m_pre)
        {            
            String script = "";            

            clickElement("#step2_uwtContainertd4");
            waitMore.Until(d => d.FindElements(By.Id("loadingInfo")).FirstOrDefault().Displayed == false);
            mDelay(m_pre.mSpeed);
            clickElement("#dataTable tbody button");
            try
            {
                script = setValueOfElement("#editTable .IntVal1 select", m_pre.Step02.itm02b.card05.IntVal1);
                js.ExecuteScript(script);
                script = setValueOfElement("#editTable .Comments2 input", m_pre.Step02.itm02b.card05.Comments2);
                js.ExecuteScript(script);
                script = setValueOfElement("#editTable .IntVal3 select", m_pre.Step02.itm02b.card05.IntVal3);
                js.ExecuteScript(script);
            }
            catch (Exception ex)
            {
                mlog(ex.Message);
                return -1;
            }
            mDelay(m_pre.mSpeed);
            clickElement("#editTable .update-button button");

            return 0;
        }

        /// <summary>
        /// Fills the single row of sub-step step3, which the caller has already moved to. It waits
        /// for loading itself before opening the first row, then sets ten fields and clicks update;
        /// any failure is logged and gives -1.
        /// </summary>
        private int ProccessStepIIc(clAA63 m_pre)
        {            
            String script = "";
            waitMore.Until(d => d.FindElements(By.Id("loadingInfo")).FirstOrDefault().Displayed == false);
            mDelay(m_pre.mSpeed);
            clickElement("#dataTable tbody button");
            try
            {
                script = setValueOfElement("#editTable .CI_LastName input", m_pre.Step02.itm02c.CI_LastName);
                js.ExecuteScript(script);
                script = setValueOfElement("#editTable .CI_FirstName input", m_pre.Step02.itm02c.CI_FirstName);
                js.ExecuteScript(script);
                script = setValueOfElement("#editTable .CI_IdentityDoc select", m_pre.Step02.itm02c.CI_IdentityDoc);
                js.ExecuteScript(script);
                script = setValueOfElement("#editTable .CI_AdtOrPassportNo input", m_pre.Step02.itm02c.CI_AdtOrPassportNo);
                js.ExecuteScript(script);
                script = setValueOfElement("#editTable .CI_Address input", m_pre.Step02.itm02c.CI_Address);
                js.ExecuteScript(script);
                script = setValueOfElement("#editTable .CI_PostCode input", m_pre.Step02.itm02c.CI_PostCode);
                js.ExecuteScript(script);
                script = setValueOfElement("#editTable .CI_City input", m_pre.Step02.itm02c.CI_City);
                js.ExecuteScript(script);
                script = setValueOfElement("#editTable .CI_Phone_1 input", m_pre.Step02.itm02c.CI_Phone_1);
                js.ExecuteScript(script);
                script = setValueOfElement("#editTable .CI_MobilePhone input", m_pre.Step02.itm02c.CI_MobilePhone);
                js.ExecuteScript(script);
                script = setValueOfElement("#editTable .CI_Email_1 input", m_pre.Step02.itm02c.CI_Email_1);
                js.ExecuteScript(script);
            }
            catch (Exception ex)
            {
                mlog(ex.Message);
                return -1;
            }
            
            mDelay(m_pre.mSpeed);
            clickElement("#editTable .update-button button");

            return 0;
        }

        /// <summary>
        /// Selects the next wizard step by its link text. For itm02 it moves to sub-step step42 and
        /// fills up to four list cards; for itm03 it moves to step5 and fills cards 02 and 03.
        /// Returns -1 at the first negative card, otherwise clicks #naviImage1 and returns 0.
        /// </summary>
        private int ProccessStepIII(clAA63 m_pre)
        {           
            clickStep("ΣΤΟΙΧΕΙΑ ΓΕΩΡΓΙΚΗΣ ΕΚΜΕΤΑΛΛΕΥΣΗΣ (ΑΡΧΙΚΗ ΚΑΙ ΜΕΛΛΟΝΤΙΚΗ ΚΑΤΑΣΤΑΣΗ)");

            if (m_pre.Step03.itm02 != null)
            {
                waitMore.Until(d => d.FindElements(By.Id("loadingInfo")).FirstOrDefault().Displayed == false);
                mDelay(m_pre.mSpeed);
                String script = "javascript:wizardMoveTo('step42');";
                js.ExecuteScript(script);
                mDelay(m_pre.mSpeed);

                if (m_pre.Step03.itm02.card01 != null)
                {
                    if (ProccessStepIIICard01(m_pre) < 0)
                    {
                        return -1;
                    }
                }
                if (m_pre.Step03.itm02.card02 != null)
                {
                    if (ProccessStepIIICard02(m_pre) < 0)
                    {
                        return -1;
                    }
                }
                if (m_pre.Step03.itm02.card03 != null)
                {
                    if (ProccessStepIIICard03(m_pre) < 0)
                    {
                        return -1;
                    }
                }
                if (m_pre.Step03.itm02.card04 != null)
                {
                    if (ProccessStepIIICard04(m_pre) < 0)
                    {
                        return -1;
                    }
                }
            }

            if (m_pre.Step03.itm03 != null)
            {
                waitMore.Until(d => d.FindElements(By.Id("loadingInfo")).FirstOrDefault().Displayed == false);
                mDelay(m_pre.mSpeed);
                String script = "javascript:wizardMoveTo('step5');";
                js.ExecuteScript(script);
                mDelay(m_pre.mSpeed);

                if (m_pre.Step03.itm03.card02 != null)
                {
                    if (ProccessStepIIIbCard02(m_pre) < 0)
                    {
                        return -1;
                    }
                }

                if (m_pre.Step03.itm03.card03 != null)
                {
                    if (ProccessStepIIIbCard03(m_pre) < 0)
                    {
                        return -1;
                    }
                }
            }

            clickElement("#naviImage1");
            return 0;
        }

        /// <summary>
        /// Adds one new row per card01 entry on tab td0 of step42, writes its fields and clicks
        /// update. The try covers the whole loop, so a failure on one entry returns -1 with the
        /// earlier entries already updated and the failing row left open. An empty list adds no
        /// rows and returns 0.
        /// </summary>
        private int ProccessStepIIICard01(clAA63 m_pre)
        {
            String script = "";
            clickElement("#step42_uwtContainertd0");
            waitMore.Until(d => d.FindElements(By.Id("loadingInfo")).FirstOrDefault().Displayed == false);
            mDelay(m_pre.mSpeed);

            try
            {
                foreach (var item in m_pre.Step03.itm02.card01)
                {
                    // Here the pause comes before each add click; cards 02 to 04 pause after it
                    // instead.
                    mDelay(m_pre.mSpeed);
                    clickElement("#addNewRow .addnew-button button");                
                    script = setValueOfElement("#editTable .AA input", item.AA);
                    js.ExecuteScript(script);
                    script = setValueOfElement("#editTable .MapCode input", item.MapCode);
                    js.ExecuteScript(script);
                    script = setValueOfElement("#editTable .Location select", item.Location);
                    js.ExecuteScript(script);
                    script = setValueOfElement("#editTable .GenCode select", item.GenCode);
                    js.ExecuteScript(script);
                    script = setValueOfElement("#editTable .Code select", item.Code);
                    js.ExecuteScript(script);
                    script = setValueOfElement("#editTable .Surface input", item.Surface);
                    js.ExecuteScript(script);
                    script = setValueOfElement("#editTable .NewCaltivation input", item.NewCaltivation);
                    js.ExecuteScript(script);
                    script = setValueOfElement("#editTable .CaltivatedPct input", item.CaltivatedPct);
                    js.ExecuteScript(script);

                    script = setValueOfElement("#editTable .Ownership select", item.Ownership);
                    js.ExecuteScript(script);
                    script = setValueOfElement("#editTable .OwnershipPct input", item.OwnershipPct);
                    js.ExecuteScript(script);
                    script = setValueOfElement("#editTable .ProductionType select", item.ProductionType);
                    js.ExecuteScript(script);
                    script = setValueOfElement("#editTable .ProductionMethod select", item.ProductionMethod);
                    js.ExecuteScript(script);
                    mDelay(m_pre.mSpeed);
                    clickElement("#editTable .update-button button");               
                }
            }
            catch (Exception ex)
            {
                mlog(ex.Message);
                return -1;
            }                

            return 0;
        }

        /// <summary>
        /// Same row-per-entry pattern on tab td1. A log line before each field shows in the log
        /// which property was being set when a script failed.
        /// </summary>
        private int ProccessStepIIICard02(clAA63 m_pre)
        {            
            String script = "";
            clickElement("#step42_uwtContainertd1");
            waitMore.Until(d => d.FindElements(By.Id("loadingInfo")).FirstOrDefault().Displayed == false);
            mDelay(m_pre.mSpeed);
            try
            {
                foreach (var item in m_pre.Step03.itm02.card02)
                {
                    clickElement("#addNewRow .addnew-button button");
                    mDelay(m_pre.mSpeed);
                    mlog("Logging property -> AA");
                    script = setValueOfElement("#editTable .AA input", item.AA);
                    js.ExecuteScript(script);
                    mlog("Logging property -> FarmCode");
                    script = setValueOfElement("#editTable .FarmCode input", item.FarmCode);
                    js.ExecuteScript(script);

                    mlog("Logging property -> Location");
                    script = setValueOfElement("#editTable .Location select", item.Location);
                    js.ExecuteScript(script);
                    mlog("Logging property -> GenCode");
                    script = setValueOfElement("#editTable .GenCode select", item.GenCode);
                    js.ExecuteScript(script);
                    mlog("Logging property -> Code");
                    script = setValueOfElement("#editTable .Code select", item.Code);
                    js.ExecuteScript(script);
                    mlog("Logging property -> CattleCount");
                    script = setValueOfElement("#editTable .CattleCount input", item.CattleCount);
                    js.ExecuteScript(script);
                    mlog("Logging property -> Ownership");
                    script = setValueOfElement("#editTable .Ownership select", item.Ownership);
                    js.ExecuteScript(script);
                    mlog("Logging property -> ProductionType");
                    script = setValueOfElement("#editTable .ProductionType select", item.ProductionType);
                    js.ExecuteScript(script);
                    mlog("Logging property -> ProductionMethod");
                    script = setValueOfElement("#editTable .ProductionMethod select", item.ProductionMethod);
                    js.ExecuteScript(script);
                    clickElement("#editTable .update-button button");               
                }
            }
            catch (Exception ex)
            {
                mlog(ex.Message);
                return -1;
            }
            // The pause comes once after the whole list, not between rows.
            mDelay(m_pre.mSpeed);

            return 0;
        }

        /// <summary>
        /// Tab td2 of step42 with the same field set and logging as card02; each entry adds a row,
        /// and the first failure returns -1.
        /// </summary>
        private int ProccessStepIIICard03(clAA63 m_pre)
        {
            String script = "";
            clickElement("#step42_uwtContainertd2");
            waitMore.Until(d => d.FindElements(By.Id("loadingInfo")).FirstOrDefault().Displayed == false);
            mDelay(m_pre.mSpeed);
            try
            {
                foreach (var item in m_pre.Step03.itm02.card03)
                {
                    clickElement("#addNewRow .addnew-button button");
                    mDelay(m_pre.mSpeed);
                    mlog("Logging property -> AA");
                    script = setValueOfElement("#editTable .AA input", item.AA);
                    js.ExecuteScript(script);
                    mlog("Logging property -> FarmCode");
                    script = setValueOfElement("#editTable .FarmCode input", item.FarmCode);
                    js.ExecuteScript(script);
                    mlog("Logging property -> Location");
                    script = setValueOfElement("#editTable .Location select", item.Location);
                    js.ExecuteScript(script);
                    mlog("Logging property -> GenCode");
                    script = setValueOfElement("#editTable .GenCode select", item.GenCode);
                    js.ExecuteScript(script);
                    mlog("Logging property -> Code");
                    script = setValueOfElement("#editTable .Code select", item.Code);
                    js.ExecuteScript(script);
                    mlog("Logging property -> CattleCount");
                    script = setValueOfElement("#editTable .CattleCount input", item.CattleCount);
                    js.ExecuteScript(script);
                    mlog("Logging property -> Ownership");
                    script = setValueOfElement("#editTable .Ownership select", item.Ownership);
                    js.ExecuteScript(script);
                    mlog("Logging property -> ProductionType");
                    script = setValueOfElement("#editTable .ProductionType select", item.ProductionType);
                    js.ExecuteScript(script);
                    mlog("Logging property -> ProductionMethod");
                    script = setValueOfElement("#editTable .ProductionMethod select", item.ProductionMethod);
                    js.ExecuteScript(script);
                    clickElement("#editTable .update-button button");
                }
            }
            catch (Exception ex)
            {
                mlog(ex.Message);
                return -1;
            }
            mDelay(m_pre.mSpeed);

            return 0;

        }

        /// <summary>
        /// Tab td3 of step42 with the same field set as cards 02 and 03, one new row per entry of
        /// card04.
        /// </summary>
        private int ProccessStepIIICard04(clAA63 m_pre)
        {
            String script = "";
            clickElement("#step42_uwtContainertd3");
            waitMore.Until(d => d.FindElements(By.Id("loadingInfo")).FirstOrDefault().Displayed == false);
            mDelay(m_pre.mSpeed);
            try
            {
                foreach (var item in m_pre.Step03.itm02.card04)
                {
                    clickElement("#addNewRow .addnew-button button");
                    mDelay(m_pre.mSpeed);
                    mlog("Logging property -> AA");
                    script = setValueOfElement("#editTable .AA input", item.AA);
                    js.ExecuteScript(script);
                    mlog("Logging property -> FarmCode");
                    script = setValueOfElement("#editTable .FarmCode input", item.FarmCode);
                    js.ExecuteScript(script);
                    mlog("Logging property -> Location");
                    script = setValueOfElement("#editTable .Location select", item.Location);
                    js.ExecuteScript(script);
                    mlog("Logging property -> GenCode");
                    script = setValueOfElement("#editTable .GenCode select", item.GenCode);
                    js.ExecuteScript(script);
                    mlog("Logging property -> Code");
                    script = setValueOfElement("#editTable .Code select", item.Code);
                    js.ExecuteScript(script);
                    mlog("Logging property -> CattleCount");
                    script = setValueOfElement("#editTable .CattleCount input", item.CattleCount);
                    js.ExecuteScript(script);
                    mlog("Logging property -> Ownership");
                    script = setValueOfElement("#editTable .Ownership select", item.Ownership);
                    js.ExecuteScript(script);
                    mlog("Logging property -> ProductionType");
                    script = setValueOfElement("#editTable .ProductionType select", item.ProductionType);
                    js.ExecuteScript(script);
                    mlog("Logging property -> ProductionMethod");
                    script = setValueOfElement("#editTable .ProductionMethod select", item.ProductionMethod);
                    js.ExecuteScript(script);
                    clickElement("#editTable .update-button button");
                }
            }
            catch (Exception ex)
            {
                mlog(ex.Message);
                return -1;
            }                
            mDelay(m_pre.mSpeed);

            return 0;

        }

        /// <summary>
        /// Tab td1 of step5: one new row per card02 entry of itm03. Comments3 and Comments6 are
        /// written to textareas, and the other values to inputs or selects.
        /// </summary>
        private int ProccessStepIIIbCard02(clAA63 m_pre)
        {          
            String script = "";
            clickElement("#step5_uwtContainertd1");
            waitMore.Until(d => d.FindElements(By.Id("loadingInfo")).FirstOrDefault().Displayed == false);
            mDelay(m_pre.mSpeed);
            try
            {
                foreach (var item in m_pre.Step03.itm03.card02)
                {
                    clickElement("#addNewRow .addnew-button button");
                    mDelay(m_pre.mSpeed);
                    mlog("Logging property -> IntVal1");
                    script = setValueOfElement("#editTable .IntVal1 select", item.IntVal1);
                    js.ExecuteScript(script);
                    mlog("Logging property -> IntVal2");
                    script = setValueOfElement("#editTable .IntVal2 select", item.IntVal2);
                    js.ExecuteScript(script);
                    mlog("Logging property -> Comments2");
                    script = setValueOfElement("#editTable .Comments2 input", item.Comments2);
                    js.ExecuteScript(script);
                    mlog("Logging property -> Comments3");
                    script = setValueOfElement("#editTable .Comments3 textarea", item.Comments3);
                    js.ExecuteScript(script);
                    mlog("Logging property -> IntVal4");
                    script = setValueOfElement("#editTable .IntVal4 select", item.IntVal4);
                    js.ExecuteScript(script);
                    mlog("Logging property -> Comments5");
                    script = setValueOfElement("#editTable .Comments5 input", item.Comments5);
                    js.ExecuteScript(script);
                    mlog("Logging property -> Comments6");
                    script = setValueOfElement("#editTable .Comments6 textarea", item.Comments6);
                    js.ExecuteScript(script);
                    clickElement("#editTable .update-button button");
                }
            }
            catch (Exception ex)
            {
                mlog(ex.Message);
                return -1;
            }
            mDelay(m_pre.mSpeed);
            return 0;
        }

        /// <summary>
        /// Tab td2 of step5: one new row per card03 entry with four comment fields, the last two of
        /// them textareas.
        /// </summary>
        private int ProccessStepIIIbCard03(clAA63 m_pre)
        {
            String script = "";
            clickElement("#step5_uwtContainertd2");
            waitMore.Until(d => d.FindElements(By.Id("loadingInfo")).FirstOrDefault().Displayed == false);
            mDelay(m_pre.mSpeed);
            try
            {
                foreach (var item in m_pre.Step03.itm03.card03)
                {
                    clickElement("#addNewRow .addnew-button button");
                    mDelay(m_pre.mSpeed);
                    mlog("Logging property -> Comments1");
                    script = setValueOfElement("#editTable .Comments1 input", item.Comments1);
                    js.ExecuteScript(script);
                    mlog("Logging property -> Comments2");
                    script = setValueOfElement("#editTable .Comments2 input", item.Comments2);
                    js.ExecuteScript(script);
                    mlog("Logging property -> Comments3");
                    script = setValueOfElement("#editTable .Comments3 textarea", item.Comments3);
                    js.ExecuteScript(script);
                    mlog("Logging property -> Comments4");
                    script = setValueOfElement("#editTable .Comments4 textarea", item.Comments4);
                    js.ExecuteScript(script);
                    clickElement("#editTable .update-button button");
                }
            }
            catch (Exception ex)
            {
                mlog(ex.Message);
                return -1;
            }
            mDelay(m_pre.mSpeed);
            return 0;
        }

        /// <summary>
        /// Selects the next wizard step by link text and fills three sub-steps: step6 with cards 01
        /// to 07 of itm01, step7 with cards 01 and 03 of itm02, and step8 with the single itm03
        /// record. Each present part waits for the loading indicator before its move. The first
        /// negative result returns -1; otherwise #naviImage1 is clicked and 0 is returned.
        /// </summary>
        private int ProccessStepIV(clAA63 m_pre)
        {           
            clickStep("ΣΤΟΙΧΕΙΑ ΕΠΙΧΕΙΡΗΜΑΤΙΚΟΥ ΣΧΕΔΙΟΥ");

            if (m_pre.Step04.itm01 != null)
            {                
                waitMore.Until(d => d.FindElements(By.Id("loadingInfo")).FirstOrDefault().Displayed == false);
                mDelay(m_pre.mSpeed);
                String script = "javascript:wizardMoveTo('step6');";
                js.ExecuteScript(script);
                mDelay(m_pre.mSpeed);
                if (m_pre.Step04.itm01.card01 != null)
                {
                    if (ProccessStepIVaCard01(m_pre) < 0)
                    {
                        return -1;
                    }
                }
                if (m_pre.Step04.itm01.card02 != null)
                {
                    if (ProccessStepIVaCard02(m_pre) < 0)
                    {
                        return -1;
                    }
                }
                if (m_pre.Step04.itm01.card03 != null)
                {
                    if (ProccessStepIVaCard03(m_pre) < 0)
                    {
                        return -1;
                    }
                }
                if (m_pre.Step04.itm01.card04 != null)
                {
                    if (ProccessStepIVaCard04(m_pre) < 0)
                    {
                        return -1;
                    }
                }
                if (m_pre.Step04.itm01.card05 != null)
                {
                    if (ProccessStepIVaCard05(m_pre) < 0)
                    {
                        return -1;
                    }
                }
                if (m_pre.Step04.itm01.card06 != null)
                {
                    if (ProccessStepIVaCard06(m_pre) < 0)
                    {
                        return -1;
                    }
                }
                if (m_pre.Step04.itm01.card07 != null)
                {
                    if (ProccessStepIVaCard07(m_pre) < 0)
                    {
                        return -1;
                    }
                }
            }
            

            if (m_pre.Step04.itm02 != null)
            {
                waitMore.Until(d => d.FindElements(By.Id("loadingInfo")).FirstOrDefault().Displayed == false);
                mDelay(m_pre.mSpeed);
                String script = "javascript:wizardMoveTo('step7');";
                js.ExecuteScript(script);
                mDelay(m_pre.mSpeed);
                if (m_pre.Step04.itm02.card01 != null)
                {
                    if (ProccessStepIVbCard01(m_pre) < 0)
                    {
                        return -1;
                    }
                }
                
                if (m_pre.Step04.itm02.card03 != null)
                {
                    if (ProccessStepIVbCard03(m_pre) < 0)
                    {
                        return -1;
                    }
                }

            }

            if (m_pre.Step04.itm03 != null)
            {
                waitMore.Until(d => d.FindElements(By.Id("loadingInfo")).FirstOrDefault().Displayed == false);
                mDelay(m_pre.mSpeed);
                String script = "javascript:wizardMoveTo('step8');";
                js.ExecuteScript(script);
                mDelay(m_pre.mSpeed);
                if (ProccessStepIVc(m_pre) < 0)
                {
                    return -1;
                }
            }

            clickElement("#naviImage1");
            return 0;
        }

        /// <summary>
        /// Writes a single record into four textareas of the first row. It clicks no tab and works
        /// on the table shown right after the move to step6, waiting for loading to end first.
        /// </summary>
        private int ProccessStepIVaCard01(clAA63 m_pre)
        {
            String script = "";
            waitMore.Until(d => d.FindElements(By.Id("loadingInfo")).FirstOrDefault().Displayed == false);
            mDelay(m_pre.mSpeed);
            
            try
            {
                var item = m_pre.Step04.itm01.card01;
                clickElement("#dataTable tbody button");
                mDelay(m_pre.mSpeed);

                mlog("Logging property -> Comments1");
                script = setValueOfElement("#editTable .Comments1 textarea", item.Comments1);
                js.ExecuteScript(script);
                mlog("Logging property -> Comments2");
                script = setValueOfElement("#editTable .Comments2 textarea", item.Comments2);
                js.ExecuteScript(script);
                mlog("Logging property -> Comments3");
                script = setValueOfElement("#editTable .Comments3 textarea", item.Comments3);
                js.ExecuteScript(script);
                mlog("Logging property -> Comments4");
                script = setValueOfElement("#editTable .Comments4 textarea", item.Comments4);
                js.ExecuteScript(script);

                clickElement("#editTable .update-button button");

            }
            catch (Exception ex)
            {
                mlog(ex.Message);
                return -1;
            }
      
            mDelay(m_pre.mSpeed);
            return 0;
        }

        /// <summary>
        /// On tab td1, each entry adds a row, sets Comments1 and picks a choice by clicking an
        /// element whose id joins IntVal1 and the entry's value.
        /// </summary>
        private int ProccessStepIVaCard02(clAA63 m_pre)
        {            
            String script = "";            
            clickElement("#step6_uwtContainertd1");
            waitMore.Until(d => d.FindElements(By.Id("loadingInfo")).FirstOrDefault().Displayed == false);
            mDelay(m_pre.mSpeed);
            mDelay(m_pre.mSpeed);
            try
            {
                foreach (var item in m_pre.Step04.itm01.card02)
                {
                    clickElement("#addNewRow .addnew-button button");
                    mDelay(m_pre.mSpeed);
                    mlog("Logging property -> Comments1");
                    script = setValueOfElement("#editTable .Comments1 input", item.Comments1);
                    js.ExecuteScript(script);
                    mlog("Logging property -> IntVal1");
                    // The choice is clicked, not set. An IntVal1 of 2 targets #editTable
                    // #IntVal12, while a value with no matching id, or a null value, fails here
                    // and gives -1.
                    clickElement("#editTable #IntVal1" + item.IntVal1.ToString());

                    clickElement("#editTable .update-button button");
                }
            }
            catch (Exception ex)
            {
                mlog(ex.Message);
                return -1;
            }
            mDelay(m_pre.mSpeed);
            return 0;
        }

        /// <summary>
        /// On tab td2, besides the loading wait, it waits until the first add-new button is
        /// displayed before adding one row per entry.
        /// </summary>
        private int ProccessStepIVaCard03(clAA63 m_pre)
        {            
            String script = "";
            clickElement("#step6_uwtContainertd2");
            waitMore.Until(d => d.FindElements(By.Id("loadingInfo")).FirstOrDefault().Displayed == false);
            // Both the element of class addnew-button and the button inside it must exist; until
            // then the null from FirstOrDefault is ignored and the wait polls again.
            waitMore.Until(d => d.FindElements(By.ClassName("addnew-button")).FirstOrDefault()
            .FindElements(By.TagName("button")).FirstOrDefault().Displayed == true);
            mDelay(m_pre.mSpeed);
            try
            {
                foreach (var item in m_pre.Step04.itm01.card03)
                {
                    clickElement("#addNewRow .addnew-button button");
                    mDelay(m_pre.mSpeed);
                    mlog("Logging property -> ExtraType");
                    script = setValueOfElement("#editTable .ExtraType select", item.ExtraType);
                    js.ExecuteScript(script);
                    mlog("Logging property -> Amount1");
                    script = setValueOfElement("#editTable .Amount1 input", item.Amount1);
                    js.ExecuteScript(script);
                    mlog("Logging property -> Description");
                    script = setValueOfElement("#editTable .Description textarea", item.Description);
                    js.ExecuteScript(script);
                    mlog("Logging property -> Category");
                    // Category is picked the same way as IntVal1 in card02: a Category of 1 clicks
                    // #editTable #Category1.
                    clickElement("#editTable #Category" + item.Category.ToString());
                    clickElement("#editTable .update-button button");
                }
            }
            catch (Exception ex)
            {
                mlog(ex.Message);
                return -1;
            }
            mDelay(m_pre.mSpeed);
            return 0;
        }

        /// <summary>
        /// On tab td3, writes the single card04 record of six selects and two inputs into the first
        /// row, then clicks update; a failure gives -1.
        /// </summary>
        private int ProccessStepIVaCard04(clAA63 m_pre)
        {
            String script = "";            
            clickElement("#step6_uwtContainertd3");
            waitMore.Until(d => d.FindElements(By.Id("loadingInfo")).FirstOrDefault().Displayed == false);
            mDelay(m_pre.mSpeed);
            
            try
            {
                var item = m_pre.Step04.itm01.card04;
                clickElement("#dataTable tbody button");
                mDelay(m_pre.mSpeed);
                mlog("Logging property -> IntVal1");
                script = setValueOfElement("#editTable .IntVal1 select", item.IntVal1);
                js.ExecuteScript(script);
                mlog("Logging property -> IntVal2");
                script = setValueOfElement("#editTable .IntVal2 select", item.IntVal2);
                js.ExecuteScript(script);
                mlog("Logging property -> IntVal3");
                script = setValueOfElement("#editTable .IntVal3 select", item.IntVal3);
                js.ExecuteScript(script);
                mlog("Logging property -> IntVal4");
                script = setValueOfElement("#editTable .IntVal4 select", item.IntVal4);
                js.ExecuteScript(script);
                mlog("Logging property -> IntVal5");
                script = setValueOfElement("#editTable .IntVal5 select", item.IntVal5);
                js.ExecuteScript(script);
                mlog("Logging property -> Comments5");
                script = setValueOfElement("#editTable .Comments5 input", item.Comments5);
                js.ExecuteScript(script);
                mlog("Logging property -> IntVal6");
                script = setValueOfElement("#editTable .IntVal6 select", item.IntVal6);
                js.ExecuteScript(script);
                mlog("Logging property -> Comments7");
                script = setValueOfElement("#editTable .Comments7 input", item.Comments7);
                js.ExecuteScript(script);
                clickElement("#editTable .update-button button");
            }
            catch (Exception ex)
            {
                mlog(ex.Message);
                return -1;
            }
            
            mDelay(m_pre.mSpeed);
            return 0;
        }

        /// <summary>
        /// On tab td4, clicks the first row's button once before the loop, then adds one row per
        /// entry with a select, two inputs and two date inputs.
        /// </summary>
        private int ProccessStepIVaCard05(clAA63 m_pre)
        {            
            String script = "";
            clickElement("#step6_uwtContainertd4");
            waitMore.Until(d => d.FindElements(By.Id("loadingInfo")).FirstOrDefault().Displayed == false);
            mDelay(m_pre.mSpeed);
            clickElement("#dataTable tbody button");
            try
            {
                foreach (var item in m_pre.Step04.itm01.card05)
                {
                    clickElement("#addNewRow .addnew-button button");
                    mDelay(m_pre.mSpeed);
                    mlog("Logging property -> IntVal1");
                    script = setValueOfElement("#editTable .IntVal1 select", item.IntVal1);
                    js.ExecuteScript(script);
                    mlog("Logging property -> Comments1");
                    script = setValueOfElement("#editTable .Comments1 input", item.Comments1);
                    js.ExecuteScript(script);
                    mlog("Logging property -> DateVal1");
                    script = setValueOfElement("#editTable .DateVal1 input", item.DateVal1);
                    js.ExecuteScript(script);
                    mlog("Logging property -> Comments2");
                    script = setValueOfElement("#editTable .Comments2 input", item.Comments2);
                    js.ExecuteScript(script);
                    mlog("Logging property -> DateVal2");
                    script = setValueOfElement("#editTable .DateVal2 input", item.DateVal2);
                    js.ExecuteScript(script);
                    clickElement("#editTable .update-button button");
                }
            }
            catch (Exception ex)
            {
                mlog(ex.Message);
                return -1;
            }
            mDelay(m_pre.mSpeed);
            return 0;
        }

        /// <summary>
        /// On tab td5, clicks the first row's button once, then for each entry adds a row, sets the
        /// IntVal1 select and picks IntVal2 by clicking the id formed from IntVal2 and the value.
        /// </summary>
        private int ProccessStepIVaCard06(clAA63 m_pre)
        {            
            String script = "";            
            clickElement("#step6_uwtContainertd5");
            waitMore.Until(d => d.FindElements(By.Id("loadingInfo")).FirstOrDefault().Displayed == false);
            mDelay(m_pre.mSpeed);
            clickElement("#dataTable tbody button");
            try
            {
                foreach (var item in m_pre.Step04.itm01.card06)
                {
                    clickElement("#addNewRow .addnew-button button");
                    mDelay(m_pre.mSpeed);
                    mlog("Logging property -> IntVal1");
                    script = setValueOfElement("#editTable .IntVal1 select", item.IntVal1);
                    js.ExecuteScript(script);
                    mlog("Logging property -> IntVal2");
                    // An IntVal2 of 3 clicks #editTable #IntVal23.
                    clickElement("#editTable #IntVal2" + item.IntVal2.ToString());
                    clickElement("#editTable .update-button button");
                }
            }
            catch (Exception ex)
            {
                mlog(ex.Message);
                return -1;
            }
            mDelay(m_pre.mSpeed);
            return 0;
        }

        /// <summary>
        /// On tab td6, clicks the first row's button once, then adds one row per entry with a type
        /// select and an amount.
        /// </summary>
        private int ProccessStepIVaCard07(clAA63 m_pre)
        {            
            String script = "";            
            clickElement("#step6_uwtContainertd6");
            waitMore.Until(d => d.FindElements(By.Id("loadingInfo")).FirstOrDefault().Displayed == false);
            mDelay(m_pre.mSpeed);
            clickElement("#dataTable tbody button");
            try
            {
                foreach (var item in m_pre.Step04.itm01.card07)
                {
                    clickElement("#addNewRow .addnew-button button");
                    mDelay(m_pre.mSpeed);
                    mlog("Logging property -> ExtraType");
                    script = setValueOfElement("#editTable .ExtraType select", item.ExtraType);
                    js.ExecuteScript(script);
                    mlog("Logging property -> Amount1");
                    script = setValueOfElement("#editTable .Amount1 input", item.Amount1);
                    js.ExecuteScript(script);
                    clickElement("#editTable .update-button button");
                }
            }
            catch (Exception ex)
            {
                mlog(ex.Message);
                return -1;
            }
            mDelay(m_pre.mSpeed);
            return 0;
        }

        /// <summary>
        /// On tab td0 of step7, waits for the add-new button to show, clicks the first row's
        /// button, then adds one row per entry with two selects, a textarea and a value input.
        /// </summary>
        private int ProccessStepIVbCard01(clAA63 m_pre)
        {
            String script = "";
            clickElement("#step7_uwtContainertd0");
            waitMore.Until(d => d.FindElements(By.Id("loadingInfo")).FirstOrDefault().Displayed == false);
            waitMore.Until(d => d.FindElements(By.ClassName("addnew-button")).FirstOrDefault()
            .FindElements(By.TagName("button")).FirstOrDefault().Displayed == true);
            mDelay(m_pre.mSpeed);           
            clickElement("#dataTable tbody button");
            try
            {
                foreach (var item in m_pre.Step04.itm02.card01)
                {
                    clickElement("#addNewRow .addnew-button button");
                    mDelay(m_pre.mSpeed);
                    mlog("Logging property -> CE_CallActionID");
                    script = setValueOfElement("#editTable .CE_CallActionID select", item.CE_CallActionID);
                    js.ExecuteScript(script);
                    mlog("Logging property -> CID_CallExpenseID");
                    script = setValueOfElement("#editTable .CID_CallExpenseID select", item.CID_CallExpenseID);
                    js.ExecuteScript(script);
                    mlog("Logging property -> CID_Description");
                    script = setValueOfElement("#editTable .CID_Description textarea", item.CID_Description);
                    js.ExecuteScript(script);
                    mlog("Logging property -> CID_Value");
                    script = setValueOfElement("#editTable .CID_Value input", item.CID_Value);
                    js.ExecuteScript(script);
                    clickElement("#editTable .update-button button");
                }
            }
            catch (Exception ex)
            {
                mlog(ex.Message);
                return -1;
            }
            mDelay(m_pre.mSpeed);
            return 0;
        }

        /// <summary>
        /// On tab td2 of step7, the same sequence as card01 of itm02, with three fields per new
        /// row.
        /// </summary>
        private int ProccessStepIVbCard03(clAA63 m_pre)
        {
            String script = "";
            clickElement("#step7_uwtContainertd2");
            waitMore.Until(d => d.FindElements(By.Id("loadingInfo")).FirstOrDefault().Displayed == false);
            waitMore.Until(d => d.FindElements(By.ClassName("addnew-button")).FirstOrDefault()
            .FindElements(By.TagName("button")).FirstOrDefault().Displayed == true);
            mDelay(m_pre.mSpeed);
            clickElement("#dataTable tbody button");
            try
            {
                foreach (var item in m_pre.Step04.itm02.card03)
                {
                    clickElement("#addNewRow .addnew-button button");
                    mDelay(m_pre.mSpeed);
                    mlog("Logging property -> ExtraType");
                    script = setValueOfElement("#editTable .ExtraType select", item.ExtraType);
                    js.ExecuteScript(script);
                    mlog("Logging property -> Description");
                    script = setValueOfElement("#editTable .Description input", item.Description);
                    js.ExecuteScript(script);
                    mlog("Logging property -> Amount1");
                    script = setValueOfElement("#editTable .Amount1 input", item.Amount1);
                    js.ExecuteScript(script);
                    clickElement("#editTable .update-button button");
                }
            }
            catch (Exception ex)
            {
                mlog(ex.Message);
                return -1;
            }
            mDelay(m_pre.mSpeed);

            return 0;
        }

        /// <summary>
        /// Fills the single record of step8, five selects in the first row, after waiting for
        /// loading to end; any failure gives -1.
        /// </summary>
        private int ProccessStepIVc(clAA63 m_pre)
        {            
            String script = "";            
            waitMore.Until(d => d.FindElements(By.Id("loadingInfo")).FirstOrDefault().Displayed == false);
            mDelay(m_pre.mSpeed);            
            try
            {
                var item = m_pre.Step04.itm03;
                clickElement("#dataTable tbody button");
                mDelay(m_pre.mSpeed);
                mlog("Logging property -> IntVal1");
                script = setValueOfElement("#editTable .IntVal1 select", item.IntVal1);
                js.ExecuteScript(script);
                mlog("Logging property -> IntVal2");
                script = setValueOfElement("#editTable .IntVal2 select", item.IntVal2);
                js.ExecuteScript(script);
                mlog("Logging property -> IntVal3");
                script = setValueOfElement("#editTable .IntVal3 select", item.IntVal3);
                js.ExecuteScript(script);
                mlog("Logging property -> IntVal4");
                script = setValueOfElement("#editTable .IntVal4 select", item.IntVal4);
                js.ExecuteScript(script);
                mlog("Logging property -> IntVal5");
                script = setValueOfElement("#editTable .IntVal5 select", item.IntVal5);
                js.ExecuteScript(script);
                clickElement("#editTable .update-button button");
            }
            catch (Exception ex)
            {
                mlog(ex.Message);
                return -1;
            }
            mDelay(m_pre.mSpeed);

            return 0;
        }

        /// <summary>
        /// Selects the documents step by link text. For each itm05 entry it adds a row to the list
        /// view in step9, fills the row's code, description and comments, sends the file path to
        /// the row's upload input and clicks the row's insert button. Row controls carry an index
        /// in their ids, computed from cnt and rCount. It has no result value and no exception
        /// handler, so a failed wait or script throws out to the click handler.
        /// </summary>
        private void ProccessStepV(clAA63 m_pre)
        {
            clickStep("ΚΑΤΑΛΟΓΟΣ ΔΙΚΑΙΟΛΟΓΗΤΙΚΩΝ ΤΑ ΟΠΟΙΑ ΣΥΝΟΔΕΥΟΥΝ ΤΟ ΦΑΚΕΛΟ ΥΠΟΨΗΦΙΟΤΗΤΑΣ");
            String script = "";

            waitMore.Until(d=>d.FindElements(By.Id("step9_uwtContainer__ctl0_tab_1_btnAdd")).Count > 0);

            int cnt = 0;
            // rCount starts as the number of elements of class iRow already on the page, raised to
            // at least 1. It is the index the next row takes once the list already shows a row.
            int rCount = driver.FindElements(By.ClassName("iRow")).Count();
            mlog("rCount: " + rCount);
            if (rCount == 0) { rCount = 1; } 

            foreach (var item in m_pre.Step05.itm05)
            {
                // When the element ..._lRow exists, the new row takes index rCount and rCount
                // moves on; otherwise the row uses index 0. With two iRow rows and lRow present,
                // the first entry uses ctrl2 and the second ctrl3. With no rows, the first entry
                // uses ctrl0, and if lRow exists by the next pass the second uses ctrl1.
                if ( checkElementExists("step9_uwtContainer__ctl0_tab_1_myListView_lRow") )
                {
                    cnt = rCount;
                    rCount ++;
                }
                else
                {
                   cnt = 0;
                }
                mlog("new row");

                // Waits up to 30 seconds until the add button reports Enabled, then clicks it
                // through Selenium.
                wait.Until(d => d.FindElement(By.Id("step9_uwtContainer__ctl0_tab_1_btnAdd")).Enabled);
                IWebElement addButton = driver.FindElement(By.Id("step9_uwtContainer__ctl0_tab_1_btnAdd"));
                addButton.Click();
                mDelay(m_pre.mSpeed);
                mlog("Add clicked");
                mlog("Adding value -> #step9_uwtContainer__ctl0_tab_1_myListView_ctrl"+cnt+ "_cmbADS_DocumentCode");
                // The item properties are named after ctrl0, but the target ids use cnt, so the
                // same XML fields serve every row.
                script = setValueOfElement("#step9_uwtContainer__ctl0_tab_1_myListView_ctrl"+cnt+ "_cmbADS_DocumentCode", item.step9_uwtContainer__ctl0_tab_1_myListView_ctrl0_cmbADS_DocumentCode);
                js.ExecuteScript(script);
                mlog("Adding value -> #step9_uwtContainer__ctl0_tab_1_myListView_ctrl" + cnt + "_txtADS_Description");
                script = setValueOfElement("#step9_uwtContainer__ctl0_tab_1_myListView_ctrl"+cnt+ "_txtADS_Description", item.step9_uwtContainer__ctl0_tab_1_myListView_ctrl0_txtADS_Description);
                js.ExecuteScript(script);
                mlog("Adding value -> #step9_uwtContainer__ctl0_tab_1_myListView_ctrl" + cnt + "_txtADS_Comments");
                script = setValueOfElement("#step9_uwtContainer__ctl0_tab_1_myListView_ctrl"+cnt+ "_txtADS_Comments", item.step9_uwtContainer__ctl0_tab_1_myListView_ctrl0_txtADS_Comments);
                js.ExecuteScript(script);
                // Must Wait for the file object....
                waitMore.Until(d => d.FindElements(By.Id("step9_uwtContainer__ctl0_tab_1_myListView_ctrl"+cnt+ "_fileUpload")).Count() > 0);
                IWebElement inputButton = driver.FindElement(By.Id("step9_uwtContainer__ctl0_tab_1_myListView_ctrl"+cnt+"_fileUpload")); 
                // Sending a path to a file input selects that file for upload; the path is taken
                // from the settings as it stands.
                inputButton.SendKeys(item.step9_uwtContainer__ctl0_tab_1_myListView_ctrl0_fileUpload);
                mDelay(2*m_pre.mSpeed);
                /* wait until readystate is complete!!! HeHEHEHE*/
                mlog("Waiting for upload to complete");   
                // Polls document.readyState until it equals complete. ExecuteScript returns an
                // object, so Equals compares that object with the string.
                wait.Until( x=> 
                {
                    return js.ExecuteScript("return document.readyState").Equals("complete");
                });
                mlog("Should be OK!");

                mlog("#step9_uwtContainer__ctl0_tab_1_myListView_ctrl" + cnt + "_ibtnInsert");
                // Inserting row cnt commits the entry, and the following pause precedes the next
                // add.
                clickElement("#step9_uwtContainer__ctl0_tab_1_myListView_ctrl"+cnt+"_ibtnInsert");
                mDelay(m_pre.mSpeed);
                mlog("wait complete");
            }

            // Clicked after the last entry, as each step method does at its end.
            clickElement("#naviImage1");

         
        }

         /// <summary>
         /// Reads sample.xml beside the executable into clAA63. On a missing or malformed file it
         /// shows an error and asks the application to exit. A missing file gives null, and the
         /// deserialize error is rethrown, so the caller never gets a partial object.
         /// </summary>
         private clAA63 LoadSettings()
        {
            // The initial instance is replaced by the deserialized one and is returned only if
            // Deserialize succeeds.
            clAA63 clTemp = new clAA63();
            string fileContents = "";
            if (!File.Exists(Application.StartupPath + "\\sample.xml"))
            {
                string mmsg = "Δεν βρέθηκε το αρχείο sample.xml! H εφαρμογή θα τερματιστεί!";
                mlog(mmsg);
                MessageBox.Show(mmsg, "Προσοχή!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Application.Exit only queues the shutdown, so the caller is handed null and
                // stops.
                Application.Exit();
                return null;
            }

            // The whole file is read into a string first, so the file is closed before parsing
            // starts.
            using (StreamReader sr = new StreamReader(Application.StartupPath + "\\sample.xml"))
            {
                fileContents = sr.ReadToEnd();
            }

            // The serializer maps the XML elements to the public members of clAA63 by name, so
            // sample.xml must follow that type's shape.
            XmlSerializer serializer = new XmlSerializer(typeof(clAA63));

            // The using covers the whole try statement, so the reader is disposed after both
            // success and rethrow.
            using (TextReader reader = new StringReader(fileContents))
            try
            {
               clTemp = (clAA63)serializer.Deserialize(reader);
                   
            }
            catch (Exception ex)
            {
                mlog(ex.Message);
                string mmsg = "Tο αρχείο sample.xml δεν έχει την αναμενόμενη μορφή!" + Environment.NewLine + ex.Message + Environment.NewLine + "H εφαρμογή θα τερματιστεί!"; 
                MessageBox.Show(mmsg, "Προσοχή!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Application.Exit();
                throw;
            }
            return clTemp;
        }


        /// <summary>
        /// Creates the browser driver named by mBrowser, then the two waits and the script executor
        /// that every later method shares. Only the exact strings chrome and firefox select those
        /// browsers. Any other value, null included, starts Internet Explorer with a 50-second
        /// implicit wait, which makes each element lookup that finds nothing wait that long before
        /// returning.
        /// </summary>
        private void LoadDrivers(clAA63 m_pre)
        {            
            ChromeOptions options = new ChromeOptions();
            ChromeDriverService cService = ChromeDriverService.CreateDefaultService();
            // The Chrome service hides its console window and its startup messages. The service
            // and options are built for every browser, but only Chrome uses them.
            cService.SuppressInitialDiagnosticInformation = true;
            cService.HideCommandPromptWindow = true;
            
            if (m_pre.mBrowser == "chrome")
            {
                driver = new ChromeDriver(cService,options);
            }
            else if (m_pre.mBrowser == "firefox")
            {
                driver = new FirefoxDriver();
            }
            else
            {
                driver = new InternetExplorerDriver();
                driver.Manage().Timeouts().ImplicitWait = new TimeSpan(0, 0, 50);
            }                       

            wait = new WebDriverWait(driver, TimeSpan.FromSeconds(30));
            waitMore = new WebDriverWait(driver, TimeSpan.FromSeconds(180));
            // A condition that reads an element not rendered yet gets null from FirstOrDefault.
            wait.IgnoreExceptionTypes(typeof(NullReferenceException));
            waitMore.IgnoreExceptionTypes(typeof(NullReferenceException));
            // Must come after the driver is created; every script call in the class goes through
            // this field.
            js = driver as IJavaScriptExecutor;

        }

        /// <summary>
        /// Shows s in the log box, lets pending window messages run, then appends s with a yy.MM.dd
        /// HH:mm:ss timestamp to the file for the current day in the startup folder. The file is
        /// opened and closed on every call, so each line is on disk before the next step starts.
        /// </summary>
        private void mlog(string s)
        {
            txtLog.AppendText(s + Environment.NewLine);
            // DoEvents lets the form repaint while the long run blocks the UI thread. Start is
            // disabled meanwhile, so a second click does not run the handler re-entrantly.
            btnStart.Enabled = false;
            Application.DoEvents();
            btnStart.Enabled = true;
            StreamWriter ofs = null;
            // The file name changes with the day, so a run that spans midnight continues in a new
            // file.
            string myLogFile = "Log_" + System.DateTime.Now.ToString("yy.MM.dd") + ".txt";
            string LogFile = System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, myLogFile);
            ofs = new StreamWriter(LogFile, true, System.Text.Encoding.UTF8);
            s = System.DateTime.Now.ToString("yy.MM.dd HH:mm:ss") + " " + s;
            ofs.WriteLine(s);
            ofs.Close();
        }

        /// <summary>
        /// Blocks the calling thread, here the UI thread, for aDelay milliseconds; every call in
        /// this class passes mSpeed or a multiple of it, never the default of 1000.
        /// </summary>
        private void mDelay(int aDelay=1000)
        {           
            Thread.Sleep(aDelay);
        }

        /// <summary>
        /// Builds, but does not run, a script that sets the value property of the first element
        /// matching the CSS selector elem. Setting value through script raises no input or change
        /// events. When nothing matches, ctl[0] is undefined and running the script throws.
        /// </summary>
        private string setValueOfElement(String elem, string mValue)
        {            
            string cmd = "";
            // The value sits in a JavaScript template literal, so backslash, backtick and ${ are
            // escaped and null becomes empty. For example, C:\docs becomes C:\\docs in the script,
            // and the literal yields C:\docs again.
            mValue = (mValue ?? "").Replace("\\", "\\\\").Replace("`", "\\`").Replace("${", "\\${");
            cmd = " \r\n" +
            "                    var ctl = document.querySelectorAll('" + elem + "');\r\n" +
                "\r\n" +
            "                    var idx = -1;\r\n" +
                "\r\n" +
            "                    for ( i = 0; i < ctl.length; i++) {                      \r\n" +
            "                      //if(ctl[i].innerText == 'ΣΤΟΙΧΕΙΑ ΔΙΚΑΙΟΥΧΟΥ – ΦΟΡΕΑ'){\r\n" +
            "                      //   idx = i;\r\n" +
            "                      //   break;                      \r\n" +
            "                      // }\r\n" +
            "                    }\r\n" +
            "                    \r\n" +
            "                    //if(idx >=0 ){\r\n" +
            "                    //  ctl[idx].click();                      \r\n" +
            "                    //}\r\n" +
            "                    ctl[0].value = `" + mValue +"`;\r\n" +
            "                    ";
            return cmd;
        }

        /// <summary>
        /// Runs at once a script that calls click() on the first element matching selector. A
        /// selector with no match makes the script throw, which the card methods turn into -1 only
        /// when the call sits inside their try.
        /// </summary>
        private void clickElement(String selector)
        {
            string script = "";            
            script = "var ctl = document.querySelectorAll('" + selector + "');\r\n" +
                    "ctl[0].click();";
            js.ExecuteScript(script);
        }

        /// <summary>
        /// Waits for stepsTable, then clicks the first of its links whose trimmed text equals
        /// stepName exactly. With no match nothing is clicked and no error is raised, so the caller
        /// goes on filling whatever step is shown.
        /// </summary>
        private void clickStep(string stepName)
        {
            wait.Until(d => d.FindElements(By.Id("stepsTable")).Count() > 0);
            List<IWebElement> stepLinks = driver.FindElement(By.Id("stepsTable")).FindElements(By.TagName("a")).ToList();
            mlog("STEPS");
            foreach (var item in stepLinks)
            {
                if (item.Text == null)
                {
                    mlog("null");
                    continue;
                }
                mlog(item.Text);
                if (item.Text.Trim() == stepName)
                {
                    item.Click();
                    break;
                }
            }
        }

        /// <summary>
        /// Returns true when at least one element has the id; an exception during the lookup is
        /// logged and counts as false.
        /// </summary>
        private bool checkElementExists(string elementId)
        {
            try
            {
                if (driver.FindElements(By.Id(elementId)).Count > 0)
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                mlog(ex.Message);
            }
            return false;
        }
        
        /// <summary>
        /// Sets the window title to the product name, then - v. and the product version.
        /// </summary>
        private void sAA63_Load(object sender, EventArgs e)
        {
            this.Text = String.Format(Application.ProductName + " - v.{0}" , Application.ProductVersion);
        }

        /// <summary>
        /// Disposes the designer container on explicit disposal, then lets the base form release
        /// itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        /// <summary>
        /// Designer layout: a black multiline log box filling the form below the Start button, with
        /// the Click and Load handlers wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtLog = new System.Windows.Forms.TextBox();
            this.btnStart = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // txtLog
            // 
            this.txtLog.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtLog.BackColor = System.Drawing.Color.Black;
            this.txtLog.ForeColor = System.Drawing.Color.MediumSeaGreen;
            this.txtLog.Location = new System.Drawing.Point(12, 42);
            this.txtLog.Multiline = true;
            this.txtLog.Name = "txtLog";
            this.txtLog.Size = new System.Drawing.Size(686, 561);
            this.txtLog.TabIndex = 12;
            // 
            // btnStart
            // 
            this.btnStart.Location = new System.Drawing.Point(12, 12);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new System.Drawing.Size(75, 23);
            this.btnStart.TabIndex = 11;
            this.btnStart.Text = "Start";
            this.btnStart.UseVisualStyleBackColor = true;
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // sAA63
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(710, 615);
            this.Controls.Add(this.txtLog);
            this.Controls.Add(this.btnStart);
            this.Name = "sAA63";
            this.Text = "sAA6.3";
            this.Load += new System.EventHandler(this.sAA63_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
