/*
 * Holds the settings deserialized from sample.xml as a tree of plain public fields. The root keeps
 * login, browser, speed, close flag and portal address, and Step02 to Step05 carry the values for
 * each wizard section of the portal. Each field name is also the XML element name, so renaming a
 * field changes the file format the program accepts. A card typed as one object is a single row; a
 * card typed as a List holds one entry per row, in file order. Every value stays a string as read,
 * dates, counts and amounts included.
 */
using System;
using System.Collections.Generic;
namespace sAA63
{
    /// <summary>
    /// The settings that LoadSettings reads from sample.xml. A node missing from the file stays
    /// null, and the section, item or card it stands for is skipped.
    /// </summary>
    public class clAA63
    {
        public string mUsername;
        public string mPassword;
        public string mBrowser;
        /// <summary>
        /// Stays 1000 when the file has no mSpeed; the tests set 50 to make a run fast.
        /// </summary>
        public int mSpeed = 1000;
        /// <summary>
        /// False by default; the tests set it to true and then expect the program to exit once the
        /// success message is confirmed with OK.
        /// </summary>
        public bool mCloseOnComplete;
        public string mUrl = "https://www.ependyseis.gr/mis/";
        /// <summary>
        /// Its items itm02a, itm02b and itm02c fill the wizard steps step1, step2 and step3.
        /// </summary>
        public clStep02 Step02;
        /// <summary>
        /// Its itm02 fills step42 and its itm03 fills step5.
        /// </summary>
        public clStep03 Step03;
        /// <summary>
        /// Its itm01, itm02 and itm03 fill step6, step7 and step8.
        /// </summary>
        public clStep04 Step04;
        /// <summary>
        /// Its entries are inserted as new rows on tab 1 of step9, not written as updates.
        /// </summary>
        public clStep05 Step05;
    }

    public class clStep02
    {
        public clStep02a itm02a;
        public clStep02b itm02b;
        public clStep02c itm02c;
    }

    /// <summary>
    /// Has no cards, so all of its fields go into tab 0 of step1 as a single row.
    /// </summary>
    public class clStep02a
    {
        public string P_LegalName;
        public string P_LegalNameEng;
        public string P_TaxCode;
        public string CNT_InStockMarket;
        public string CNT_TaxBookTypeID;
        public string CI_Phone_1;
        public string CNT_CivicCompartment;
        public string CI_Address;
        public string CI_PostCode;
    }

    /// <summary>
    /// The card number less one gives the tab of step2. For example, card01 lands on tab 0 and
    /// card05 on tab 4.
    /// </summary>
    public class clStep02b
    {
        public clStep02bCard01 card01;
        /// <summary>
        /// Each entry is one row on tab 1, in list order.
        /// </summary>
        public List<clStep02bCard02> card02;
        public clStep02bCard03 card03;
        public clStep02bCard04 card04;
        public clStep02bCard05 card05;
    }

    public class clStep02bCard01
    {
        public string CS_Gender;
        public string CS_LegalName;
        public string CS_FirstName;
        public string CS_ExtraFatherName;
        public string CS_BirthDate;
        public string CS_IdentityNo;
        public string CS_ShareholderPosition;
        public string CS_TaxCode;
        public string CS_TaxOfficeID;
        public string CS_RelativeStudiesInfo;
        public string CS_CompanyRegistrationNo;
        public string CS_CompSubject;
        public string CS_Type;
        public string CS_ActivityText;
        public string CS_MaritalStatus;
        public string CS_Municipality_Code;
        public string CS_Address;
        public string CS_PostCode;
        public string CS_Phone_1;
        public string CS_MobilePhone;
        public string CS_Email_1;
    }

    public class clStep02bCard02
    {
        public string KadEnumID;
        public string StartDate;
    }

    public class clStep02bCard03
    {
        public string CNT_LegalTypeOnSubmitID;
        public string CNT_NameAfterChange;
        public string CNT_Amoives;
        public string CNT_CountryOfResidence;
        public string CNT_StakodDescription;
        public string CNT_ActivitySectorTypeID;
        public string CNT_ProductiveYears;
        public string CNT_OtherLegalType;
        public string CNT_KyklosErgasionN1;
        public string CNT_KyklosErgasionN2;
        public string CNT_KerdiProForonN1;
        public string CNT_TaxAuthority;
    }

    public class clStep02bCard04
    {
        public string CI_LastName;
        public string CI_FirstName;
        public string CI_Reserved1;
        public string CI_TaxCode;
        public string CI_MobilePhone;
        public string CI_AdtOrPassportCountry;
        public string CI_Fax_1;
        public string CI_Phone_1;
        public string CI_Address;
    }

    public class clStep02bCard05
    {
        public string IntVal1;
        public string Comments2;
        public string IntVal3;
    }

    /// <summary>
    /// Like itm02a, it has no cards, so it is one row on tab 0 of step3.
    /// </summary>
    public class clStep02c
    {
        public string CI_LastName;
        public string CI_FirstName;
        public string CI_IdentityDoc;
        public string CI_AdtOrPassportNo;
        public string CI_Address;
        public string CI_PostCode;
        public string CI_City;
        public string CI_Phone_1;
        public string CI_MobilePhone;
        public string CI_Email_1;
    }

