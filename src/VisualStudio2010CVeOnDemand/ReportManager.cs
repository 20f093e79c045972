using System;
using System.Collections.Generic;
using System.IO;

namespace VisualStudio2010CVeOnDemand
{
    class ReportManager
    {
        #region Constructors

        public ReportManager(string strReportRootDirectory,string strTemplatePath)
        {
            // Clear the master container objects
            lstAllNewCustomerReports.Clear();
            lstAllOldCustomerReports.Clear();
            lstAllNewReportDataStructures.Clear();

            //Set the report root directory path
            m_strReportsRootDirectory = strReportRootDirectory;

            // Set the template object path
            m_strTemplateFilePath = strTemplatePath;
        }

        #endregion

        #region Methods
        
        #region Private Methods

        private bool InitializeExcelApplicationInstance()
        {
            try
            {
                if (!ExcelFunctions.InitializeApplicationInstance())
                {
                    m_strErrorMessage = "InitializeApplicationInstance Error: " + ExcelFunctions.ErrorMessage;
                    return false;
                }
            }
            catch (Exception ex)
            {
                m_strErrorMessage = "InitializeApplicationInstance Error: " + ex.Message;
                return false;
            }
            return true;
        }
        private bool ExitExcelApplicationInstance()
        {
            try
            {
                if (!ExcelFunctions.ExitApplicationInstance())
                {
                    // A failed shutdown is recorded here, but ParseOldCustomerReports ignores this
                    // return value, so the message is only visible through ErrorMessge.
                    m_strErrorMessage = "ExitExcelApplicationInstance Error: " + ExcelFunctions.ErrorMessage;
                    return false;
                }
            }
            catch (Exception ex)
            {
                m_strErrorMessage = "ExitExcelApplicationInstance Error: " + ex.Message;
                return false;
            }
            return true;
        }

        private bool MoveOldFilesToBackupDirectory()
        {
            try
            {
                // Check for valid member variable
                if (m_strReportsRootDirectory == string.Empty)
                {
                    m_strErrorMessage = "MoveOldFilesToBackupDirectory Error: Blank Reports root directory";
                    return false;
                }

                // Create Reports root directory path
                DirectoryInfo ReportsRootDirectory = new DirectoryInfo(m_strReportsRootDirectory);

                if (!ReportsRootDirectory.Exists)
                {
                    m_strErrorMessage = "MoveOldFilesToBackupDirectory Error: Reports root directory does not exist";
                    return false;
                }

                // Retrieve all directories containing a customer's reports
                DirectoryInfo[] directories = ReportsRootDirectory.GetDirectories();

                // Loop through each directory and move all reports into backup directory
                foreach (DirectoryInfo dir in directories)
                {
                    // Stops at the first customer folder whose files cannot be moved, so folders
                    // earlier in the GetDirectories order are already moved while later ones are
                    // left in place.
                    if (!StaticUtilityFunctions.MoveFiles(dir.FullName))
                    {
                        m_strErrorMessage = "MoveOldFilesToBackupDirectory Error: " + StaticUtilityFunctions.ErrorMessage;
                        return false;
                    }
                }


            }
            catch (Exception e)
            {
                m_strErrorMessage = "MoveOldFilesToBackupDirectory Error: " + e.Message;
                return false;
            }
            return true;
        }

