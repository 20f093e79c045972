/*
 * Manages sheet protection on an Excel workbook, saves and closes the workbook the class holds,
 * and reads and writes two XML settings files in the working directory. Each method reports
 * failure through its bool or enum result and, on most failure paths, also through
 * m_strErrorMessage. The import methods copy XML text into shared fields such as stMailClientData,
 * stReportDemoData and m_lstO2MAuthorizedDeviceIDs. When an import finds no file, it calls the
 * matching export method, which writes the current field values out, and then returns false.
 * Report demographics are written through EncrpytionFilter with cypherKey, and a plain file that
 * is read is rewritten in that form and then deleted.
 */
using System;
using System.Net.Mail;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using Microsoft.Office.Interop;
using Microsoft.Office.Core;
using Excel = Microsoft.Office.Interop.Excel;
using VisualStudio2010CVeOnDemand;
using System.Xml;
using System.IO;

namespace Excel2007Interface
{
    public partial class Excel2007InterfaceClass
    {
        /// <summary>
        /// Protects or unprotects the "Languages" sheet of the given workbook, depending on
        /// protectflag. It returns false and sets m_strErrorMessage when the sheet cannot be used
        /// or Excel rejects the call. The worksheet COM reference is released only on the success
        /// path.
        /// </summary>
        public bool ProtectLanguagesWorkSheet(ref Excel.Workbook WB, bool protectflag)
        {
            // The sheet is looked up by its tab name, so renaming the tab in the template breaks
            // this lookup.
            Excel.Worksheet WS = (Excel.Worksheet) WB.Sheets["Languages"];           // meno worksheetu
            if (WS == null)
            {
                m_strErrorMessage = "Unable to access Languages worksheet";
                return false;
            }
            try
            {
                if (protectflag == true)
                {
                    // After the password, the three true arguments protect drawing objects,
                    // contents and scenarios. UserInterfaceOnly and all the Allow options are
                    // false, so users can't format, insert, delete, sort, filter or use pivot
                    // tables on the sheet.
                    WS.Protect("235Unlock", true, true, true, false, false, false, false, false, false, false, false, false, false, false, false); // 26.03.2010
                }
                else
                {
                    // Unprotect needs the same password string that Protect used above; a mismatch
                    // makes Excel throw, and the catch below turns that into a false result.
                    WS.Unprotect("235Unlock");
                }
            }
            catch (Exception err)
            {
                m_strErrorMessage = err.Message;
                return false;
            }
            releaseObject(WS);
            return true;
        }

        /// <summary>
        /// Same protect or unprotect logic as the Languages method, but for the "LanguagesESL"
        /// sheet, with the same password and the same set of permissions.
        /// </summary>
        public bool ProtectLanguagesESLWorkSheet(ref Excel.Workbook WB, bool protectflag)
        {
            Excel.Worksheet WS = (Excel.Worksheet)WB.Sheets["LanguagesESL"];           // meno worksheetu
            if (WS == null)
            {
                m_strErrorMessage = "Unable to access LanguagesESL worksheet";
                return false;
            }
            try
            {
                if (protectflag == true)
                {
                    WS.Protect("235Unlock", true, true, true, false, false, false, false, false, false, false, false, false, false, false, false);
                }
                else
                {
                    WS.Unprotect("235Unlock");
                }
            }
            catch (Exception err)
            {
                m_strErrorMessage = err.Message;
                return false;
            }
            releaseObject(WS);
            return true;
        }

        /// <summary>
        /// Same protect or unprotect logic as the Languages method, but for the "Flags" sheet. Keep
        /// the password in step with the other protect methods, because each one unprotects with
        /// the same literal.
        /// </summary>
        public bool ProtectFlagsWorkSheet(ref Excel.Workbook WB, bool protectflag)
        {
            Excel.Worksheet WS = (Excel.Worksheet)WB.Sheets["Flags"];           // meno worksheetu
            if (WS == null)
            {
                m_strErrorMessage = "Unable to access Flags worksheet";
                return false;
            }
            try
            {
                if (protectflag == true)
                {
                    WS.Protect("235Unlock", true, true, true, false, false, false, false, false, false, false, false, false, false, false, false); // 26.03.2010
                }
                else
                {
                    WS.Unprotect("235Unlock");
                }
            }
            catch (Exception err)
            {
                m_strErrorMessage = err.Message;
                return false;
            }
            releaseObject(WS);
            return true;
        }

