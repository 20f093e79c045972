/*
 * Groups the user, company, email, reason, change and note values for a report into one public
 * value type, nested in the partial Excel2007InterfaceClass.
 */
namespace Excel2007Interface
{
    public partial class Excel2007InterfaceClass
    {
        public struct ReportDemographicsData
        {
            public string m_strUserName;
            public string m_strCompanyName;
            public string m_strEmailAddress;
            /// <summary>
            /// The four reason fields are plain ints, and the code shown sets no range for them.
            /// </summary>
            public int m_bPartRevisionReason;
            public int m_bScheduledMaintenanceReason;
            public int m_bUnscheduledRepairReason;
            public int m_bGeneralQueryReason;
            public string m_strPartRevisionChange;
            public string m_strNotes;
            public string m_strLanguage;
        };
    }
}