        public bool ImportOldReports()
        {
            try
            {
                // Check for valid member variable
                if (m_strReportsRootDirectory == string.Empty)
                {
                    m_strErrorMessage = "Import Old Reports Error: Blank Reports root directory";
                    return false;
                }


                // Create Reports root directory path
                DirectoryInfo ReportsRootDirectory = new DirectoryInfo(m_strReportsRootDirectory);

                // Check for existence of directory
                if (ReportsRootDirectory.Exists)
                {
                    // Retrieve all directories containing a customer's reports
                    DirectoryInfo[] directories = ReportsRootDirectory.GetDirectories();

                    if (directories.Length == 0)
                    {
                        // No work to do
                        return true;
                    }

                    // Check for null object
                    if (lstAllOldCustomerReports == null)
                    {
                        m_strErrorMessage = "Import Old Reports Error: null master container object";
                        return false;
                    }

                    // Loop through each directory and import all the data into a master container
                    foreach (DirectoryInfo dir in directories)
                    {
                        // Create single struct that will be added to the
                        // customer container for a structure that contains
                        // all reports derived from the associated directory
                        SingleCustomerOldReports s_sReports = new SingleCustomerOldReports();
                        s_sReports.m_strCustomerDirectory = dir.FullName;

                        // Determine most recent file
                        string strNewestFileName = string.Empty;
                        int iYear = 0;

                        // Determine the most recent report in the directory
                        if (!StaticUtilityFunctions.SetNewestFile(dir.FullName, ref strNewestFileName, ref iYear, "*.xls", string.Empty))
                        {
                            m_strErrorMessage = "ImportOldReports Error: " + StaticUtilityFunctions.ErrorMessage;
                            // The error is recorded but the folder is skipped rather than failing
                            // the whole import, so ImportOldReports can return true with a
                            // non-empty error message.
                            continue;
                        }

                        // Retrieve all the reports present in the current searched directory
                        FileInfo[] ReportsInDirFrame = dir.GetFiles("*.xls*");
                        // The session and settings steps scan lstReports by index, so they depend
                        // on this most-recent-first order to decide which matching report they
                        // take.
                        if (!StaticUtilityFunctions.SortFilesMostRecentFirst(ref ReportsInDirFrame))
                        {
                            m_strErrorMessage = "ImportOldReports Error: " + StaticUtilityFunctions.ErrorMessage;
                            continue;
                        }

                        // Write xls data in the files into .net data structures
                        if (ReportsInDirFrame.Length > 0)
                        {
                            s_sReports.lstReports = new System.Collections.Generic.List<Report>();
                            foreach (FileInfo f in ReportsInDirFrame)
                            {
                                // Create new report object
                                Report r = new Report();

                                r.FilePath = f.FullName;

                                // Exactly one report per folder should match here. The
                                // directory-building step rejects a folder with more than one
                                // newest report, and adds no new reports for a folder with none.
                                if (f.FullName == strNewestFileName)
                                {
                                    r.IsNewestFile = true;
                                    s_sReports.m_strMostRecentFilePath = f.FullName;
                                }
                                else
                                    r.IsNewestFile = false;

                                // A report that fails to import is left out of lstReports but the
                                // folder is still kept. If the newest file fails, the folder has
                                // no newest report and gets no new reports.
                                if (!r.ImportAllData())
                                {
                                    m_strErrorMessage = "Import Old Reports Error: " + r.ErrorMessage;
                                    continue;
                                }
                                s_sReports.lstReports.Add(r);
                            }
                        }

                        // Add newly constructed directory report set to all teh master container
                        lstAllOldCustomerReports.Add(s_sReports);
                    }


                }
                else
                {
                    m_strErrorMessage = "Import Old Reports Error: Reports Root directory [" + m_strReportsRootDirectory + "] does not exist";
                    return false;

                }

            }
            catch (Exception e)
            {
                m_strErrorMessage = "Import Old Reports Error: " + e.Message;
                return false;
            }

            return true;
        }

        // Create array of most recent files, in order of customer files listed in customer container object
        private bool ExtractMostRecentFiles()
        {
            if (lstAllOldCustomerReports == null)
            {
                m_strErrorMessage = "ExtractMostRecentFiles Error: Report Array is null";
                return false;
            }

            if (lstAllOldCustomerReports.Count == 0)
            {
                m_strErrorMessage = "ExtractMostRecentFiles Error: No Customers detected";
                return false;
            }

            try
            {
                // Copying to an array keeps the list order, so lstMostRecentFiles[i] belongs to
                // the same customer as lstAllOldCustomerReports[i]. Customers with no newest file
                // leave a null entry.
                SingleCustomerOldReports[] s_rptOld = new SingleCustomerOldReports[lstAllOldCustomerReports.Count];
                lstAllOldCustomerReports.CopyTo(s_rptOld);

                lstMostRecentFiles = new string[s_rptOld.Length];

                int iCounter = 0;
                foreach (SingleCustomerOldReports s in s_rptOld)
                {
                    lstMostRecentFiles[iCounter++] = s.m_strMostRecentFilePath;
                }
            }
            catch (Exception e)
            {
                m_strErrorMessage = "ExtractMostRecentFiles Error: " + e.Message;
                return false;
            }

            return true;
        }

        private bool MakeCustomDataForNewReport(string strDeviceID,
                                                 ref NewReportDataStruct nrptstruct,
                                                 SingleCustomerOldReports SCOR,
                                                 Report mostRecentReport)
        {
            try
            {

                // Retrieve the appropriate subset of customdata

                // Dive into the customdata from the most recent device
                // to retrieve the appropriate data based on the device ID
                CustomData.SingleDeviceCustomData sSubsetCustomData;
                // The subset is looked up by the ID passed in, which the directory step takes from
                // ListOfMoldPartNameIDs. Each new report's custom data therefore covers only that
                // one ID, taken from the newest report.
                if (!mostRecentReport.CustomDataRef.GetCustomDataGridByMoldPartNameID(out sSubsetCustomData, strDeviceID))
                {
                    m_strErrorMessage = "MakeDataForNewReportForDeviceID Error: " + mostRecentReport.CustomDataRef.ErrorMessage;
                    return false;
                }

                // Create new custom data object to clone subset and assign it to the data structure member
                nrptstruct.m_sCustomData = new CustomData();
                if (!nrptstruct.m_sCustomData.CloneCustomDataSubSet(sSubsetCustomData))
                {
                    m_strErrorMessage = "MakeDataForNewReportForDeviceID Error: " + nrptstruct.m_sCustomData.ErrorMessage;
                    return false;
                }
            }

            catch (Exception e)
            {
                m_strErrorMessage = "MakeCustomDataForNewReport Error: " + e.Message;
                return false;
            }
            return true;
        }