        /// <summary>
        /// Protects or unprotects the sheet whose tab is named "Graph", and also sets the Locked
        /// state of its block A1:X30. The error text calls it the Report worksheet. Both the range
        /// and the sheet COM references are released only when the whole sequence succeeds.
        /// </summary>
        public bool ProtectReportWorkSheet(ref Excel.Workbook eWB, bool protectFlag)
        {

            Excel.Worksheet WS = (Excel.Worksheet) eWB.Sheets["Graph"];           // meno worksheetu
            Excel.Range ER = null;
            if (WS == null)
            {
                m_strErrorMessage = "Unable to access Report worksheet";
                return false;
            }
            try
            {
                // Fetching the range is kept apart from the protect step, so a bad sheet state
                // fails here before protection is touched.
                ER = WS.get_Range("A1","X30");
            }
            catch (Exception err)
            {
                m_strErrorMessage = err.Message;
                return false;
            }
            try
            {

                if (protectFlag == true)
                {
                    // Excel refuses to change Locked on a protected sheet. For that reason the
                    // cells are locked before Protect, and in the other branch they are unlocked
                    // only after Unprotect.
                    ER.Locked = true;                                                    //  bez tychto riadkov rozne chyboveh hlasky toto je riesenie
                    WS.Protect("235Unlock",true,true, true, false, false, false, false, false, false, false, false, false, false, false, false); // 26.03.2010
                }
                else
                {
                    WS.Unprotect("235Unlock");
                    // Once unlocked, A1:X30 stays editable even if the sheet is later protected by
                    // code that doesn't lock the range again first.
                    ER.Locked = false;
                }
            }
            catch (Exception err)
            {
                m_strErrorMessage = err.Message;
                return false;
            }
            releaseObject(ER);
            releaseObject(WS);
            return true;

        }


        /// <summary>
        /// Saves excelWkbk to m_strWorkBookSaveFilePath and derives the matching PDF path beside
        /// it. Returns FILE_INFO_ERROR when the path can't be turned into a FileInfo,
        /// WORKBOOK_ERROR when SaveAs throws, and otherwise NO_ERROR.
        /// </summary>
        public SaveWorkBookRetValues SaveWorkBook()
        {
            SaveWorkBookRetValues enRetCode =SaveWorkBookRetValues.NO_ERROR;
            FileInfo ftInfo;
            try
            {
                // FileInfo throws on paths that are malformed or contain invalid characters; that
                // failure ends the method before any save is tried.
                ftInfo = new FileInfo(m_strWorkBookSaveFilePath);
            }
            catch (Exception err)
            {
                m_strErrorMessage = "File : [" + m_strWorkBookSaveFilePath + "] File Info Error: " + err.Message;
                return SaveWorkBookRetValues.FILE_INFO_ERROR;
            }

            string strFileName = ftInfo.Name;

            // The extension is cut at the last dot. For example, "Unit1.v2.xlsx" gives
            // strDestinationFile "Unit1.v2". The file name is expected to contain a dot, and this
            // step sits outside any try block.
            int iDotIndex = strFileName.LastIndexOf(".");
            string strDestinationFile = strFileName.Substring(0, iDotIndex);

            string strPDFStringFile = strDestinationFile;


            // 18.06.2016
            m_strCorporateReportPath = m_strWorkBookSaveFilePath;
            // The corporate and customer report paths are both set to the workbook save path
            // before the save is tried, so they are set even when SaveAs then fails.
            m_strCustomerReportPath = m_strWorkBookSaveFilePath;

            try
            {
                // Missing.Value leaves each optional COM argument at Excel's default, so the file
                // format follows from Excel's defaults and the file name. xlNoChange keeps the
                // workbook's current access mode.
                excelWkbk.SaveAs(m_strWorkBookSaveFilePath, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, Excel.XlSaveAsAccessMode.xlNoChange, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value); // uz by to malo fungovat vsetkym id to deliacej slacky / 16.04.2010
            }
            catch (Exception err)
            {
                m_strErrorMessage = "Error Saving Workbook: [" + m_strWorkBookSaveFilePath + "] " + err.Message;
                enRetCode = SaveWorkBookRetValues.WORKBOOK_ERROR;
            }

            // The PDF path is computed even after a failed save. For a save path of
            // "D:\\out\\Unit1.v2.xlsx", the PDF path is "D:\\out\\Unit1.v2.pdf".
            m_strPDFFilePath = ftInfo.DirectoryName + "\\" + strPDFStringFile + ".pdf";

            return enRetCode;
          

        }


        /// <summary>
        /// Closes excelWkbk without saving and releases its COM reference. It returns true when
        /// there is no workbook to close, and false with m_strErrorMessage set when Close throws.
        /// </summary>
        public bool CloseWorkBook()
        {
            if (excelWkbk != null)
            {
                try
                {
                    // Passing false as SaveChanges discards any edits made since the last
                    // SaveWorkBook. The two null arguments leave the file name and the routing
                    // option unset.
                    excelWkbk.Close((object)false, null, null);
                    releaseObject(excelWkbk);
                }
                catch (System.Exception err)
                {
                    m_strErrorMessage = err.Message;
                    return false;

                }
            }
            return true;
        }