    /// <summary>
    /// The field itm02 holds clStep03a and itm03 holds clStep03b; these names are the element names
    /// in sample.xml.
    /// </summary>
    public class clStep03
    {
        public clStep03a itm02;
        public clStep03b itm03;
    }

    public class clStep03a
    {
        /// <summary>
        /// Each entry is one row on tab 0 of step42.
        /// </summary>
        public List<clStep03aCard01> card01;
        public List<clStep03aCard02> card02;
        public List<clStep03aCard02> card03;
        public List<clStep03aCard02> card04;
    }

    public class clStep03aCard01
    {
        public string AA;
        public string MapCode;
        public string Location;
        public string GenCode;
        public string Code;
        public string Surface;
        public string NewCaltivation;
        public string CaltivatedPct;
        public string Ownership;
        public string OwnershipPct;
        public string ProductionType;
        public string ProductionMethod;
    }

    /// <summary>
    /// One row of the tabs td1 to td3 of step42; the three cards share its fields.
    /// </summary>
    public class clStep03aCard02
    {
        public string AA;
        public string FarmCode;
        public string Location;
        public string GenCode;
        public string Code;
        public string CattleCount;
        public string Ownership;
        public string ProductionType;
        public string ProductionMethod;
    }

    /// <summary>
    /// Fills tabs 1 and 2 of step5; with no card01, tab 0 of step5 gets no values from here.
    /// </summary>
    public class clStep03b
    {
        public List<clStep03bCard02> card02;
        public List<clStep03bCard03> card03;
    }

    public class clStep03bCard02
    {
        public string IntVal1;
        public string IntVal2;
        public string Comments2;
        public string Comments3;
        public string IntVal4;
        public string Comments5;
        public string Comments6;
    }

    public class clStep03bCard03
    {
        public string Comments1;
        public string Comments2;
        public string Comments3;
        public string Comments4;
    }

    public class clStep04
    {
        public clStep04a itm01;
        public clStep04b itm02;
        public clStep04c itm03;
    }

    /// <summary>
    /// Single cards (01, 04) and row lists (02, 03, 05, 06, 07) are mixed here. Each one goes to
    /// tab number less one of step6, so card07 lands on tab 6.
    /// </summary>
    public class clStep04a
    {
        public clStep04aCard01 card01;
        public List<clStep04aCard02> card02;
        public List<clStep04aCard03> card03;
        public clStep04aCard04 card04;
        public List<clStep04aCard05> card05;
        public List<clStep04aCard06> card06;
        public List<clStep04aCard07> card07;
    }

    public class clStep04aCard01
    {
        public string Comments1;
        public string Comments2;
        public string Comments3;
        public string Comments4;
    }

    public class clStep04aCard02
    {
        public string Comments1;
        public string IntVal1;
    }

    public class clStep04aCard03
    {
        public string ExtraType;
        public string Amount1;
        /// <summary>
        /// May hold a backslash, backticks and ${ and still reaches the portal unchanged, as
        /// PortalTests checks.
        /// </summary>
        public string Description;
        public string Category;
    }

    public class clStep04aCard04
    {
        public string IntVal1;
        public string IntVal2;
        public string IntVal3;
        public string IntVal4;
        public string IntVal5;
        public string Comments5;
        public string IntVal6;
        public string Comments7;
    }

    public class clStep04aCard05
    {
        public string IntVal1;
        public string Comments1;
        public string DateVal1;
        public string Comments2;
        public string DateVal2;
    }

    public class clStep04aCard06
    {
        public string IntVal1;
        public string IntVal2;
    }

    public class clStep04aCard07
    {
        public string ExtraType;
        public string Amount1;
    }

    /// <summary>
    /// card01 fills tab 0 and card03 fills tab 2 of step7; there is no card02.
    /// </summary>
    public class clStep04b
    {
        public List<clStep04bCard01> card01;
        public List<clStep04bCard03> card03;
    }

    public class clStep04bCard01
    {
        public string CE_CallActionID;
        public string CID_CallExpenseID;
        public string CID_Description;
        public string CID_Value;
    }

    public class clStep04bCard03
    {
        public string ExtraType;
        public string Description;
        public string Amount1;
    }

    /// <summary>
    /// No cards, so this is one row on tab 0 of step8.
    /// </summary>
    public class clStep04c
    {
        public string IntVal1;
        public string IntVal2;
        public string IntVal3;
        public string IntVal4;
        public string IntVal5;
    }

    public class clStep05
    {
        public List<clStep05Item> itm05;
    }

    /// <summary>
    /// One attachment of section V. The names end in ctrl0, but ProccessStepV writes each value
    /// into the row it adds; fileUpload is the full path of the file to upload.
    /// </summary>
    public class clStep05Item
    {
        public string step9_uwtContainer__ctl0_tab_1_myListView_ctrl0_cmbADS_DocumentCode;
        public string step9_uwtContainer__ctl0_tab_1_myListView_ctrl0_txtADS_Description;
        public string step9_uwtContainer__ctl0_tab_1_myListView_ctrl0_txtADS_Comments;
        public string step9_uwtContainer__ctl0_tab_1_myListView_ctrl0_fileUpload;
    }
}