        private bool MakeDataForNewReportForDeviceID(string strDeviceID,
                                                 ref NewReportDataStruct nrptstruct,
                                                 SingleCustomerOldReports SCOR,
                                                 Report mostRecentReport
                                                 )
        {
            try
            {
                // This list is cleared on every device ID and nothing in this file adds to it, so
                // it holds nothing between calls.
                lstAllNewReportDataStructures.Clear();

                // Check for null object
                if (lstAllOldCustomerReports == null)
                {
                    m_strErrorMessage = "MakeDataForNewReportForDeviceID Error: Invalid master customer report object";
                    return false;
                }


                // Check for empty main storage object
                if (lstAllOldCustomerReports.Count == 0)
                {
                    m_strErrorMessage = "MakeDataForNewReportForDeviceID Error: No Customers detected";
                    return false;
                }

                // The order matters only for error reporting: the first step that fails wins, and
                // its message gets the device ID prefix. The steps do not read each other's
                // output.
                if (!MakeCustomDataForNewReport(strDeviceID, ref nrptstruct, SCOR, mostRecentReport))
                {
                    m_strErrorMessage = "MakeDataForNewReportForDeviceID [" + strDeviceID + "] Error: " + m_strErrorMessage;
                    return false;
                }

                if (!MakeActivityLogForNewReport(strDeviceID, ref nrptstruct, SCOR, mostRecentReport))
                {
                    m_strErrorMessage = "MakeDataForNewReportForDeviceID [" + strDeviceID + "] Error: " + m_strErrorMessage;
                    return false;
                }

                if (!MakeSessionDataForNewReport(strDeviceID, ref nrptstruct, SCOR, mostRecentReport))
                {
                    m_strErrorMessage = "MakeDataForNewReportForDeviceID [" + strDeviceID + "] Error: " + m_strErrorMessage;
                    return false;
                }

                if (!MakeSettingsDataForNewReport(strDeviceID, ref nrptstruct, SCOR, mostRecentReport))
                {
                    m_strErrorMessage = "MakeDataForNewReportForDeviceID [" + strDeviceID + "] Error: " + m_strErrorMessage;
                    return false;
                }
            }
            catch (Exception e)
            {
                m_strErrorMessage = "MakeDataForNewReportForDeviceID [" + strDeviceID + "] Error: " + e.Message;
                return false;
            }

            return true;
        }

        private bool MakeActivityLogForNewReport(string strDeviceID,
                                                ref NewReportDataStruct nrptstruct,
                                                SingleCustomerOldReports SCOR,
                                                Report mostRecentReport)
        {
            try
            {
                // Matching is on MoldPartNameID. Reports with a different ID, or one not yet read,
                // add no row.
                Report[] rptsMatched = new Report[SCOR.lstReports.Count];
                SCOR.lstReports.CopyTo(rptsMatched);

                int iMatchingReportsCount = 0;
                foreach (Report r in rptsMatched)
                {
                    if (r.MoldPartNameID == strDeviceID)
                        iMatchingReportsCount++;
                }

                if (iMatchingReportsCount == 0)
                {
                    m_strErrorMessage = "MakeActivityLogForNewReport Error: No reports correponding to device ID [" + strDeviceID + "] were detected";
                    return false;
                }


                // There is one row per matching old report, and the column count comes from the
                // newest report. For example, three matching files with a 5-column log give a 3x5
                // matrix.
                string[,] sActivityLogMatrix = new string[iMatchingReportsCount, mostRecentReport.CopyActivityLog.NumColumns];

                // Find most recent of individual device history that has same device ID
                int iPos = 0;
                foreach (Report r in rptsMatched)
                {

                    if (r.MoldPartNameID == strDeviceID)
                    {
                        // In the matched reports, there exists a matching row to be copied into 
                        // an activity log matrix object that will be the activity log for the new 
                        // report that will be written
                        string[,] tmpMatrix = r.CopyActivityLog.MostRecentRow;

                        if (tmpMatrix == null)
                        {
                            m_strErrorMessage = "MakeActivityLogForNewReport Error: Invalid most recent row object";
                            return false;
                        }

                        // A mismatch in column count aborts the whole device rather than padding
                        // or truncating the row. The message reports r's own NumColumns next to
                        // the expected count.
                        if (tmpMatrix.GetLength(1) != mostRecentReport.CopyActivityLog.NumColumns)
                        {
                            m_strErrorMessage = "MakeActivityLogForNewReport Error: Current row associated with log entry from file: [" + r.FilePath + "] has a column count of [" +
                                                r.CopyActivityLog.NumColumns + "] and expected is[" + mostRecentReport.CopyActivityLog.NumColumns + "]";
                            return false;
                        }

                        for (int iCol = 0; iCol < mostRecentReport.CopyActivityLog.NumColumns; iCol++)
                        {
                            // Rows follow lstReports order, which is most recent first, so row 0
                            // comes from the newest matching file.
                            sActivityLogMatrix[iPos, iCol] = tmpMatrix[0, iCol];
                        }
                        iPos++;

                    }
                }

                nrptstruct.m_sActivityLogData = new ActivityLogData();
                // iPos equals iMatchingReportsCount at this point, because the same condition
                // drives both loops.
                nrptstruct.m_sActivityLogData.NumRows = iPos;
                nrptstruct.m_sActivityLogData.NumColumns = mostRecentReport.CopyActivityLog.NumColumns;
                nrptstruct.m_sActivityLogData.NewLogMatrix = sActivityLogMatrix;
            
            }

            catch (Exception e)
            {
                m_strErrorMessage = "MakeActivityLogForNewReport Error: " + e.Message;
                return false;
            }
            return true;
        }