        public bool OpenLogFile()
        {
            return true;
        }

        /// <summary>
        /// Fills stMailClientData from EmailClientParameters.xml in the working directory. Values
        /// are matched by element name, so their order in the file doesn't matter. An element that
        /// doesn't appear leaves its field unchanged.
        /// </summary>
        public bool ImportEMAILSettings()
        {
            string strXMLFile = string.Empty;

            // Only an empty working directory is caught here; a path that doesn't exist fails
            // later, in the FileInfo or reader steps.
            if (m_strWorkingDirectory == string.Empty)
            {
                m_strErrorMessage = "Cannot find EMail Client Configuration...No Application directory found";
                return false;
            }
            strXMLFile = m_strWorkingDirectory + "\\EmailClientParameters.xml";

            FileInfo ftInfo;
            try
            {
                ftInfo = new FileInfo(strXMLFile);
            }
            catch (Exception err)
            {
                m_strErrorMessage = "FileInfo Error: " + err.Message;
                return false;
            }
            // When the file is missing, the current stMailClientData values are written out as a
            // fresh file, and false is still returned. The next call then finds and reads that
            // file. This branch doesn't set m_strErrorMessage.
            if (ftInfo.Exists == false)
            {
                ExportEmailSettings();
                return false;
            }

            XmlTextReader tReader;
            try
            {
                tReader = new XmlTextReader(ftInfo.FullName);
                // With DTDs prohibited, a file that contains a DOCTYPE makes Read throw an
                // XmlException, which the catch below reports as a parsing error.
                tReader.DtdProcessing = DtdProcessing.Prohibit;
            }
            catch (Exception err)
            {
                m_strErrorMessage = "Error instantiating XML Text Reader: " + err.Message;
                return false;
            }
            string currentNode = string.Empty;

            try
            {
                // Element nodes record the current name, and the next Text node is stored under
                // that name. An empty element such as <SMTPPortNumber/> produces no Text node, so
                // its field keeps its previous value.
                while (tReader.Read())
                {
                    switch (tReader.NodeType)
                    {
                        case System.Xml.XmlNodeType.Element:
                            {
                                currentNode = tReader.Name;
                                break;
                            }
                        case System.Xml.XmlNodeType.Text:
                            {
                                if (currentNode == "SourceEmailAddress")
                                {
                                    stMailClientData.m_strSender = tReader.Value;
                                }
                                else if (currentNode == "DestinationEmailAddress")
                                {
                                    stMailClientData.m_strDestination = tReader.Value;
                                }
                                else if (currentNode == "SMTPServerHostName")
                                {
                                    stMailClientData.m_strSMTPServerName = tReader.Value;
                                }
                                else if (currentNode == "SMTPPortNumber")
                                {
                                    // The port number is kept as text; the file content is not
                                    // checked here as a number.
                                    stMailClientData.m_strSMTPPortNumber = tReader.Value;
                                }
                                break;
                            }
                    }
                }
            }
            catch (Exception err)
            {
                m_strErrorMessage = "XML parsing error: " + err.Message;
                tReader.Close();
                return false;
            }
            tReader.Close();
            return true;
        }

