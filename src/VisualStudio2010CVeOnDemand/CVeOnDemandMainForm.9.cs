using System;
using System.IO.Ports;
using System.Net.Mail;
using System.Windows.Forms;
using System.Diagnostics;
using System.Linq;
using VisualStudio2010CVeOnDemand.Properties;
using Excel2007Interface;

// Dieser Code ist nur für Windows!


namespace VisualStudio2010CVeOnDemand
{
    public partial class CVeOnDemandMainForm : Form
    {
        /// <summary>
        /// Shared by the whole partial class because it is static, so every instance of the main
        /// form reads and writes the same value.
        /// </summary>
        static string tempStr = string.Empty;
        // A structure with all info that is supposed to be displayed on the mail page

        public struct CVeDeviceInfoStruct
        {
            public Char[] ProgramName;     // Name of the selected program
            public Char[] MoldNumber;      // Mold Number of the selected program
            public Char[] PartName;        // Part Name of the selected program
            public Char[] TargetActivity;  // Number of Target Activity
            public Char[] TargetCycles;    // Number of Target Cycles
            public Char[] CustomerName;    // Customer name
            public Char[] MaintenanceRequirement;   // Maintenance every (Actuations)
            public Char[] MaintenanceInterval;
            public Char[] StartingCycleCount;       // Cycles:
            public Char[] toolXfer;               // Tool Xfer yes / no
            public Char[] lastPMReportCycles;     // Cycle count for last scheduled PM?
            public Char[] lastUnscheduleReportCycles;  // --- // ---  for last unscheduled report?
           
            
        }

        // A structure with all info that is supposed to be displayed on the help desk request page
        public struct CVeHelpDeskRequestInfoStruct
        {
            public string m_strName;                     // User Name
            public string m_strCompany;                  // User company
            public string m_strDeviceID;                 // Device ID (CVe Identifier)
            public string m_strPhoneNumber;              // User phone number
            public string m_strEmailAddr;                // User email address
            public string m_strIssueDescription;         // Issue description
        }

        /// <summary>
        /// Holds what the report page collects. The four reason flags are separate bools, so
        /// nothing here stops more than one of them or none of them from being set.
        /// </summary>
        public struct CVeReportInfoStruct
        {
            public string m_strName;                     // User Name
            public string m_strCompany;                  // User company
            public string m_strReportCustomerEmailAddr;  // Report recipient email
            public string m_strNotes;                    // User notes
            public bool m_bPartRevisionReason;           // The reason for this report is part revision
            public bool m_bScheduledMaintenanceReason;   // The reason for this report is scheduled maintenance
            public bool m_bUnscheduledRepairReason;      // The reason for this report is unscheduled repair
            public bool m_bGeneralQueryReason;           // The reason for this report is general query
            /// <summary>
            /// Only has meaning alongside m_bPartRevisionReason.
            /// </summary>
            public string m_strPartRevisionValue;        // Part revision value
        }

        // A structure with all info that is supposed to be displayed on the password request/creation page
        public struct CVeUnlockRequestInfoStruct
        {
            public string m_strName;                     // User Name
            public string m_strCompany;                  // User company
            public string m_strDeviceID;                 // Device ID (CVe Identifier)
            public string m_strPhoneNumber;              // User phone number
            public string m_strEmailAddr;                // User email address
            public string m_strAdditionalInfo;           // Additional info (like PO#)
        }

        // A structure for local email correspondence
        public struct LocalEmailStruct
        {
            public string m_strSenderEmailAddr;          // Sender email address
            public string m_strPassword;                 // Password for the former one
            public string m_strUserName;                 // User name for the user e-mail account
            public string m_strServerName;               // Server address of sender account
            /// <summary>
            /// Paired with SSL when the SMTP connection is opened.
            /// </summary>
            public int m_iPortNumber;                    // Used port number
            public bool m_bAllUserInfoAllowed;           // The password request email contains more user information
            /// <summary>
            /// Decides whether the SMTP connection to the sender's server uses SSL.
            /// </summary>
            public bool SSL;                             // Is required by the GMX.com smtp-Server
        }

        // A structure to read a delimited file

        public struct SessionColumn
        {
            public string m_strHeader;
            public string[] m_strRowValues;
        }

        /// <summary>
        /// The row and column counts are stored apart from the arrays, so they have to be kept
        /// equal to m_stMatrixColumn.Length and to each column's m_strRowValues.Length.
        /// </summary>
        public struct SessionMatrix
        {
            public int m_iNumberOfMatrixRows;
            public int m_iNumberOfMatrixColumns;
            public SessionColumn[] m_stMatrixColumn;
        }


        // A delegate to help run a message box from within a class 
        public delegate void HomeMadeMessageBoxDelegate(string msg);

        // A delegate to help display readed seura data in the main GUI from a different class or thread
        	public delegate void UpdateSummarStatusDelegate(string strMessage);
    }
}