        private bool MakeSessionDataForNewReport(string strDeviceID,
                                                ref NewReportDataStruct nrptstruct,
                                                SingleCustomerOldReports SCOR,
                                                Report mostRecentReport)
        {
            try
            {
                Report[] rptsMatched = new Report[SCOR.lstReports.Count];
                SCOR.lstReports.CopyTo(rptsMatched);

                int iMostRecentReportIndex = -1;
                for (int iRpt = 0; iRpt < rptsMatched.Length; iRpt++)
                {
                    // The loop stops at the first match. Since lstReports is sorted most recent
                    // first, the session data comes from the newest report that has this ID.
                    if (rptsMatched[iRpt].MoldPartNameID == strDeviceID)
                    {
                        iMostRecentReportIndex = iRpt;
                        break;
                    }

                }

                if (iMostRecentReportIndex == -1)
                {
                    m_strErrorMessage = "MakeSessionDataForNewReport Error: No report found with matching device ID";
                    return false;
                }

                nrptstruct.m_sSessionData = new SessionData();
                // The object created on the line above is replaced straight away, so the new
                // report holds the same SessionData reference as the old report.
                nrptstruct.m_sSessionData = rptsMatched[iMostRecentReportIndex].CopySessionData;
            }

            catch (Exception e)
            {
                m_strErrorMessage = "MakeSessionDataForNewReport Error: " + e.Message;
                return false;
            }
            return true;
        }

        private bool MakeSettingsDataForNewReport(string strDeviceID,
                                                ref NewReportDataStruct nrptstruct,
                                                SingleCustomerOldReports SCOR,
                                                Report mostRecentReport)
        {
            try
            {
                Report[] rptsMatched = new Report[SCOR.lstReports.Count];
                SCOR.lstReports.CopyTo(rptsMatched);

                int iMostRecentReportIndex = -1;
                for (int iRpt = 0; iRpt < rptsMatched.Length; iRpt++)
                {
                    // The loop stops at the first match, so, as in the session step, the settings
                    // come from the newest report that has this ID.
                    if (rptsMatched[iRpt].MoldPartNameID == strDeviceID)
                    {
                        iMostRecentReportIndex = iRpt;
                        break;
                    }

                }

                if (iMostRecentReportIndex == -1)
                {
                    m_strErrorMessage = "MakeSettingsDataForNewReport Error: No report found with matching device ID";
                    return false;
                }

                nrptstruct.m_sSettingsData = new SettingsData();
                // This shares the old report's SettingsData reference in the same way as the
                // session step does.
                nrptstruct.m_sSettingsData = rptsMatched[iMostRecentReportIndex].CopySettingsData;
            }

            catch (Exception e)
            {
                m_strErrorMessage = "MakeSettingsDataForNewReport Error: " + e.Message;
                return false;
            }
            return true;
        }
        
        #endregion

        #region Public methods

        // Convert all old customer reports into new reports and move the old files into backup
        public bool ParseOldCustomerReports()
        {
            bool bFilesExist = false;
            // The check runs before Excel is started, so a root folder with no files never
            // launches Excel and returns success.
            if (!StaticUtilityFunctions.AreThereAnyFiles(m_strReportsRootDirectory, ref bFilesExist))
            {
                m_strErrorMessage = "ParseOldCustomerReports Error: " + StaticUtilityFunctions.ErrorMessage;
                return false;
            }

            // No work to do
            if (!bFilesExist)
                return true;

            // Excel must be running before any report is read or written. Each later failure
            // exits the instance before it returns.
            if (!InitializeExcelApplicationInstance())
            {
                // The message is appended to with +=, so the text set by
                // InitializeExcelApplicationInstance is kept in front of this suffix.
                m_strErrorMessage += ": Error initializing Excel Application Instance";
                return false;
            }

            if (!ImportOldReports())
            {
                m_strErrorMessage += ": Error Importing Old Report Files";
                ExitExcelApplicationInstance();
                return false;
            }

            // This step fills lstAllNewCustomerReports from what ImportOldReports gathered.
            // WriteNewReports reads only that list, so the order of these calls is fixed.
            if (!MakeMoldPartNameIDDirectories())
            {
                m_strErrorMessage = "ParseOldCustomerReports Error: " + m_strErrorMessage;
                ExitExcelApplicationInstance();
                return false;
            }

            if (!WriteNewReports())
            {
                m_strErrorMessage = "ParseOldCustomerReports Error: " + m_strErrorMessage;
                ExitExcelApplicationInstance();
                return false;
            }

            // The result is ignored. A failure to exit Excel does not stop the old files from
            // being moved.
            ExitExcelApplicationInstance();

            // Old files are moved only after every new report has been written. Any earlier
            // failure leaves the originals where they are.
            if (!MoveOldFilesToBackupDirectory())
            {
                m_strErrorMessage = "ParseOldCustomerReports Error: " + m_strErrorMessage;
                return false;
            }

            return true;
        }