        /// <summary>
        /// Loads report demographics, the O2M device ID list, the root data directory, the default
        /// email type and the backup flag. It first tries the plain ReportDemographics.xml, and if
        /// that is missing it tries the encrypted ReportDemographicsX.xml. After a plain file is
        /// read, its values are exported to the encrypted file and the plain file is deleted, so
        /// the next call takes the encrypted path.
        /// </summary>
        public bool ImportReportDemographics()
        {
            string strXMLFile = string.Empty;
            // Here true means the ReportDemographicsX.xml file was opened, and each value read is
            // then passed through EncrpytionFilter.Decrypt with cypherKey.
            bool bOldForm = false;      // if called xml is encrypted = true;
            if (m_strWorkingDirectory == string.Empty)
            {
                m_strErrorMessage = "Cannot find Report Demographics File...No Application directory found";
                return false;
            }
            strXMLFile = m_strWorkingDirectory + "\\ReportDemographics.xml";

            // The plain path is kept because ftInfo may be replaced by the X file below, and only
            // the plain file is ever deleted.
            string strFileToDeleteIfExported = strXMLFile;
            FileInfo ftInfo;
            try
            {
                ftInfo = new FileInfo(strXMLFile);
            }
            catch (Exception err)
            {
                m_strErrorMessage = "FileInfo Error: " + err.Message;
                return false;
            }
            if (ftInfo.Exists == false)
            {
                string filename2 = m_strWorkingDirectory + "\\ReportDemographicsX.xml";


                ftInfo = new FileInfo(filename2);
                if (ftInfo.Exists == false)
                {
                    // With neither file present, the current in-memory values are written to
                    // ReportDemographicsX.xml, and false is returned without an error message.
                    ExportReportDemographics();
                    return false;
                }
                else
                {
                    bOldForm = true;
                }
            }
            else
            {
                bOldForm = false;
            }

            XmlTextReader tReader;
            try
            {
                tReader = new XmlTextReader(ftInfo.FullName);
                tReader.DtdProcessing = DtdProcessing.Prohibit;
            }
            catch (Exception err)
            {
                m_strErrorMessage = "Error instantiating XML Text Reader: " + err.Message;
                return false;
            }
            string currentNode = string.Empty;

            try
            {
                // Like the email reader, each Text node is applied to the name of the most recent
                // element. Here the meaning of that text also depends on whether the encrypted
                // file was opened.
                while (tReader.Read())
                {
                    switch (tReader.NodeType)
                    {
                        case System.Xml.XmlNodeType.Element:
                            {
                                currentNode = tReader.Name;
                                // The device ID block is read in full through a subtree reader.
                                // After the inner loop ends, the outer reader continues after
                                // O2MDeviceIDs, and currentNode is left holding the last inner
                                // element name.
                                if (currentNode == "O2MDeviceIDs")
                                {
                                    XmlReader inner = tReader.ReadSubtree();
                                    // The list is cleared only when an O2MDeviceIDs element is
                                    // present. A file without that element keeps whatever IDs were
                                    // already loaded.
                                    m_lstO2MAuthorizedDeviceIDs.Clear();
                                    while (inner.Read())
                                    {
                                        switch (inner.NodeType)
                                        {
                                            case System.Xml.XmlNodeType.Element:
                                                {
                                                    currentNode = inner.Name;
                                                    break;
                                                }
                                            case System.Xml.XmlNodeType.Text:
                                                {
                                                    if (currentNode == "DeviceID")
                                                    {
                                                        string str = inner.Value;
                                                        // An ID is added only when the list doesn't already
                                                        // contain the text as read. In the encrypted form,
                                                        // that raw text is checked against list entries that
                                                        // hold decrypted values.
                                                        if (!m_lstO2MAuthorizedDeviceIDs.Contains(str))
                                                        {
                                                            if (bOldForm)
                                                            {
                                                                m_lstO2MAuthorizedDeviceIDs.Add(EncrpytionFilter.Decrypt(str, cypherKey));
                                                            }
                                                            else
                                                            {
                                                                m_lstO2MAuthorizedDeviceIDs.Add(str);
                                                            }
                                                        }

                                                    }
                                                    break;
                                                }

                                        }    // end switch
                                    }

                                }
                                break;
                            }
                        case System.Xml.XmlNodeType.Text:
                            {
                                if (bOldForm)
                                {
                                    if (currentNode == "UserName")
                                    {
                                        stReportDemoData.m_strUserName = EncrpytionFilter.Decrypt(tReader.Value, cypherKey);
                                    }
                                    else if (currentNode == "CompanyName")
                                    {
                                        stReportDemoData.m_strCompanyName = EncrpytionFilter.Decrypt(tReader.Value, cypherKey);
                                    }
                                    else if (currentNode == "EmailAddress")
                                    {
                                        stReportDemoData.m_strEmailAddress = EncrpytionFilter.Decrypt(tReader.Value, cypherKey);
                                    }
                                    else if (currentNode == "RevisionReason")
                                    {
                                        // A flag counts as set only when the decrypted text is
                                        // exactly "true". The comparison is case sensitive, so
                                        // "True" or "1" gives 0.
                                        stReportDemoData.m_bPartRevisionReason = (EncrpytionFilter.Decrypt(tReader.Value, cypherKey) == "true") ? 1 : 0;
                                    }
                                    else if (currentNode == "ScheduledMaintenance")
                                    {
                                        stReportDemoData.m_bScheduledMaintenanceReason = (EncrpytionFilter.Decrypt(tReader.Value, cypherKey) == "true") ? 1 : 0;
                                    }
                                    else if (currentNode == "UnscheduledRepair")
                                    {
                                        stReportDemoData.m_bUnscheduledRepairReason = (EncrpytionFilter.Decrypt(tReader.Value, cypherKey) == "true") ? 1 : 0;
                                    }
                                    else if (currentNode == "GeneralQuery")
                                    {
                                        stReportDemoData.m_bGeneralQueryReason = (EncrpytionFilter.Decrypt(tReader.Value, cypherKey) == "true") ? 1 : 0;
                                    }
                                    else if (currentNode == "MUnitPELNELINBackup")
                                    {
                                        m_bBackupMUnitReport = ((EncrpytionFilter.Decrypt(tReader.Value, cypherKey) == "true") ? 1 : 0) > 0;
                                    }
                                    else if (currentNode == "PartRevision")
                                    {
                                        stReportDemoData.m_strPartRevisionChange = EncrpytionFilter.Decrypt(tReader.Value, cypherKey);
                                    }
                                    else if (currentNode == "Language")
                                    {
                                        stReportDemoData.m_strLanguage = EncrpytionFilter.Decrypt(tReader.Value, cypherKey);
                                    }
                                    else if (currentNode == "RootDataPath")
                                    {
                                        // The empty test is made on the raw encrypted text. If it
                                        // is empty, the default folder under the working directory
                                        // is used and Decrypt is not called.
                                        if (tReader.Value == string.Empty)
                                        {
                                            m_strRootDataDirectoryName = m_strWorkingDirectory + "\\OnDemandReports";
                                        }
                                        else
                                        {
                                            m_strRootDataDirectoryName = EncrpytionFilter.Decrypt(tReader.Value, cypherKey);
                                        }

                                    }
                                    else if (currentNode == "DefaultEmail")
                                    {
                                        // "GMAIL" and "LOCAL" select their email types, and any
                                        // other decrypted value, including the "NONE" written by
                                        // the export, gives NO_EMAIL.
                                        if (EncrpytionFilter.Decrypt(tReader.Value, cypherKey) == "GMAIL")
                                        {
                                            m_enEmailType = EmailStatusRetValues.GMAIL_EMAIL;
                                        }
                                        else if (EncrpytionFilter.Decrypt(tReader.Value, cypherKey) == "LOCAL")
                                        {
                                            m_enEmailType = EmailStatusRetValues.LOCAL_EMAIL;
                                        }
                                        else
                                        {
                                            m_enEmailType = EmailStatusRetValues.NO_EMAIL;
                                        }
                                    }
                                }
                                else
                                {
                                    // These locals are declared again for every Text node. Each
                                    // one therefore holds only the text of the node being handled
                                    // in this pass, not values from earlier elements.
                                    bool bExportDirtyAndCrappy = false;
                                    string strTextRevisionReason = string.Empty;
                                    string strTextScheduledMaintenance = string.Empty;
                                    string strTextUnscheduledRepair = string.Empty;
                                    string strTextGeneralQuery = string.Empty;
                                    string strTextMUnitPELNELINBackup = string.Empty;
                                    string strEmailType = string.Empty;
                                    if (currentNode == "UserName")
                                    {
                                        stReportDemoData.m_strUserName = tReader.Value;
                                    }
                                    else if (currentNode == "CompanyName")
                                    {
                                        stReportDemoData.m_strCompanyName = tReader.Value;
                                    }
                                    else if (currentNode == "EmailAddress")
                                    {
                                        stReportDemoData.m_strEmailAddress = tReader.Value;
                                    }
                                    else if (currentNode == "RevisionReason")
                                    {
                                        // In the plain file, the same exact match applies: "true"
                                        // gives 1, and anything else gives 0.
                                        stReportDemoData.m_bPartRevisionReason = (tReader.Value == "true") ? 1 : 0;
                                        strTextRevisionReason = tReader.Value;
                                    }
                                    else if (currentNode == "ScheduledMaintenance")
                                    {
                                        stReportDemoData.m_bScheduledMaintenanceReason = (tReader.Value == "true") ? 1 : 0;
                                        strTextScheduledMaintenance = tReader.Value;
                                    }
                                    else if (currentNode == "UnscheduledRepair")
                                    {
                                        stReportDemoData.m_bUnscheduledRepairReason = (tReader.Value == "true") ? 1 : 0;
                                        strTextUnscheduledRepair = tReader.Value;
                                    }
                                    else if (currentNode == "GeneralQuery")
                                    {
                                        stReportDemoData.m_bGeneralQueryReason = (tReader.Value == "true") ? 1 : 0;
                                        strTextGeneralQuery = tReader.Value;
                                    }
                                    else if (currentNode == "MUnitPELNELINBackup")
                                    {
                                        m_bBackupMUnitReport = ((tReader.Value == "true") ? 1 : 0) > 0;
                                        strTextMUnitPELNELINBackup = tReader.Value;
                                    }
                                    else if (currentNode == "PartRevision")
                                    {
                                        stReportDemoData.m_strPartRevisionChange = tReader.Value;
                                    }
                                    else if (currentNode == "Language")
                                    {
                                        stReportDemoData.m_strLanguage = tReader.Value;
                                    }
                                    else if (currentNode == "RootDataPath")
                                    {
                                        if (tReader.Value == string.Empty)
                                        {
                                            m_strRootDataDirectoryName = m_strWorkingDirectory + "\\OnDemandReports";
                                        }
                                        else
                                        {
                                            m_strRootDataDirectoryName = tReader.Value;

                                        }
                                        // A root data path that doesn't exist as a directory on
                                        // this machine is taken as a sign that this file held
                                        // encrypted text. That sets the flag that runs the
                                        // decryption block below.
                                        if (!Directory.Exists(m_strRootDataDirectoryName))
                                        {

                                            bExportDirtyAndCrappy = true;
                                        }

                                    }
                                    else if (currentNode == "DefaultEmail")
                                    {
                                        if (tReader.Value == "GMAIL")
                                        {
                                            m_enEmailType = EmailStatusRetValues.GMAIL_EMAIL;
                                        }
                                        else if (tReader.Value == "LOCAL")
                                        {
                                            m_enEmailType = EmailStatusRetValues.LOCAL_EMAIL;
                                        }
                                        else
                                        {
                                            m_enEmailType = EmailStatusRetValues.NO_EMAIL;
                                        }

                                        strEmailType = tReader.Value;
                                    }
                                    // This block runs only in the same pass as a RootDataPath node
                                    // whose path doesn't exist. It decrypts in place the string
                                    // fields already read. It recomputes the flags and the email
                                    // type from this pass's locals, and decrypts the root path
                                    // unless it is empty.
                                    if (bExportDirtyAndCrappy)
                                    {
                                        string strTemp = string.Empty;
                                        strTemp = stReportDemoData.m_strUserName;
                                        stReportDemoData.m_strUserName = EncrpytionFilter.Decrypt(strTemp, cypherKey);
                                        strTemp = stReportDemoData.m_strCompanyName;
                                        stReportDemoData.m_strCompanyName = EncrpytionFilter.Decrypt(strTemp, cypherKey);
                                        strTemp = stReportDemoData.m_strEmailAddress;
                                        stReportDemoData.m_strEmailAddress = EncrpytionFilter.Decrypt(strTemp, cypherKey);
                                        stReportDemoData.m_bPartRevisionReason = (EncrpytionFilter.Decrypt(strTextRevisionReason, cypherKey) == "true") ? 1 : 0;
                                        stReportDemoData.m_bScheduledMaintenanceReason = (EncrpytionFilter.Decrypt(strTextScheduledMaintenance, cypherKey) == "true") ? 1 : 0;
                                        stReportDemoData.m_bUnscheduledRepairReason = (EncrpytionFilter.Decrypt(strTextUnscheduledRepair, cypherKey) == "true") ? 1 : 0;
                                        stReportDemoData.m_bGeneralQueryReason = (EncrpytionFilter.Decrypt(strTextGeneralQuery, cypherKey) == "true") ? 1 : 0;
                                        m_bBackupMUnitReport = ((EncrpytionFilter.Decrypt(strTextMUnitPELNELINBackup, cypherKey) == "true") ? 1 : 0) > 0;
                                        strTemp = stReportDemoData.m_strPartRevisionChange;
                                        stReportDemoData.m_strPartRevisionChange = EncrpytionFilter.Decrypt(strTemp, cypherKey);
                                        strTemp = stReportDemoData.m_strLanguage;
                                        stReportDemoData.m_strLanguage = EncrpytionFilter.Decrypt(strTemp, cypherKey);
                                        strTemp = m_strRootDataDirectoryName;
                                        if (strTemp == string.Empty)
                                        {
                                            // An empty root path falls back to the OnDemandReports
                                            // folder under the working directory, the same default
                                            // that the other branches use.
                                            m_strRootDataDirectoryName = m_strWorkingDirectory + "\\OnDemandReports";
                                        }
                                        else
                                        {
                                            m_strRootDataDirectoryName = EncrpytionFilter.Decrypt(strTemp, cypherKey);
                                        }
                                        if (EncrpytionFilter.Decrypt(strEmailType, cypherKey) == "GMAIL")
                                        {
                                            m_enEmailType = EmailStatusRetValues.GMAIL_EMAIL;
                                        }
                                        else if (EncrpytionFilter.Decrypt(strEmailType, cypherKey) == "LOCAL")
                                        {
                                            m_enEmailType = EmailStatusRetValues.LOCAL_EMAIL;
                                        }
                                        else
                                        {
                                            m_enEmailType = EmailStatusRetValues.NO_EMAIL;
                                        }
                                    }
                                }
                                break;
                            }

                    }
                }
            }
            catch (Exception err)
            {
                m_strErrorMessage = "XML parsing error: " + err.Message;
                tReader.Close();
                return false;
            }
            // The reader is closed before export and delete, so the plain file is no longer held
            // open when File.Delete runs.
            tReader.Close();
            try
            {
                // Only a plain file is converted. The encrypted file is left as it is, because
                // ExportReportDemographics writes to that same file.
                if (!bOldForm)
                {
                    if (ExportReportDemographics())
                    {
                        // The plain file is removed only after the encrypted copy has been
                        // written. If Save throws, the catch returns false and the plain file
                        // stays for the next try.
                        File.Delete(strFileToDeleteIfExported);
                    }
                }
            }
            catch (Exception err)
            {
                m_strErrorMessage = err.Message;
                return false;
            }

            return true;

        }

