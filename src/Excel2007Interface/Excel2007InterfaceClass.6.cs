using System;
using System.Windows.Forms;
using System.Net.Sockets;
using System.IO;
using System.IO.Ports;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Reflection;
using System.Globalization;
using Microsoft.Office.Interop.Excel;
using Microsoft.Vbe.Interop;
using VisualStudio2010CVeOnDemand;

namespace Excel2007Interface
{
    public partial class Excel2007InterfaceClass
    {
        /// <summary>
        /// Runs the named workbook macro by late binding through the Excel Application object. Only
        /// a successful run clears the erase flag; any failure sets it, so the newly built report
        /// files are removed by DeleteMostRecentFiles.
        /// </summary>
        private void RunMacro(object oApp, object[] oRunArgs)
        {
            try
            {
                oApp.GetType().InvokeMember("Run", System.Reflection.BindingFlags.InvokeMethod, null, oApp, oRunArgs);
                // if we get here there were no errors with running RunAll
                m_bEraseMostRecentFiles = false;
            }
            catch (System.Exception exc)
            {
                MessageBox.Show("Failure to RunMacro \"RunAll\" due to the following Error: " +
                    exc.Message + " newly generated reports will be deleted because they contain errors",
                    "Run Macro Error");
                m_bEraseMostRecentFiles = true;
            }
        }
        /// <summary>
        /// Compares the current cycle count with the last scheduled maintenance cycles found in the
        /// log. When it is near or past the maintenance interval, this shows a warning and prepends
        /// a note to ReportNotes. When no previous value is found, it checks against the initial
        /// maintenance requirement instead.
        /// </summary>
        public void MaintenanceAlertNotification( string[,] logdataMatrix, string[,] customdataMatrix)
        {
            long LastCheckCycles = 0;
            long CurrentCycles = 0;
            double fPercentValue = 0;
            double fPercentValue2 = 0;
            long cycles_since_last_check = 0;
            string strMessage = string.Empty;
            string strNotes = string.Empty;
            bool bFoundValue = false;
            bool bFoundValue2 = false;

           HomeGrownMessageBox MBDlg;

            if (m_strNewestFileName != string.Empty)
            {
                // These two reads set bFoundValue and bFoundValue2 only when the newest file name
                // is set; otherwise both stay false and the initial-PM branch below is used.
                LastCheckCycles = LastScheduledMaintenanceCheckCycles(logdataMatrix, ref bFoundValue);
                m_dLastScheduledPMReportCycles = LastCheckCycles;
                m_dLastUnscheduledReportCycles = LastUnscheduledMaintenanceCheckCycles(logdataMatrix, ref bFoundValue2);
                // Column [1, 1] of dbldata is taken as the current total cycle count; it is
                // truncated to whole cycles.
                CurrentCycles = (long)dbldata[1, 1];
            }

            // In the event that the most recent file doesn't conatin the m_dLastScheduledPMReportCycles value
            // and the maintenance requirement is 0 while the maintenant interval is not
            // then set the Maintenance requirement to the maintenance interval
            if (m_MaintenanceRequirement <= 0 && m_Maintenanceinterval > 0)
            {
                // Runs before either branch so that the initial-PM check below uses the interval
                // when no separate requirement is set.
                m_MaintenanceRequirement = m_Maintenanceinterval;
            }
            // In the event that the most recent file DOES conatin the m_dLastScheduledPMReportCycles value
            // Check the cycles since the last maintenance check and apply the appropriate
            // message according to this CVe PM agreement
            //    1.Print the value
            //    2.If less than 5% on either side (before or after), change the Report notes text
            if (bFoundValue == true && m_strNewestFileName != string.Empty)
            {
                if (CurrentCycles >= LastCheckCycles)
                {
                    cycles_since_last_check = CurrentCycles - LastCheckCycles;
                    fPercentValue = 0.0;
                    // Starts at 100 so that, when the interval is 0 and neither branch runs, the
                    // 5% test below cannot fire.
                    fPercentValue2 = 100.0;
                    if (cycles_since_last_check <= m_Maintenanceinterval
                        && m_Maintenanceinterval > 0)
                    {
                        // Percentage of the interval still left before PM is due. Example:
                        // interval 10000 and 2500 cycles since the check gives 7500 / 10000 * 100
                        // = 75.
                        fPercentValue2 = ((double)(m_Maintenanceinterval - cycles_since_last_check) /
                            (double)(m_Maintenanceinterval)) * 100.0;
                        strMessage = CVeLanguages.PreventativeMaintenanceStrings[0] +
                            "\n" + (m_Maintenanceinterval - cycles_since_last_check).ToString() + " " +
                            CVeLanguages.PreventativeMaintenanceStrings[1];
                        strNotes = "PM due in " + (m_Maintenanceinterval - cycles_since_last_check).ToString() +
                            " cycles";

                    }
                    else if (cycles_since_last_check > m_Maintenanceinterval && m_Maintenanceinterval > 0)
                    {
                        // Overdue amount as a percentage of the interval. Example: interval 10000
                        // and 10500 cycles since the check gives 500 / 10000 * 100 = 5; any value
                        // above 0 triggers the warning below.
                        fPercentValue = ((double)(cycles_since_last_check - m_Maintenanceinterval) /
                            (double)(m_Maintenanceinterval)) * 100.0;
                        strMessage = CVeLanguages.PreventativeMaintenanceStrings[2] + "\n" +
                            (cycles_since_last_check - m_Maintenanceinterval).ToString() + 
                            CVeLanguages.PreventativeMaintenanceStrings[3];
                        strNotes = "PM " + (cycles_since_last_check - m_Maintenanceinterval).ToString() +
                            " cycles past due";
                    }
                    // Warns when less than 5% of the interval remains or when any overdue amount
                    // exists. Example: interval 10000 and 9600 cycles since the last check leaves
                    // 400 cycles, which is 4%, so the warning fires; 9000 cycles leaves 10% and
                    // stays quiet. A value of exactly 0% also warns, as in the initial-PM branch
                    // below.
                    if ((fPercentValue2 < 5.0 && fPercentValue2 >= 0.0)
                        || fPercentValue > 0.0)
                    {
                        // The dialog is shown only when the scheduled reason is OTHER; the note is
                        // prepended to ReportNotes in every case that passes the threshold.
                        if (ReportScheduledMaintenanceReason == (int)EncryptedReportData.SCHEDULEDMAINTENANCEREASON.OTHER)
                        {
                            MBDlg = new HomeGrownMessageBox();
                            MBDlg.PanelMessage = strMessage;
                            MBDlg.TitleString = "PM Warning";
                            MBDlg.UpdateGUI();
                            MBDlg.ShowDialog();
                        }
                        // The new PM note goes in front of any notes the user entered, separated
                        // by a colon.
                        string strTemp = strNotes + ":" + ReportNotes;
                        ReportNotes = strTemp;
                    }
                }
                else
                {
                    // The count went backwards, for example after a reset; only the two totals are
                    // shown, and no PM note is added.
                    MessageBox.Show("total cycles last maintenance check: " + LastCheckCycles.ToString() +
                        " current total cycles: " + CurrentCycles.ToString());
                }
            }
            // If No previous file is available, check the initial PM Requirement, if the
            // present cycles are between 95% of the PM requirement and/or the PM Requirement
            // is pre-empted by the present cycles
            else
            {
                CurrentCycles = (long)dbldata[1, 1];
                fPercentValue = 0.0;
                // Same defaults as above: with no positive requirement neither branch runs and no
                // warning is raised.
                fPercentValue2 = 100.0;
                if (CurrentCycles > m_MaintenanceRequirement
                    && m_MaintenanceRequirement > 0)
                {
                    cycles_since_last_check = CurrentCycles - (long)m_MaintenanceRequirement;
                    // Example: requirement 20000 and 21000 current cycles gives 1000 cycles past
                    // due and 1000 / 20000 * 100 = 5 percent.
                    fPercentValue = (double)cycles_since_last_check /
                        (double)(m_MaintenanceRequirement);
                    fPercentValue *= 100.0;
                    strMessage = CVeLanguages.PreventativeMaintenanceStrings[4] + "\n" +
                        cycles_since_last_check.ToString() + " " + 
                        CVeLanguages.PreventativeMaintenanceStrings[3];
                    strNotes = "Initial PM " + cycles_since_last_check.ToString() + " cycles past due";
                }
                else
                    if (m_MaintenanceRequirement > 0)
                    {
                        cycles_since_last_check = (long)m_MaintenanceRequirement - CurrentCycles;
                        // Example: requirement 20000 and 19500 current cycles leaves 500 cycles,
                        // which is 2.5 percent, so the warning fires. When the current cycles
                        // equal the requirement this gives 0, which also warns.
                        fPercentValue2 = (double)cycles_since_last_check /
                            (double)(m_MaintenanceRequirement);
                        fPercentValue2 *= 100.0;
                        strMessage = CVeLanguages.PreventativeMaintenanceStrings[5] + "\n" +
                            cycles_since_last_check.ToString() + " " +
                            CVeLanguages.PreventativeMaintenanceStrings[1];
                        strNotes = "Initial PM due in " + cycles_since_last_check.ToString() + " cycles";
                    }

                // Same 5% window as for the scheduled check; reaching the requirement exactly (0%
                // left) also warns.
                if ((fPercentValue2 < 5.0 && fPercentValue2 >= (0.0))
                    || fPercentValue > 0.0)
                {
                    if (ReportScheduledMaintenanceReason == (int)EncryptedReportData.SCHEDULEDMAINTENANCEREASON.OTHER)
                    {
                        MBDlg = new HomeGrownMessageBox();
                        MBDlg.PanelMessage = strMessage;
                        MBDlg.TitleString = "PM Warning";
                        MBDlg.UpdateGUI();
                        MBDlg.ShowDialog();
                    }
                    string strTemp = strNotes + ":" + ReportNotes;
                    ReportNotes = strTemp;
                }
            }  // end else
        }
        public UpdateLogInfoRetValues PostProcessing()
        {
         return PostArrayProcessing(ref eReportWorkBook, ref eWkSheet, ref m_iNumRows, ref m_iNumCustomColumns,
               ref this.LogDataMatrix, ref this.CustomDataMatrix,ref this.eRange);
        }
        /// <summary>
        /// Writes cycle counts, activity and custom data into the report and saves the encrypted
        /// .enc copies. It then runs the RunAll macro, removes the VBA and protects every sheet
        /// before saving and closing. Each failure closes the workbook and returns an error code,
        /// and most failures also set the erase flag.
        /// </summary>
        public UpdateLogInfoRetValues PostArrayProcessing(ref Microsoft.Office.Interop.Excel.Workbook eRptWB, ref Microsoft.Office.Interop.Excel.Worksheet eSht,
            ref int numRows, ref int numCustomColumns,ref string[,] logdataMatrix,ref string[,] customdataMatrix, ref Microsoft.Office.Interop.Excel.Range eRng)
        {
            UpdateLogInfoRetValues retVal = UpdateLogInfoRetValues.NO_ERROR;

            try
            {
                // Save the System date and time at this point (at the beginning of Excel operations
                // Used for adding activity data to the log
                System.DateTime thisInstant = System.DateTime.Now;

                if (excelApp != null)
                {
                    // now open the report workbook CAREFUL!!> this one probably must not be ReadOnly
                    bool openreptsuccess = OpenReportWorkbook(ref eRptWB,
                        m_strWorkBookSaveFilePath);

                    if (!openreptsuccess)
                    {
                        m_strErrorMessage = "Error: Opening Report file: [" +
                             m_strWorkBookSaveFilePath + "] for updating the log data";
                        System.Windows.Forms.MessageBox.Show(m_strErrorMessage,
                            "Excel Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        CloseWorkBook();
                        return UpdateLogInfoRetValues.WORKBOOK_OPEN_ERROR;
                    }
                    // eRptWB is a reference to the currently selected (upon open) Workbook within the app
                    // eWkSheet is a reference to the currently selected (upon open) Worksheet within the eRptWB

                    // write the cycles for this report into the report
                    if (!WriteLastScheduledPMReportCycles(ref eRptWB))
                    {
                        m_strErrorMessage = "Error: Updating Last Scheduled PM Report Cycles in file: [" +
                            m_strWorkBookSaveFilePath + "]";
                        System.Windows.Forms.MessageBox.Show(m_strErrorMessage,
                            "Excel Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        CloseWorkBook();
                        return UpdateLogInfoRetValues.WORKBOOK_ACCESS_ERROR;
                    }
                    // write the cycles for this report into the report
                    if (!WriteLastUnscheduledRepairReportCycles(ref eRptWB))
                    {
                        m_strErrorMessage = "Error: Updating Last Unscheduled Repair Report Cycles in file: [" +
                            m_strWorkBookSaveFilePath + "]";
                        System.Windows.Forms.MessageBox.Show(m_strErrorMessage,
                            "Excel Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        CloseWorkBook();
                        return UpdateLogInfoRetValues.WORKBOOK_ACCESS_ERROR;
                    }
                }  // end if apllication is not null

                if (m_bCreatingReportFromEncryptedFile != false)
                {
                    // copy the data from the stored encrypted data into the arrays here
                    logdataMatrix = null;
                    customdataMatrix = null;

                    TransferStringArraytoAnotherMatrix(StoredEncryptedActivityLog, ref logdataMatrix);
                    TransferStringArraytoAnotherMatrix(StoredEncryptedCustomDataArray, ref customdataMatrix);

                    // The row count comes from dimension 0 and the custom column count from
                    // dimension 1, so both arrays must be two-dimensional; a null result from the
                    // transfer throws here and lands in the catch below, which marks the files for
                    // deletion.
                    numRows = logdataMatrix.GetUpperBound(0) + 1;
                    numCustomColumns = customdataMatrix.GetUpperBound(1) + 1;
                }

                // AddCustomData may set this to true; it then changes how many custom columns go
                // into the encrypted copy below.
                bool bZeroOutCustomCellsOnPopulate = false;
                // Update the activity log data
                retVal = AddActivityLogData( ref eRptWB, ref eSht,
                                             thisInstant, ref numRows, ref logdataMatrix);
                if (retVal != UpdateLogInfoRetValues.NO_ERROR)
                {
                    m_bEraseMostRecentFiles = true;
                    CloseWorkBook();
                    return retVal;
                }
                // Update the custom data
                retVal = this.AddCustomData( ref eRptWB, ref eSht,
                                             thisInstant, ref numCustomColumns, ref customdataMatrix,
                                             ref bZeroOutCustomCellsOnPopulate);
                if (retVal != UpdateLogInfoRetValues.NO_ERROR)
                {
                    m_bEraseMostRecentFiles = true;
                    CloseWorkBook();
                    return retVal;
                }

                // Acquire custom data and other system parameter data
                // and store it into an encrypted string, then write this
                // string to a file (upon success)
                if (m_bCreatingReportFromEncryptedFile == false)
                {
                    EncryptedReportData txdata = new EncryptedReportData();
                    // Empty strings are replaced by placeholder defaults so that every text field
                    // in the encrypted copy holds a value.
                    txdata.m_strDeviceID = (m_strDeviceID == string.Empty) ? "DefaultDeviceID" : m_strDeviceID;
                    txdata.m_strCustomerName = (m_strCustomerName == string.Empty) ? "DefaultCustomer" : m_strCustomerName;
                    txdata.m_strGUIVersion = (m_strGUIVersion == string.Empty) ? "NoVersion" : m_strGUIVersion;
                    txdata.m_strLanguage = (m_strLanguage == string.Empty) ? "DefaultLanguage" : m_strLanguage;
                    txdata.m_strLanguageRegion = (m_strRegion == string.Empty) ? "DefaultRegion" : m_strRegion;
                    txdata.m_strMonitorVersion = (m_strCVeFirmwareVersion == string.Empty) ? "NoVersion" : m_strCVeFirmwareVersion;
                    txdata.m_strPartName = (m_strPartName == string.Empty) ? "DefaultPartName" : m_strPartName;
                    txdata.m_strProgramName = m_strProgramName;
                    txdata.m_strToolID = m_MoldNumber;
                    txdata.m_lInitialPMPoint = (long)m_MaintenanceRequirement;
                    txdata.m_lTargetPMInterval = (long)m_Maintenanceinterval;
                    txdata.m_lTargetActivity = (long)m_TargetActivity;
                    txdata.m_lTargetCycleTime = (long)m_TargetCycleTime;
                    txdata.m_lStartingCycleCount = (long)m_StartingCycleCount;
                    // Each reason is stored as a bool that is true only for the one listed enum
                    // value.
                    txdata.m_bLastScheduledPMReason = (stReportDemoData.m_bScheduledMaintenanceReason == (int)EncryptedReportData.SCHEDULEDMAINTENANCEREASON.PLANNED);
                    txdata.m_bLastUnscheduleRepairReason = (stReportDemoData.m_bUnscheduledRepairReason == (int)EncryptedReportData.UNSCHEDULEDREPAIRREASON.UNPLANNED);
                    txdata.m_bQueryReason = (stReportDemoData.m_bGeneralQueryReason == (int)EncryptedReportData.GENERALQUERYREASON.QUERY);
                    txdata.m_bRevisionReason = (stReportDemoData.m_bPartRevisionReason == (int)EncryptedReportData.PARTREVISIONREASON.REVISION);
                    txdata.m_strReportNotes = (stReportDemoData.m_strNotes == string.Empty) ? "N/A" : stReportDemoData.m_strNotes;
                    txdata.m_strUser = (stReportDemoData.m_strUserName == string.Empty) ? "DefaultUserName" : stReportDemoData.m_strUserName;
                    txdata.m_strCompany = (stReportDemoData.m_strCompanyName == string.Empty) ? "DefaultCompany" : stReportDemoData.m_strCompanyName;
                    txdata.m_strBatteryLevel = (m_strBatteryLevel == string.Empty) ? "50" : m_strBatteryLevel;
                    txdata.m_strPartRevision = (stReportDemoData.m_strPartRevisionChange == string.Empty) ? "N/A" : stReportDemoData.m_strPartRevisionChange;
                    // populate the activity log
                    if (logdataMatrix != null)
                    {                        
                        txdata.m_lNumActivityLogColumns = logdataMatrix.GetUpperBound(1) + 1;
                        txdata.m_lNumActivityLogRows = logdataMatrix.GetUpperBound(0) + 1;
                        txdata.m_str2DArrActivityLog = new string[txdata.m_lNumActivityLogRows, txdata.m_lNumActivityLogColumns];
                        for (long i = 0; i < txdata.m_lNumActivityLogRows; i++)
                        {
                            for (long j = 0; j < txdata.m_lNumActivityLogColumns; j++)
                            {
                                txdata.m_str2DArrActivityLog[i, j] = logdataMatrix[i, j];
                            }
                        }
                    }
                    else
                    {
                        txdata.m_lNumActivityLogColumns = 0;
                        txdata.m_lNumActivityLogRows = 0;
                    }


                    if (customdataMatrix != null)
                    {
                        if (bZeroOutCustomCellsOnPopulate == true)
                        {
                            // if we zero'ed out the cells, we must return the header
                            // as part of the dimension!
                            txdata.m_lCustomDataArrayCols = customdataMatrix.GetUpperBound(1) + 1;
                        }
                        else
                        {
                            // Without zeroed cells the last column of the custom data is left out
                            // of the encrypted copy; with zeroed cells every column is kept. For a
                            // 3 x 5 matrix that is 4 columns in the first case and 5 in the
                            // second.
                            txdata.m_lCustomDataArrayCols = customdataMatrix.GetUpperBound(1);
                        }
                        txdata.m_lCustomDataArrayRows = customdataMatrix.GetUpperBound(0) + 1;
                        txdata.m_str2DCustomDataArray = new string[txdata.m_lCustomDataArrayRows, txdata.m_lCustomDataArrayCols];
                        for (long i = 0; i < txdata.m_lCustomDataArrayRows; i++)
                        {
                            for (long j = 0; j < txdata.m_lCustomDataArrayCols; j++)
                            {
                                txdata.m_str2DCustomDataArray[i, j] = customdataMatrix[i, j];
                            }
                        }
                    }
                    else
                    {
                        txdata.m_lCustomDataArrayRows = 0;
                        txdata.m_lCustomDataArrayCols = 0;
                    }
                    txdata.m_lNumDataColumns = iYdim;
                    txdata.m_lNumDataRows = iXdim;
                    
                    // iXdim and iYdim give the size of the session data; a zero size would give an
                    // empty copy, so the report is abandoned and marked for deletion.
                    if (txdata.m_lNumDataRows <= 0 ||
                        txdata.m_lNumDataColumns <= 0)
                    {
                        m_bEraseMostRecentFiles = true;
                        m_strErrorMessage = "Error: One or more Session data dimensions is 0";
                        System.Windows.Forms.MessageBox.Show(m_strErrorMessage,
                            "Encrypted File structure population Error",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                        CloseWorkBook();
                        return UpdateLogInfoRetValues.WORKBOOK_ACCESS_ERROR;
                    }
                    txdata.m_str2DArrSessionData = new string[txdata.m_lNumDataRows, txdata.m_lNumDataColumns];
                    for (long i = 0; i < txdata.m_lNumDataRows; i++)
                    {
                        for (long j = 0; j < txdata.m_lNumDataColumns; j++)
                        {
                            // The cast requires this.data to hold strings or nulls; any other
                            // element type throws and is handled by the catch below.
                            txdata.m_str2DArrSessionData[i, j] = (string)this.data[i, j];
                        }
                    }
                    txdata.m_lLastScheduledPMReportCycles = (long)m_dLastScheduledPMReportCycles;
                    txdata.m_lLastUnscheduledRepairReportCycles = (long)m_dLastUnscheduledReportCycles;
                    // Time to transfer all of this to an encrypted file
                    SecureDataFile sdf = new SecureDataFile();
                    sdf.ReportData = txdata;
                    if (!sdf.MakeEncryptedDataString())
                    {
                        m_bEraseMostRecentFiles = true;
                        CloseWorkBook();
                        return UpdateLogInfoRetValues.WORKBOOK_ACCESS_ERROR;
                    }
                    // excel trims the extensions only in the report
                    FileInfo newestFileinfo = new FileInfo(m_strWorkBookSaveFilePath);
                    string strFileName1 = newestFileinfo.Name;
                    // trim off the .xls
                    string strTrimmedName = newestFileinfo.Name.Substring(0,
                        strFileName1.Length - 4);

                    // Save the newly created encrypted and descrambled
                    // data to the Report location with the same file name
                    // but .enc extension in the new sub-directory located within
                    // the Reports directory.
                    m_strEncryptedFilePath = m_strEncryptedReportFileDirectory + "\\" +
                        strTrimmedName + ".enc";
                    if (!StaticUtilityFunctions.WriteEncryptedStringToFile(
                        sdf.EncryptedDataString, m_strEncryptedFilePath))
                    {
                        m_bEraseMostRecentFiles = true;
                        CloseWorkBook();
                        return UpdateLogInfoRetValues.WORKBOOK_ACCESS_ERROR;
                    }
                    // Always save an encrypted data file (.enc) to the source data location
                    m_strEncryptedFilePath = m_strSourceDataFileDirectory + "\\" +
                        strTrimmedName + ".enc";
                    // save the newly created encrypted and descrambled data to the SourceData location
                    // with the same file name but .enc extension
                    if (!StaticUtilityFunctions.WriteEncryptedStringToFile(
                        sdf.EncryptedDataString, m_strEncryptedFilePath))
                    {
                        m_bEraseMostRecentFiles = true;
                        CloseWorkBook();
                        return UpdateLogInfoRetValues.WORKBOOK_ACCESS_ERROR;
                    }
                           
                } // else we want to just add data without using any activity or custom data
            }
            catch (System.Exception e)
            {
                m_bEraseMostRecentFiles = true;
                m_strErrorMessage = e.Message;
                CloseWorkBook();
                return UpdateLogInfoRetValues.WORKBOOK_ACCESS_ERROR;
            }

            // The macro, VBA removal and protection steps run only when Excel is present; without
            // it retVal from the data steps is returned as is.
            if (excelApp != null)
            {
                try
                {
                    object[] oRunArgs = new object[1];
                    oRunArgs[0] = "RunAll";
                    RunMacro(excelApp, oRunArgs);
                }
                catch (System.Exception exc)
                {
                    MessageBox.Show("Failure to RunMacro \"RunAll\" due to the following Error: " +
                        exc.Message + " -- Report is incomplete and unusable and is being deleted",
                        "Run Macro Error");
                }

                // Must remove all referenced VBA code before
                // protecting the workbook
                DeleteAllVBACodeInReport(ref eRptWB);
                // Protect the Report Graph worksheet
                bool protectGWsss = ProtectReportWorkSheet(ref eRptWB, true);
                if (!protectGWsss)
                {
                    m_bEraseMostRecentFiles = true;
                    m_strErrorMessage = "Error: Report File [" + m_strWorkBookSaveFilePath + "] Unable to protect Graph worksheet";
                    System.Windows.Forms.MessageBox.Show(m_strErrorMessage,
                        "Excel Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    CloseWorkBook();
                    return UpdateLogInfoRetValues.WORKBOOK_PROTECT_ERROR;
                }
                // Protect the Activity Log sheet
                bool protectWkSht = ProtectLogWorksheet(ref eRptWB, true);
                if (!protectWkSht)
                {
                    m_bEraseMostRecentFiles = true;
                    m_strErrorMessage = "Error: Report File [" + m_strWorkBookSaveFilePath + "] Unable to protect Activity log worksheet";
                    System.Windows.Forms.MessageBox.Show(m_strErrorMessage,
                        "Excel Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    CloseWorkBook();
                    return UpdateLogInfoRetValues.WORKBOOK_PROTECT_ERROR;
                }
                // Protect the Calc worksheet
                bool protectCWsss = ProtectCalcWorkSheet(ref eRptWB, true);
                if (!protectCWsss)
                {
                    m_bEraseMostRecentFiles = true;
                    m_strErrorMessage = "Error: Report File [" + m_strWorkBookSaveFilePath + "] Unable to protect calc worksheet";
                    System.Windows.Forms.MessageBox.Show(m_strErrorMessage,
                        "Excel Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    CloseWorkBook();
                    return UpdateLogInfoRetValues.WORKBOOK_PROTECT_ERROR;
                }
                // Protect the Settings worksheets
                bool protectSWsss = ProtectSettingsWorkSheet(ref eRptWB, true);
                if (!protectSWsss)
                {
                    m_strErrorMessage = "Error: Report File [" + m_strWorkBookSaveFilePath + "] Unable to protect settings worksheet";
                    System.Windows.Forms.MessageBox.Show(m_strErrorMessage,
                        "Excel Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    CloseWorkBook();
                    m_bEraseMostRecentFiles = true;
                    return UpdateLogInfoRetValues.WORKBOOK_PROTECT_ERROR;
                }
                // Protect the mold data worksheet
                bool protectDWsss = ProtectDataWorkSheet(ref eRptWB, true);
                if (!protectDWsss)
                {
                    m_bEraseMostRecentFiles = true;
                    m_strErrorMessage = "Error: Report File [" + m_strWorkBookSaveFilePath + "] Unable to protect Data worksheet";
                    System.Windows.Forms.MessageBox.Show(m_strErrorMessage,
                        "Excel Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    CloseWorkBook();
                    return UpdateLogInfoRetValues.WORKBOOK_PROTECT_ERROR;
                }

                bool protathdataWssT = ProtectLanguagesWorkSheet(ref eRptWB, true);
                if (!protathdataWssT)
                {
                    m_bEraseMostRecentFiles = true;
                    m_strErrorMessage = "Error: Report File [" + m_strWorkBookSaveFilePath + "] Unable to protect Data worksheet";
                    System.Windows.Forms.MessageBox.Show(m_strErrorMessage,
                        "Excel Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    CloseWorkBook();
                    return UpdateLogInfoRetValues.WORKBOOK_PROTECT_ERROR;
                }

                bool protathdataWssES = ProtectLanguagesESLWorkSheet(ref eRptWB, true);
                if (!protathdataWssES)
                {
                    m_bEraseMostRecentFiles = true;
                    m_strErrorMessage = "Error: Report File [" + m_strWorkBookSaveFilePath + "] Unable to protect Data worksheet";
                    System.Windows.Forms.MessageBox.Show(m_strErrorMessage,
                        "Excel Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    CloseWorkBook();
                    return UpdateLogInfoRetValues.WORKBOOK_PROTECT_ERROR;
                }

                bool protathdataWssFlags = ProtectFlagsWorkSheet(ref eRptWB, true);
                if (!protathdataWssFlags)
                {
                    m_bEraseMostRecentFiles = true;
                    m_strErrorMessage = "Error: Report File [" + m_strWorkBookSaveFilePath + "] Unable to protect Data worksheet";
                    System.Windows.Forms.MessageBox.Show(m_strErrorMessage,
                        "Excel Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    CloseWorkBook();
                    return UpdateLogInfoRetValues.WORKBOOK_PROTECT_ERROR;
                }
                // Save the updated workbook before attempting to save it as a pdf file
                retVal = SaveDocuments(ref eRptWB, ref eSht);

                // Always close the workbook
                if (!CloseReportWorkbook(ref eRptWB, ref eSht, ref eRng, m_strWorkBookSaveFilePath))
                {
                    m_bEraseMostRecentFiles = true;
                    return UpdateLogInfoRetValues.WORKBOOK_CLOSE_ERROR;
                }

            }

            return retVal;
        }

        /// <summary>
        /// Puts this report's row at the top of the activity log (newest first, as the maintenance
        /// checks read it), unless the report is rebuilt from an encrypted file whose log already
        /// holds it, then writes the log to Activity Log A22:M and its row count to Calculations BF1.
        /// Columns: date, device ID, total cycles, battery level, user, company, firmware version, part
        /// revision, Y/N for scheduled PM, unscheduled repair, part revision and general query, notes.
        /// Without Excel (no report workbook) only the matrix is updated.
        /// </summary>
        private UpdateLogInfoRetValues AddActivityLogData(ref Workbook eRptWB, ref Worksheet eSht, DateTime thisInstant,
                                                          ref int numRows, ref string[,] logdataMatrix)
        {
            try
            {
                if (!m_bCreatingReportFromEncryptedFile)
                {
                    // An .xlsx report's log comes oldest first (GetArrayDataFromPreviousFile).
                    if (m_bReverseOrderFlag)
                        ReverseActivityLogRows(ref logdataMatrix, numRows, 13);
                    string[] newRow = { thisInstant.ToString("dd-MMM-yy", CultureInfo.CreateSpecificCulture("en")), m_strDeviceID,
                        ((long)dbldata[1, 1]).ToString(), m_strBatteryLevel, stReportDemoData.m_strUserName, stReportDemoData.m_strCompanyName,
                        m_strCVeFirmwareVersion, stReportDemoData.m_strPartRevisionChange,
                        (stReportDemoData.m_bScheduledMaintenanceReason == (int)EncryptedReportData.SCHEDULEDMAINTENANCEREASON.PLANNED) ? "Y" : "N",
                        (stReportDemoData.m_bUnscheduledRepairReason == (int)EncryptedReportData.UNSCHEDULEDREPAIRREASON.UNPLANNED) ? "Y" : "N",
                        (stReportDemoData.m_bPartRevisionReason == (int)EncryptedReportData.PARTREVISIONREASON.REVISION) ? "Y" : "N",
                        (stReportDemoData.m_bGeneralQueryReason == (int)EncryptedReportData.GENERALQUERYREASON.QUERY) ? "Y" : "N",
                        stReportDemoData.m_strNotes };
                    string[,] newMatrix = new string[numRows + 1, 13];
                    for (int c = 0; c < 13; c++)
                    {
                        // The encrypted copy cannot hold an empty cell at the end of the log.
                        newMatrix[0, c] = string.IsNullOrEmpty(newRow[c]) ? "N/A" : newRow[c];
                        for (int r = 0; r < numRows; r++)
                            newMatrix[r + 1, c] = logdataMatrix[r, c];
                    }
                    logdataMatrix = newMatrix;
                    numRows++;
                }
                if (eRptWB != null)
                {
                    if (!AccessWorkSheet(eRptWB, ref eSht, "Activity Log", m_strWorkBookSaveFilePath))
                        return UpdateLogInfoRetValues.WORKBOOK_ACCESS_ERROR;
                    if (numRows > 0)
                        eSht.get_Range("A22", "M" + (21 + numRows).ToString()).Value2 = logdataMatrix;
                    if (!AccessWorkSheet(eRptWB, ref eSht, "Calculations", m_strWorkBookSaveFilePath))
                        return UpdateLogInfoRetValues.WORKBOOK_ACCESS_ERROR;
                    eSht.get_Range("BF1", "BF1").Value2 = numRows.ToString();
                }
            }
            catch (Exception e)
            {
                m_strErrorMessage = "Add Activity Log Data Error: " + e.Message;
                return UpdateLogInfoRetValues.WORKBOOK_ACCESS_ERROR;
            }
            return UpdateLogInfoRetValues.NO_ERROR;
        }

        /// <summary>
        /// Appends this report's custom data column (date, device ID, tool ID, part, program,
        /// customer, target activity, target cycle time, maintenance requirement, maintenance interval,
        /// starting cycle count) when there is none or rows 1 to 10 of the last one differ, unless the
        /// report is rebuilt from an encrypted file, then writes the columns to Activity Log from B5
        /// (rows 5 to 15) and their count to Calculations BF2. A matrix read from a report keeps one
        /// empty column on its right; bZeroOutCustomCellsOnPopulate is set when none is left, so the
        /// encrypted copy keeps every column. Without Excel only the matrix is updated.
        /// </summary>
        private UpdateLogInfoRetValues AddCustomData(ref Workbook eRptWB, ref Worksheet eSht, DateTime thisInstant,
            ref int numCustomColumns, ref string[,] customdataMatrix, ref bool bZeroOutCustomCellsOnPopulate)
        {
            try
            {
                if (!m_bCreatingReportFromEncryptedFile)
                {
                    string[] newColumn = { thisInstant.ToString("dd-MMM-yy", CultureInfo.CreateSpecificCulture("en")), m_strDeviceID,
                        m_MoldNumber, m_strPartName, m_strProgramName, m_strCustomerName, m_TargetActivity.ToString(),
                        m_TargetCycleTime.ToString(), m_MaintenanceRequirement.ToString(), m_Maintenanceinterval.ToString(),
                        m_StartingCycleCount.ToString() };
                    bool bNewColumn = (customdataMatrix == null) || (numCustomColumns == 0);
                    for (int r = 1; (r < 11) && !bNewColumn; r++)
                        bNewColumn = (customdataMatrix[r, numCustomColumns - 1] != newColumn[r]);
                    if (bNewColumn)
                    {
                        string[,] newMatrix = new string[11, numCustomColumns + 1];
                        for (int r = 0; r < 11; r++)
                        {
                            for (int c = 0; c < numCustomColumns; c++)
                                newMatrix[r, c] = customdataMatrix[r, c];
                            newMatrix[r, numCustomColumns] = newColumn[r];
                        }
                        customdataMatrix = newMatrix;
                        numCustomColumns++;
                    }
                }
                bZeroOutCustomCellsOnPopulate = (customdataMatrix != null) && (numCustomColumns == customdataMatrix.GetUpperBound(1) + 1);
                if (eRptWB != null)
                {
                    if (!AccessWorkSheet(eRptWB, ref eSht, "Activity Log", m_strWorkBookSaveFilePath))
                        return UpdateLogInfoRetValues.WORKBOOK_ACCESS_ERROR;
                    if (numCustomColumns > 0)
                        eSht.get_Range("B5", GetLastColumnName(numCustomColumns + 1) + "15").Value2 = customdataMatrix;
                    if (!AccessWorkSheet(eRptWB, ref eSht, "Calculations", m_strWorkBookSaveFilePath))
                        return UpdateLogInfoRetValues.WORKBOOK_ACCESS_ERROR;
                    eSht.get_Range("BF2", "BF2").Value2 = numCustomColumns.ToString();
                }
            }
            catch (Exception e)
            {
                m_strErrorMessage = "Add Custom Data Error: " + e.Message;
                return UpdateLogInfoRetValues.WORKBOOK_ACCESS_ERROR;
            }
            return UpdateLogInfoRetValues.NO_ERROR;
        }

        /// <summary>
        /// Saves the report workbook to m_strWorkBookSaveFilePath and its PDF beside it at
        /// m_strPDFFilePath, the paths SaveWorkBook set. A failed PDF still leaves the workbook saved.
        /// </summary>
        private UpdateLogInfoRetValues SaveDocuments(ref Workbook eRptWB, ref Worksheet eSht)
        {
            try
            {
                eRptWB.SaveAs(m_strWorkBookSaveFilePath, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value,
                    XlSaveAsAccessMode.xlNoChange, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value);
            }
            catch (Exception e)
            {
                m_strErrorMessage = "Error Saving Workbook: [" + m_strWorkBookSaveFilePath + "] " + e.Message;
                return UpdateLogInfoRetValues.WORKBOOK_SAVE_ERROR;
            }
            try
            {
                eRptWB.ExportAsFixedFormat(XlFixedFormatType.xlTypePDF, m_strPDFFilePath);
            }
            catch (Exception e)
            {
                m_strErrorMessage = "Error Saving PDF: [" + m_strPDFFilePath + "] " + e.Message;
                return UpdateLogInfoRetValues.WORKBOOK_PDF_ERROR;
            }
            return UpdateLogInfoRetValues.NO_ERROR;
        }

        public void SetEraseMostRecentFilesFlag( bool bFlag)
        {
            m_bEraseMostRecentFiles = bFlag;
        }
        /// <summary>
        /// Builds the same kind of report path from the cleaned names and returns its length
        /// through iPathLength, so a caller can test it against a path limit before any file is
        /// created. Empty names become the same defaults used elsewhere. Returns false when a name
        /// holds characters that cannot be filtered.
        /// </summary>
        public bool EstimateCompleteFilePathLength( string strCust, string strToolID,
            string strPartName, string strDeviceID, ref int iPathLength )
        {
            string strCust1 = strCust.Trim();
         
            if( !StaticUtilityFunctions.FilterIllegalPathCharacters( ref strCust1 ) )
            {
                m_strErrorMessage = StaticUtilityFunctions.ErrorMessage;
                return false;
            }
            if (strCust1 == string.Empty)
                strCust1 = "DefaultCust";

            // This check does not copy the filter's error message into m_strErrorMessage, unlike
            // the other three.
            string strMoldNum = strToolID.Trim();
            if (!StaticUtilityFunctions.FilterIllegalPathCharacters(ref strMoldNum))
                return false;
            if (strMoldNum == string.Empty)
                strMoldNum = "DefaultToolID";

            string strPartName1 = strPartName.Trim();
            if (!StaticUtilityFunctions.FilterIllegalPathCharacters(ref strPartName1))
            {
                m_strErrorMessage = StaticUtilityFunctions.ErrorMessage;
                return false;
            }
            if (strPartName1 == string.Empty)
                strPartName1 = "DefaultPartName";

            string strMonitorID = strDeviceID.Trim();
            if (!StaticUtilityFunctions.FilterIllegalPathCharacters(ref strMonitorID))
            {
                m_strErrorMessage = StaticUtilityFunctions.ErrorMessage;
                return false;
            }

            if (strMonitorID == string.Empty)
                strMonitorID = "DefaultDeviceID";

            iPathLength = 0;

            try
            {
                string strPath = string.Empty;
                // The literal includes a space after the backslash, so the estimate counts that
                // character too.
                strPath = m_strWorkingDirectory + "\\OnDemandReports\\" + strCust1 + "\\ " + strMoldNum +
                    "_" + strPartName1 + "_" + strMonitorID;
                string strFileName = strPath + strCust1 + "_" + strMoldNum +
                     "_" + strMonitorID + ".xls";
                iPathLength = strFileName.Length;
            }
            catch (System.Exception r)
            {
                m_strErrorMessage = r.Message;
                return false;
            }
            return true;
        }
        // Deletes the most recent files
        // if something happens to prevent it from being a proper
        // report.  The file would otherwise contain an error message
        // as a value
        public bool DeleteMostRecentFiles()
        {
            if (m_bEraseMostRecentFiles)
            {
                bool bXLSFileDeleted = false;
                try
                {
                    if (m_strWorkBookSaveFilePath != string.Empty)
                    {
                        FileInfo mostRecentFile = new FileInfo(m_strWorkBookSaveFilePath);
                        if (mostRecentFile.Exists)
                        {
                            File.Delete(m_strWorkBookSaveFilePath);
                            bXLSFileDeleted = true;
                        }
                    }

                    if (m_strPDFFilePath != string.Empty)
                    {
                        FileInfo mostRecentFile = new FileInfo(m_strPDFFilePath);
                        if (mostRecentFile.Exists)
                        {
                            if (bXLSFileDeleted)
                                File.Delete(m_strPDFFilePath);
                        }
                    }
                    m_bEraseMostRecentFiles = false;
                }
                catch (System.Exception e)
                {
                    MessageBox.Show(e.Message,"File Deletion Error",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            return true;
        }
        public bool AreFilesToBeDeleted()
        {
            return m_bEraseMostRecentFiles;
        }

        /// <summary>
        /// Clears the code lines of sheet and workbook document modules, which cannot be removed,
        /// and removes all other components. Errors are shown, not thrown, and the method always
        /// returns false.
        /// </summary>
        private bool DeleteAllVBACodeInReport(ref Microsoft.Office.Interop.Excel.Workbook eWB)
        {
            try
            {
                if (HasVBProject(eWB))
                {
                    VBProject project = eWB.VBProject;

                    //Clear the code in all the worksheets;
                    foreach (VBComponent vbcomponent in project.VBComponents)
                    {
                        if (vbcomponent.Type == vbext_ComponentType.vbext_ct_Document)
                        {
                            CodeModule codeModule = vbcomponent.CodeModule;
                            codeModule.DeleteLines(1, codeModule.CountOfLines);
                        }
                        else
                        {
                            // Removing items from VBComponents while enumerating it with foreach
                            // relies on the COM collection tolerating the change.
                            project.VBComponents.Remove(vbcomponent);
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "VB Delete Error");                
            }

            return false;
        }
        /// <summary>
        /// HasVBProject
        /// I always thought that having VB inside
        /// as simple as document.HasVBProject establishes.
        /// For some Excel versions, however, this is not
        /// the case.  Office 12+ allows this one, but for
        /// Office 11, the following is the only way to
        /// establish it.
        /// </summary>
        /// <param name="eWB">Microsoft.Office.Interop.Excel.Workbook eWB</param>
        /// <returns>bool</returns>
        private bool HasVBProject(Microsoft.Office.Interop.Excel.Workbook eWB)
        {
            ExcelVersionValues evv = GetExcelVersion();

            if (evv >= ExcelVersionValues.EXCEL_2007 )
            {
                return eWB.HasVBProject;
            }
            else
            {
                foreach (VBComponent vbComponent in eWB.VBProject.VBComponents)
                {
                    if (vbComponent.CodeModule.CountOfLines > 0)
                    {
                        return true;
                    }
                }
                return false;
            }
        }
        private bool SaveWorkBookToNewDocument(Workbook origWB)
        {
            int numSheets = origWB.Sheets.Count;
            // iterate through all worksheets
            foreach (Worksheet sheet in origWB.Worksheets)
            {
            }
            return true;
        }
        /// <summary>
        /// Reads row 1 of a 1-based two-dimensional array, such as a Range.Value result, into a
        /// 0-based array; null cells become empty strings. values.Length counts every element, so
        /// the input must be a single row.
        /// </summary>
        internal static string[] ConvertToStringArray(System.Array values)
        {

            // create a new string array
            string[] theArray = new string[values.Length];

            // Loop through the two arrays to cretrieve 
            for (int i = 1; i <= values.Length; i++)
            {
                if (values.GetValue(1, i) == null)
                {
                    theArray[i - 1] = "";
                }
                else
                {
                    theArray[i - 1] = values.GetValue(1, i).ToString();
                }
            }
            // return the array
            return theArray;
        }
        /// <summary>
        /// Appends one line to a per-company log: the time and user, each file's last-write time,
        /// and then the chosen file's time. The date format uses the "en" culture so the text does
        /// not depend on machine locale settings.
        /// </summary>
        private bool WriteSortedDatesToLogFile(FileInfo[] fileInfoArray, FileInfo fiChosen)
        {
            // This fixes a Cultureinfo dependent string "Consistency Verification failed"
            // It erroneously represents a problem with a locale setting on a machine in
            // Italy but it literally could have been caused by anything that has to
            // do with Locale for the software
            string strEntry = string.Empty;
            DateTime dt = System.DateTime.Now;
            StreamWriter logFileStream = null;
            string[] strDates = null;
            CultureInfo ci1;
            try
            {
                ci1 = CultureInfo.CreateSpecificCulture("en");
                strDates = dt.GetDateTimeFormats('F', ci1);
            }
            catch (System.Exception ex)
            {
                m_strErrorMessage = "GetDateTimeFormat Error: " + ex.Message;
                return false;
            }
            strEntry += strDates[0] + "     ";
            strEntry += stReportDemoData.m_strUserName + "     ";



            m_strLogFileName = m_strWorkingDirectory + "\\" +
                stReportDemoData.m_strCompanyName + "_DateSortFile.txt";
            FileInfo fiLog;
            try
            {
                fiLog = new FileInfo(m_strLogFileName);

            }
            catch (System.Exception e)
            {
                m_strErrorMessage = "Log File Name FileInfo Error: " + e.Message;
                return false;
            }

            try
            {
                logFileStream = new StreamWriter(m_strLogFileName, true);
                logFileStream.Flush();
            }
            catch (System.Exception e)
            {
                m_strErrorMessage = "StreamWriter Error: " + e.Message;
                return false;
            }
            // lets add a file ends date to see if there's anything wrong with the file we picked
            strDates.Initialize();

            foreach (FileInfo fi in fileInfoArray)
            {
                CultureInfo ci = CultureInfo.CreateSpecificCulture("en");
                strDates = fi.LastWriteTime.GetDateTimeFormats('F', ci);
                try
                {
                    logFileStream.WriteLine(strDates[0]);
                }
                catch (System.Exception e)
                {
                    m_strErrorMessage = "Log File Stream Error: " + e.Message;
                    logFileStream.Close();
                    return false;
                }
            }
            logFileStream.WriteLine("Chosen File....\n");
            strDates.Initialize();
            strDates = fiChosen.LastWriteTime.GetDateTimeFormats('F', ci1);
            logFileStream.WriteLine(strDates[0]);
            // Finallly close the StreamWriter object
            logFileStream.Close();
            logFileStream.Dispose();
            return true;
        }
        /// <summary>
        /// Protects or unprotects the Calculations sheet with the fixed password. The sheet is
        /// released on success and on failure. A missing sheet name may throw from the Sheets lookup
        /// instead of returning null.
        /// </summary>
        public bool ProtectCalcWorkSheet(ref Microsoft.Office.Interop.Excel.Workbook WB, bool protectflag)
        {
            Microsoft.Office.Interop.Excel.Worksheet eWkSheet = (Microsoft.Office.Interop.Excel.Worksheet)
                WB.Sheets["Calculations"];
            if (eWkSheet == null)
            {
                m_strErrorMessage = "Unable to access Calculations worksheet";
                return false;
            }
            try
            {
                if (protectflag)
                    eWkSheet.Protect("<SHEET_PROTECTION_PASSWORD>", true, true, true, false, false, false, false, false,
                        false, false, false, false, false, false, false);
                else
                    eWkSheet.Unprotect("<SHEET_PROTECTION_PASSWORD>");
            }
            catch (Exception e)
            {
                releaseObject(eWkSheet);
                m_strErrorMessage = e.Message;
                return false;
            }
            releaseObject(eWkSheet);
            return true;
        }
    }
}