        // Create all the directories and template report filesfor completely new report gen.
        // Look at directories and retrieve all the deviceIDs
        public bool MakeDeviceIDDirectories()
        {
            if (m_strReportsRootDirectory == null)
            {
                m_strErrorMessage = "MakeDeviceIDDirectories Error: null root directory";
                return false;
            }

            try
            {
                DirectoryInfo ReportsRootDirectory = new DirectoryInfo(m_strReportsRootDirectory);

                if (!ReportsRootDirectory.Exists)
                {
                    m_strErrorMessage = "MakeDeviceIDDirectories Error: Directory [" + m_strReportsRootDirectory + "] does not exist";
                    return false;
                }

                DirectoryInfo[] dirs = ReportsRootDirectory.GetDirectories();
                if (dirs.Length == 0)
                {
                    m_strErrorMessage = "MakeDeviceIDDirectories Error: No customer directories detected";
                    return false;
                }

                // This count check compares folders on disk against imported records. Any folder
                // added after the import, or skipped during it, makes the whole step fail.
                if (dirs.Length != lstAllOldCustomerReports.Count)
                {
                    m_strErrorMessage = "MakeDeviceIDDirectories Error: number of directories doesn't agree with number of customer report records";
                    return false; // Should disagree only if a new directory has been added corresponding to a new
                            // customer... This is a concern, hence the non-pass through return.
                }

                // Copy container with old file paths into new container that will be used for a double-conversion
                SingleCustomerOldReports[] s_rptOld = new SingleCustomerOldReports[lstAllOldCustomerReports.Count];
                lstAllOldCustomerReports.CopyTo(s_rptOld);

                // Clear container that will store new containers for new reports
                lstAllNewCustomerReports.Clear();


                // Double-loop: For every directory, traverse through rt container for
                // matching directory records and extra relevant data
                foreach (DirectoryInfo dir in dirs)
                {
                    bool bFoundReportsRecord = false;
                    foreach (SingleCustomerOldReports rpt in s_rptOld)
                    {
                        // The !bFoundReportsRecord check makes each folder use its first matching
                        // record only. A second record for the same folder falls to the duplicate
                        // branch below and aborts.
                        if (dir.FullName == rpt.m_strCustomerDirectory && !bFoundReportsRecord)
                        {
                            bool bFoundMostRecentReport = false;
                            bFoundReportsRecord = true;
                            // The rt record corresponds to the directory dirs, so we're
                            // going to use it to extract the device IDs that need to have 
                            // sub-directories created, and assigned to these device directories
                            // new default reports generated, with their customdata, activitylog,
                            // settings, and session information initialized.

                            // Create an array of all the reports that exist in directory, 
                            // but only one will be used, the newest.

                            Report[] reports = new Report[rpt.lstReports.Count];
                            rpt.lstReports.CopyTo(reports);

                            // Find most recent report of all reports for the directory
                            foreach (Report r in reports)
                            {
                                // Only the first report flagged as newest is used. A second
                                // flagged report hits the else branch and aborts the folder.
                                if (r.IsNewestFile && !bFoundMostRecentReport)
                                {
                                     // if newest file, then extract the device ids
                                     // mapped to the files
                                    bFoundMostRecentReport = true;

                                    List<string> lstDeviceIDs = r.CustomDataRef.ListOfDeviceIDs;
                                    if (lstDeviceIDs == null)
                                    {
                                        m_strErrorMessage = "MakeDeviceIDDirectories Error: device ids object retrieved from customdata is null";
                                        return false;
                                    }

                                    if (lstDeviceIDs.Count == 0)
                                    {
                                        m_strErrorMessage = "MakeDeviceIDDirectories Error: No device ids retrieved from custom data object";
                                        return false;
                                    }

                                    string[] strDeviceIDs = new string[lstDeviceIDs.Count];
                                    lstDeviceIDs.CopyTo(strDeviceIDs);

                                    // *************************************
                                    // For every file created (1 for each device listed in customdata), we will create an 
                                    // activitylog, settingsdata object, sessiondata object and header containing 
                                    // custom header
                                    // *************************************

                                    // The new containers will be bundled into the structure container. First we want
                                    // to create, add, and mark the new directories that will house these files

                                    // Create a structure that will store all reports for a single Device ID
                                    SingleCustomerNewReports s_sReports = new SingleCustomerNewReports();
                                    s_sReports.m_strCustomerDirectory = dir.FullName;
                                    s_sReports.lstSReports = new System.Collections.Generic.List<SingleDeviceReport>();
                                    
                                    // For each device ID in the customdata
                                    foreach (string dID in strDeviceIDs)
                                    {
                                        // The new folder name is built from the device ID with no
                                        // cleaning, so characters that are not valid in a path
                                        // make directory creation fail.
                                        string strDeviceIDDirectory = dir.FullName + @"\DeviceID_" + dID;

                                        // Create the new directory
                                        if (!StaticUtilityFunctions.CreateADirectory(strDeviceIDDirectory))
                                        {
                                            m_strErrorMessage = "MakeDeviceIDDirectories Error: " + StaticUtilityFunctions.ErrorMessage;
                                            return false; // Catch all, just in case something missed earlier
                                        }

                                        // Create an object that will store the report's data structure
                                        SingleDeviceReport sReport = new SingleDeviceReport();

                                        sReport.m_strDeviceID_Directory = strDeviceIDDirectory;

                                        // Create new report, set file path for the new report
                                        sReport.r = new Report();
                                        sReport.r.FilePath = strDeviceIDDirectory + @"\FirstReport_" + dID + ".xls";
                                        sReport.r.TemplateFilePath = m_strTemplateFilePath;

                                        //Set device id in the object
                                        sReport.r.DeviceID = dID;

                                        // Create data to be copied into the new report
                                        NewReportDataStruct nrptstruct = new NewReportDataStruct();
                                        // The data lookups match on MoldPartNameID while the IDs
                                        // here come from ListOfDeviceIDs. They succeed only where
                                        // those two values agree.
                                        if (!MakeDataForNewReportForDeviceID(dID, ref nrptstruct, rpt, r))
                                        {
                                            m_strErrorMessage = "MakeDeviceIDDirectories Error: " + m_strErrorMessage;
                                            return false;
                                        }

                                        // Copy data into relevant report object members
                                        sReport.r.CopyCustomData = nrptstruct.m_sCustomData;
                                        sReport.r.CopyActivityLog = nrptstruct.m_sActivityLogData;
                                        sReport.r.CopySettingsData = nrptstruct.m_sSettingsData;
                                        sReport.r.CopySessionData = nrptstruct.m_sSessionData;

                                        // Add single device report to the container for the structure of reports
                                        // relevant to the current device directory iteration
                                        s_sReports.lstSReports.Add(sReport);
                                    }

                                    // Add the single directory container to all directories container structure
                                    lstAllNewCustomerReports.Add(s_sReports);

                                }
                                else if (r.IsNewestFile)
                                {
                                    if (bFoundMostRecentReport)
                                    {
                                        m_strErrorMessage = "MakeDeviceIDDirectories Error: More than 1 report in customer directory [" + dir.FullName + "] was marked as newest";
                                        return false;
                                    }
                                }
                            }


                        }
                        else if (bFoundReportsRecord && dir.FullName == rpt.m_strCustomerDirectory)
                        {
                            m_strErrorMessage = "MakeDeviceIDDirectories Error: customer directory [" + dir.FullName + "] found in more than one report structure";
                            return false;
                        }
                    }
                }


            }
            catch (Exception e)
            {
                m_strErrorMessage = "MakeDeviceIDDirectories Error: " + e.Message;
                return false;
            }

            return true;
        }