        /// <summary>
        /// Returns the inverse of PathIsNetworkPath for the given path, so any path that call
        /// doesn't report as a network path counts as local.
        /// </summary>
        public bool IsSpecifiedPathLocal(string strPath)
        {
            if (PathIsNetworkPath(strPath))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Writes the current demographics, flags, root path, email type and device IDs to
        /// ReportDemographicsX.xml in the working directory. Every text value is passed through
        /// EncrpytionFilter.Encrypt with cypherKey. Its element names must match the ones
        /// ImportReportDemographics looks for, or those values won't be read back.
        /// </summary>
        public bool ExportReportDemographics()
        {
            #region StringWriter
            XmlDocument tOut = new XmlDocument();
            XmlDeclaration xmldecl = tOut.CreateXmlDeclaration("1.0", "utf-8", null);
            XmlElement ele0 = tOut.CreateElement("CVeODReportDemographics");
            // The declaration is placed before the document element; that element is null at this
            // point, so the declaration is simply added as the first node.
            tOut.InsertBefore(xmldecl, tOut.DocumentElement);

            tOut.AppendChild(ele0);

            XmlElement ele1 = tOut.CreateElement("UserName");
            XmlElement ele2 = tOut.CreateElement("CompanyName");
            XmlElement ele3 = tOut.CreateElement("EmailAddress");
            XmlElement ele4 = tOut.CreateElement("RevisionReason");
            XmlElement ele5 = tOut.CreateElement("ScheduledMaintenance");
            XmlElement ele6 = tOut.CreateElement("UnscheduledRepair");
            XmlElement ele7 = tOut.CreateElement("GeneralQuery");
            XmlElement ele8 = tOut.CreateElement("PartRevision");
            XmlElement ele9 = tOut.CreateElement("RootDataPath");
            XmlElement ele10 = tOut.CreateElement("MUnitPELNELINBackup");
            XmlElement ele11 = tOut.CreateElement("DefaultEmail");
            XmlElement ele12 = tOut.CreateElement("Language");
           
            XmlText txt0 = tOut.CreateTextNode(EncrpytionFilter.Encrypt(stReportDemoData.m_strUserName, cypherKey));
            XmlText txt1 = tOut.CreateTextNode(EncrpytionFilter.Encrypt(stReportDemoData.m_strCompanyName, cypherKey));
            XmlText txt2 = tOut.CreateTextNode(EncrpytionFilter.Encrypt(stReportDemoData.m_strEmailAddress, cypherKey));
            XmlText txt3 = tOut.CreateTextNode(EncrpytionFilter.Encrypt(stReportDemoData.m_strLanguage, cypherKey));
            // An integer flag is written as encrypted "true" only when it equals 1. Any other
            // value, such as 0 or 2, is written as "false".
            XmlText txt4 = tOut.CreateTextNode((stReportDemoData.m_bPartRevisionReason == 1) ? EncrpytionFilter.Encrypt("true", cypherKey) : EncrpytionFilter.Encrypt("false", cypherKey));
            XmlText txt5 = tOut.CreateTextNode((stReportDemoData.m_bScheduledMaintenanceReason == 1) ? EncrpytionFilter.Encrypt("true", cypherKey) : EncrpytionFilter.Encrypt("false", cypherKey));
            XmlText txt6 = tOut.CreateTextNode((stReportDemoData.m_bUnscheduledRepairReason == 1) ? EncrpytionFilter.Encrypt("true", cypherKey) : EncrpytionFilter.Encrypt("false", cypherKey));
            XmlText txt7 = tOut.CreateTextNode((stReportDemoData.m_bGeneralQueryReason == 1) ? EncrpytionFilter.Encrypt("true", cypherKey) : EncrpytionFilter.Encrypt("false", cypherKey));
            XmlText txt8 = tOut.CreateTextNode(EncrpytionFilter.Encrypt(stReportDemoData.m_strPartRevisionChange, cypherKey));
            // An empty root path is replaced with the default folder, both in the file and in the
            // field itself, so callers see the default after an export.
            if (m_strRootDataDirectoryName == string.Empty)
            {
                m_strRootDataDirectoryName = m_strWorkingDirectory + "\\OnDemandReports";
            }
            XmlText txt9 = tOut.CreateTextNode(EncrpytionFilter.Encrypt(m_strRootDataDirectoryName, cypherKey));
            XmlText txt10 = tOut.CreateTextNode((m_bBackupMUnitReport==true) ? EncrpytionFilter.Encrypt("true", cypherKey) : EncrpytionFilter.Encrypt("false", cypherKey));
            XmlText txt11 = null;
            // The email type is stored as "GMAIL", "LOCAL" or "NONE", and the import maps "NONE"
            // back to NO_EMAIL.
            if (m_enEmailType == EmailStatusRetValues.GMAIL_EMAIL)
            {
                txt11 = tOut.CreateTextNode(EncrpytionFilter.Encrypt("GMAIL", cypherKey));
            }
            else if (m_enEmailType == EmailStatusRetValues.LOCAL_EMAIL)
            {
                txt11 = tOut.CreateTextNode(EncrpytionFilter.Encrypt("LOCAL", cypherKey));
            }
            else 
            {
                txt11 = tOut.CreateTextNode(EncrpytionFilter.Encrypt("NONE", cypherKey));
            }


            #region O2MDeviceIDs
            // Each device ID is encrypted on its own inside a DeviceID child, and the import
            // decrypts them one at a time in the same way. An empty list writes an empty
            // O2MDeviceIDs element.
            XmlElement oO2MDeviceIDs = tOut.CreateElement("O2MDeviceIDs");
   
            foreach (string strID in m_lstO2MAuthorizedDeviceIDs)
            {
                XmlElement oDeviceID = tOut.CreateElement("DeviceID");
                XmlText oDeviceIDText = tOut.CreateTextNode(EncrpytionFilter.Encrypt(strID, cypherKey));
                oDeviceID.AppendChild(oDeviceIDText);
                oO2MDeviceIDs.AppendChild(oDeviceID);
            }

            #endregion

            ele1.AppendChild(txt0);
            ele2.AppendChild(txt1);
            ele3.AppendChild(txt2);
            ele12.AppendChild(txt3);
            ele4.AppendChild(txt4);
            ele5.AppendChild(txt5);
            ele6.AppendChild(txt6);
            ele7.AppendChild(txt7);
            ele8.AppendChild(txt8);
            ele9.AppendChild(txt9);
            ele10.AppendChild(txt10);
            ele11.AppendChild(txt11);

            // Language is appended right after EmailAddress, which differs from the order in which
            // the elements were created. The import matches values by name, so this order affects
            // only how the file looks.
            ele0.AppendChild(ele1);
            ele0.AppendChild(ele2);
            ele0.AppendChild(ele3);
            ele0.AppendChild(ele12);
            ele0.AppendChild(ele4);
            ele0.AppendChild(ele5);
            ele0.AppendChild(ele6);
            ele0.AppendChild(ele7);
            ele0.AppendChild(ele8);
            ele0.AppendChild(ele9);
            ele0.AppendChild(ele10);
            ele0.AppendChild(ele11);
            ele0.AppendChild(oO2MDeviceIDs);

            string strXMLFile = m_strWorkingDirectory + "\\ReportDemographicsX.xml";
            // Save overwrites any existing file at this path; an exception from Save, for example
            // a folder that can't be written to, propagates to the caller.
            tOut.Save(strXMLFile);

            return true;
            #endregion
        }

        /// <summary>
        /// Writes the four stMailClientData strings to EmailClientParameters.xml in the working
        /// directory as plain, unencrypted text. The element names match the ones
        /// ImportEMAILSettings reads.
        /// </summary>
        public bool ExportEmailSettings()
        {
            #region StringWriter
            XmlDocument tOut = new XmlDocument();
            XmlDeclaration xmldecl = tOut.CreateXmlDeclaration("1.0", "utf-8", null);
            XmlElement ele0 = tOut.CreateElement("CVeODEmailClientParameters");
            tOut.InsertBefore(xmldecl, tOut.DocumentElement);

            tOut.AppendChild(ele0);

            XmlElement ele1 = tOut.CreateElement("SourceEmailAddress");
            XmlElement ele2 = tOut.CreateElement("DestinationEmailAddress");
            XmlElement ele3 = tOut.CreateElement("SMTPServerHostName");
            XmlElement ele4 = tOut.CreateElement("SMTPPortNumber");
              
            // Text nodes are created straight from the fields with no encryption, so the file
            // holds exactly what ImportEMAILSettings stores back into those fields.
            XmlText txt0 = tOut.CreateTextNode(stMailClientData.m_strSender);
            XmlText txt1 = tOut.CreateTextNode(stMailClientData.m_strDestination);
            XmlText txt2 = tOut.CreateTextNode(stMailClientData.m_strSMTPServerName);
            XmlText txt3 = tOut.CreateTextNode(stMailClientData.m_strSMTPPortNumber);


            ele1.AppendChild(txt0);
            ele2.AppendChild(txt1);
            ele3.AppendChild(txt2);
            ele4.AppendChild(txt3);

            ele0.AppendChild(ele1);
            ele0.AppendChild(ele2);
            ele0.AppendChild(ele3);
            ele0.AppendChild(ele4);

      

            string strXMLFile = m_strWorkingDirectory + "\\EmailClientParameters.xml";
            // Save overwrites the existing settings file, and any I/O exception propagates to the
            // caller, because this method has no catch.
            tOut.Save(strXMLFile);

            return true;
            #endregion
        }
    }
}
