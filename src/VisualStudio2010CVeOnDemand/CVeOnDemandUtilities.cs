/*
 * Keeps track of the removable drives on the machine in static lists that both methods share.
 * GetCurrentDriveList has to run first: it rebuilds currentDriveList and saves the previous result
 * in oldDriveList. GetFlashDriveLocation then reports, from that list, where the drives are and
 * whether they are ready. GetCurrentDriveList reports failures through a false return and
 * ErrorMessage instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace VisualStudio2010CVeOnDemand
{
    class CVeOnDemandUtilities
    {
        #region Accessors
        /// <summary>
        /// Holds the message of the last exception caught by GetCurrentDriveList. It is never reset
        /// on success, so it is only meaningful after a false return.
        /// </summary>
        public static string ErrorMessage
        {
            get { return m_strErrorMessage; }
        }
        #endregion
        #region Methods

        /// <summary>
        /// If enumeration throws, numDrives stays 0, the method returns false, and currentDriveList
        /// may be partly filled.
        /// </summary>
        public static bool GetCurrentDriveList(ref int numDrives)
        {
            try
            {
                numDrives = 0;
                // The earlier drive set is copied before the rebuild, so oldDriveList always holds
                // the result of the previous call.
                oldDriveList.Clear();
                oldDriveList.AddRange(currentDriveList);
                currentDriveList.Clear();

                DriveInfo[] allDrives = DriveInfo.GetDrives();
                foreach (DriveInfo d in allDrives)
                {
                    if (d.DriveType == DriveType.Removable)
                        currentDriveList.Add(d);
                }

                numDrives = currentDriveList.Count;
            }
            catch (Exception e)
            {
                m_strErrorMessage = e.Message;
                return (false);
            }

            return (true);
        }



        /// <summary>
        /// Works only from currentDriveList. With exactly one removable drive, its root name (for
        /// example "E:\") goes in strDriveLetter and the list stays empty. With zero or several
        /// drives, the names of the ready ones go in the list and strDriveLetter is empty. Always
        /// returns true.
        /// </summary>
        public static bool GetFlashDriveLocation(ref bool bDeviceReady, ref string strDriveLetter, ref List<string> lstDriveLetters)
        {
            DriveInfo[] removableDrives = new DriveInfo[currentDriveList.Count];
            currentDriveList.CopyTo(removableDrives);
            
            bDeviceReady = false;
            lstDriveLetters.Clear();
            if (currentDriveList.Count == 1)
            {
                strDriveLetter = removableDrives[0].Name;
                bDeviceReady = removableDrives[0].IsReady;
            }
            else
            {
                foreach (DriveInfo i in removableDrives)
                {
                    if (i.IsReady)
                        lstDriveLetters.Add(i.Name);
                }
                
                strDriveLetter = string.Empty;
                if (lstDriveLetters.Count > 0)
                    bDeviceReady = true;
            }

            return (true);
        }
        #endregion
        #region Data
        private static List<DriveInfo> oldDriveList = new List<DriveInfo>();
        private static List<DriveInfo> currentDriveList = new List<DriveInfo>();

        private static string m_strErrorMessage = string.Empty;
        #endregion
    }
}