        // Create all the directories and template report filesfor completely new report gen.
        // Look at directories and retrieve all the deviceIDs
        public bool MakeMoldPartNameIDDirectories()
        {
            // This checks only for null. A blank root path goes on to DirectoryInfo, which throws,
            // and the catch below then reports that exception.
            if (m_strReportsRootDirectory == null)
            {
                m_strErrorMessage = "MakeMoldPartNameIDDirectories Error: null root directory";
                return false;
            }

            try
            {
                DirectoryInfo ReportsRootDirectory = new DirectoryInfo(m_strReportsRootDirectory);

                if (!ReportsRootDirectory.Exists)
                {
                    m_strErrorMessage = "MakeMoldPartNameIDDirectories Error: Directory [" + m_strReportsRootDirectory + "] does not exist";
                    return false;
                }

                DirectoryInfo[] dirs = ReportsRootDirectory.GetDirectories();
                // With no customer folders the method leaves lstAllNewCustomerReports as it was,
                // and WriteNewReports then fails because the list is empty.
                if (dirs.Length == 0) 
                {
                    // No work to do, so do not let program exectution progress beyond this point
                    return true;
                }

                // Copy container with old file paths into new container that will be used for a double-conversion
                SingleCustomerOldReports[] s_rptOld = new SingleCustomerOldReports[lstAllOldCustomerReports.Count];
                lstAllOldCustomerReports.CopyTo(s_rptOld);

                // Clear container that will store new containers for new reports
                lstAllNewCustomerReports.Clear();


                // Double-loop: For every directory, traverse through rt container for
                // matching directory records and extra relevant data
                foreach (DirectoryInfo dir in dirs)
                {
                    bool bFoundReportsRecord = false;
                    foreach (SingleCustomerOldReports rpt in s_rptOld)
                    {
                        if (dir.FullName == rpt.m_strCustomerDirectory && !bFoundReportsRecord)
                        {
                            bool bFoundMostRecentReport = false;
                            bFoundReportsRecord = true;
                            // The rt record corresponds to the directory dirs, so we're
                            // going to use it to extract the device IDs that need to have 
                            // sub-directories created, and assigned to these device directories
                            // new default reports generated, with their customdata, activitylog,
                            // settings, and session information initialized.

                            // Create an array of all the reports that exist in directory, 
                            // but only one will be used, the newest.

                            Report[] reports = new Report[rpt.lstReports.Count];
                            // This throws when the folder had no .xls files, because lstReports is
                            // then null. The catch below turns that into a failure of the whole
                            // step.
                            rpt.lstReports.CopyTo(reports);

                            // Find most recent report of all reports for the directory
                            foreach (Report r in reports)
                            {
                                if (r.IsNewestFile && !bFoundMostRecentReport)
                                {
                                    // if newest file, then extract the device ids
                                    // mapped to the files
                                    bFoundMostRecentReport = true;

                                    List<string> lstDeviceIDs = r.CustomDataRef.ListOfMoldPartNameIDs;
                                    if (lstDeviceIDs == null)
                                    {
                                        m_strErrorMessage = "MakeMoldPartNameIDDirectories Error: device ids object retrieved from customdata is null";
                                        return false;
                                    }

                                    if (lstDeviceIDs.Count == 0)
                                    {
                                        m_strErrorMessage = "MakeMoldPartNameIDDirectories Error: No device ids retrieved from custom data object";
                                        return false;
                                    }

                                    string[] strDeviceIDs = new string[lstDeviceIDs.Count];
                                    lstDeviceIDs.CopyTo(strDeviceIDs);

                                    // *************************************
                                    // For every file created (1 for each device listed in customdata), we will create an 
                                    // activitylog, settingsdata object, sessiondata object and header containing 
                                    // custom header
                                    // *************************************

                                    // The new containers will be bundled into the structure container. First we want
                                    // to create, add, and mark the new directories that will house these files
                                    // Create structure to store a set of reports relating to a single customer reports folder
                                    SingleCustomerNewReports s_sReports = new SingleCustomerNewReports();
                                    s_sReports.m_strCustomerDirectory = dir.FullName;
                                    s_sReports.lstSReports = new System.Collections.Generic.List<SingleDeviceReport>();
                                    
                                    // For each device ID in the customdata
                                    foreach (string dID in strDeviceIDs)
                                    {
                                        // The folder name is built as
                                        // "<customer>\MoldPartNameID_<id>". For example, ID 42
                                        // under C:\R\Acme gives C:\R\Acme\MoldPartNameID_42.
                                        string strDeviceIDDirectory = dir.FullName + @"\MoldPartNameID_" + dID;
                                        
                                        // Create the new directory
                                        if (!StaticUtilityFunctions.CreateADirectory(strDeviceIDDirectory))
                                        {
                                            m_strErrorMessage = "MakeMoldPartNameIDDirectories Error: " + StaticUtilityFunctions.ErrorMessage;
                                            return false; // Catch all, just in case something missed earlier
                                        }

                                        // Create an object that will store the report's data structure
                                        SingleDeviceReport sReport = new SingleDeviceReport();

                                        sReport.m_strDeviceID_Directory = strDeviceIDDirectory;
                                        // WriteNewReports checks this field, not
                                        // m_strDeviceID_Directory, so it must be set here or every
                                        // write fails.
                                        sReport.m_strMoldPartName_Directory = strDeviceIDDirectory;
                                        
                                        
                                        // Create new report, set file path for the new report
                                        sReport.r = new Report();
                                        // Each new report is named "FirstReport_<id>.xls" inside
                                        // its own ID folder, so IDs in different customer folders
                                        // cannot collide.
                                        sReport.r.FilePath = strDeviceIDDirectory + @"\FirstReport_" + dID + ".xls";
                                        sReport.r.TemplateFilePath = m_strTemplateFilePath;

                                        //Set device id in the object
                                        sReport.r.DeviceID = dID;

                                        //Set mold part name id in the object
                                        sReport.r.MoldPartNameID = dID;

                                        // Create data to be copied into the new report
                                        NewReportDataStruct nrptstruct = new NewReportDataStruct();
                                        if (!MakeDataForNewReportForDeviceID(dID, ref nrptstruct, rpt, r))
                                        {
                                            m_strErrorMessage = "MakeMoldPartNameIDDirectories Error: " + m_strErrorMessage;
                                            return false;
                                        }

                                        // Copy data into relevant report object members
                                        sReport.r.CopyCustomData = nrptstruct.m_sCustomData;
                                        sReport.r.CopyActivityLog = nrptstruct.m_sActivityLogData;
                                        sReport.r.CopySettingsData = nrptstruct.m_sSettingsData;
                                        sReport.r.CopySessionData = nrptstruct.m_sSessionData;

                                        // Add single device report to the container for the structure of reports
                                        // relevant to the current device directory iteration
                                        s_sReports.lstSReports.Add(sReport);
                                    }

                                    // Add the single directory container to all directories container structure
                                    lstAllNewCustomerReports.Add(s_sReports);

                                }
                                else if (r.IsNewestFile)
                                {
                                    if (bFoundMostRecentReport)
                                    {
                                        m_strErrorMessage = "MakeMoldPartNameIDDirectories Error: More than 1 report in customer directory [" + dir.FullName + "] was marked as newest";
                                        return false;
                                    }
                                }
                            }


                        }
                        else if (bFoundReportsRecord && dir.FullName == rpt.m_strCustomerDirectory)
                        {
                            m_strErrorMessage = "MakeMoldPartNameIDDirectories Error: customer directory [" + dir.FullName + "] found in more than one report structure";
                            return false;
                        }
                    }
                }


            }
            catch (Exception e)
            {
                m_strErrorMessage = "MakeMoldPartNameIDDirectories Error: " + e.Message;
                return false;
            }

            return true;
        }

