/*
 * Declares the status codes of the Excel interface: the installed Excel version, and result codes
 * for saving a workbook, updating log information and registry access.
 */
using Excel = Microsoft.Office.Interop.Excel;
using System.Windows.Forms;
using Microsoft.Office.Interop.Excel;
using Microsoft.Win32;
using Microsoft.Office.Core;
using System.Security.Cryptography;
using System.Security;

namespace Excel2007Interface
{
    public enum ExcelVersionValues
    {
        /// <summary>
        /// NOT_INSTALLED takes the value 0, so an unassigned field of this type reads as not
        /// installed.
        /// </summary>
        NOT_INSTALLED,
        EXCEL_97_2000,
        EXCEL_2003,
        EXCEL_2007,
        EXCEL_2010,
        /// <summary>
        /// Explicitly -1, so it cannot collide with the implicit values 0 to 4 above.
        /// </summary>
        EXCEL_UNSUPPORTED = -1
    };

    public enum SaveWorkBookRetValues
    {
        NO_ERROR,
        FILE_INFO_ERROR,
        PDF_ERROR,
        WORKBOOK_ERROR
    };

    public enum UpdateLogInfoRetValues
    {
        NO_ERROR,
        WORKBOOK_OPEN_ERROR,
        WORKBOOK_ACCESS_ERROR,
        WORKBOOK_CLOSE_ERROR,
        DATETIME_ERROR,
        WORKBOOK_PROTECT_ERROR,
        WORKBOOK_SAVE_ERROR,
        WORKBOOK_PDF_ERROR
    };

    public enum RegistryAccessReturnValues
    {
        NO_PASSWORD_GIVEN,
        REGISTRY_ACCESS_ERROR,
        PASSWORD_EXISTS,
        NO_DATETIME_KEY,
        DATETIME_KEY_EXISTS
    };
}