        public bool WriteNewReports()
        {
            try
            {
                // Check for containers
                if (lstAllNewCustomerReports == null)
                {
                    m_strErrorMessage = "WriteNewReports Error: New report structure list is null";
                    return false;
                }

                if (lstAllNewCustomerReports.Count == 0)
                {
                    m_strErrorMessage = "WriteNewReports Error: New report structure list is empty";
                    return false;
                }

                // Create array to store all the directories objects and reports structures
                SingleCustomerNewReports[] s_New = new SingleCustomerNewReports[lstAllNewCustomerReports.Count];
                lstAllNewCustomerReports.CopyTo(s_New);


                foreach (SingleCustomerNewReports s in s_New)
                {
                    if (s.lstSReports == null)
                    {
                        m_strErrorMessage = "WriteNewReports Error: Device ID reports substructure list object not initialized";
                        return false;
                    }

                    if (s.lstSReports.Count == 0)
                    {
                        // This break ends the outer loop too, so every customer listed after one
                        // with no device reports is never written.
                        break;
                    }
                    SingleDeviceReport[] s_Device = new SingleDeviceReport[s.lstSReports.Count];
                    s.lstSReports.CopyTo(s_Device);


                    // Write the new report into each directory
                    foreach (SingleDeviceReport s_rpt in s_Device)
                    {
                        // A null directory passes this check and then throws in DirectoryInfo. The
                        // catch below reports that as a general error.
                        if (s_rpt.m_strMoldPartName_Directory == string.Empty)
                        {
                            m_strErrorMessage = "WriteNewReports Error: Device ID directory is blank";
                            return false;
                        }
                        
                        // The MoldPartNameID is used for the folders
                        DirectoryInfo MoldIDDirectory = new DirectoryInfo(s_rpt.m_strMoldPartName_Directory);

                        // Check for existence of directory
                        if (!MoldIDDirectory.Exists)
                        {
                            m_strErrorMessage = "WriteNewReports Error: Directory [" + s_rpt.m_strMoldPartName_Directory + "] does not exist";
                            return false;
                        }

                        // WriteNewReport sets its own message, so this returns without adding a
                        // prefix. The first failed write stops all remaining writes.
                        if (!WriteNewReport(s_rpt))
                        {
                            return false;
                        }

                    }

                }

            }
            catch (Exception e)
            {
                m_strErrorMessage = "WriteNewReports Error: " + e.Message;
                return false;
            }

            return true;
        }

        public bool WriteNewReport(SingleDeviceReport rpt)
        {
            // This assumes rpt.r is set, which is always true for entries built by the directory
            // methods.
            if (!rpt.r.WriteAllData())
            {
                m_strErrorMessage = "WriteNewReport Error: " + rpt.r.ErrorMessage;
                return false;
            }

            return true;
        }

        //////////////////////////////////////////////
        // PROPERTIES
        public string ReportRootDirectory
        {
            get { return m_strReportsRootDirectory; }
            set { m_strReportsRootDirectory = value; }
        }

        public string TemplateFilePath
        {
            get { return m_strTemplateFilePath; }
            set { m_strTemplateFilePath = value; }
        }
        public string ErrorMessge
        {
            get { return m_strErrorMessage; }
        }
        #endregion

        #endregion

        #region Member Variables
        /// <summary>
        /// Written only by ExtractMostRecentFiles, and nothing in this class reads it back.
        /// </summary>
        private string[] lstMostRecentFiles;
        private string m_strReportsRootDirectory = string.Empty;
        private string m_strErrorMessage = string.Empty;
        private string m_strTemplateFilePath = string.Empty;
        #endregion

        #region Member Structures
        public List<SingleCustomerOldReports> lstAllOldCustomerReports = new System.Collections.Generic.List<SingleCustomerOldReports>();
        public List<SingleCustomerNewReports> lstAllNewCustomerReports = new System.Collections.Generic.List<SingleCustomerNewReports>();
        public List<NewReportDataStruct> lstAllNewReportDataStructures = new System.Collections.Generic.List<NewReportDataStruct>();

        /// <summary>
        /// These are structs that hold a reference to a list. Copies made with CopyTo share the
        /// same lstReports, so Report objects are shared between copies, not duplicated.
        /// </summary>
        public struct SingleCustomerOldReports
        {
            public string m_strCustomerDirectory;
            public System.Collections.Generic.List<Report> lstReports;
            public string m_strMostRecentFilePath;
        }

        public struct SingleCustomerNewReports
        {
            public string m_strCustomerDirectory;
            public List<SingleDeviceReport> lstSReports;
        }

        public struct SingleDeviceReport
        {
            public string m_strDeviceID_Directory;
            public string m_strMoldPartName_Directory;
            public Report r;
        }

        public struct NewReportDataStruct
        {
            public string m_strDeviceID;
            public string m_strMoldIDPartNameID;
            public SettingsData m_sSettingsData;
            public SessionData m_sSessionData;
            public ActivityLogData m_sActivityLogData;
            public CustomData m_sCustomData;
        }

        #endregion


    }
}
