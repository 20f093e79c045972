// Stand-in for Microsoft Excel's automation objects (Microsoft.Office.Interop.Excel, Microsoft.Office.Core):
// Excel is a host program that these machines lack. Only the members the program calls are here. Workbooks
// live in memory and are read from and written to files in Excel's XML Spreadsheet 2003 format, with the
// pictures and VBA components it lacks kept in elements of the stand-in's own namespace. Macros are not run;
// the PDF export writes the sheets' text.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml;
using Microsoft.Vbe.Interop;

namespace Microsoft.Office.Core
{
    public enum MsoShapeType { msoShapeTypeMixed = -2, msoAutoShape = 1, msoPicture = 13 }
}

namespace Microsoft.Office.Interop.Excel
{
    public enum XlSaveAsAccessMode { xlExclusive = 3, xlNoChange = 1, xlShared = 2 }

    public enum XlCopyPictureFormat { xlBitmap = 2, xlPicture = -4147 }

    public enum XlFixedFormatType { xlTypePDF = 0, xlTypeXPS = 1 }

    public class Application
    {
        public Application() { Workbooks = new Workbooks(); }

        public bool Interactive { get; set; }

        public Workbooks Workbooks { get; private set; }

        /// <summary>
        /// The stand-in has no VBA engine: a macro call succeeds and does nothing.
        /// </summary>
        public object Run(object Macro) { return null; }

        public void Quit() { Workbooks.Items.Clear(); }
    }

    public class Workbooks : IEnumerable
    {
        internal List<Workbook> Items = new List<Workbook>();

        public int Count { get { return Items.Count; } }

        /// <summary>
        /// Every argument but Filename is ignored, so a password, read-only or update-links request
        /// has no effect here, whereas Excel honors each.
        /// </summary>
        public Workbook Open(string Filename, object UpdateLinks = null, object ReadOnly = null, object Format = null,
            object Password = null, object WriteResPassword = null, object IgnoreReadOnlyRecommended = null,
            object Origin = null, object Delimiter = null, object Editable = null, object Notify = null,
            object Converter = null, object AddToMru = null, object Local = null, object CorruptLoad = null)
        {
            if (!File.Exists(Filename))
                throw new COMException("'" + Filename + "' could not be found.");
            Workbook wb = new Workbook(this);
            wb.Load(Filename);
            Items.Add(wb);
            return wb;
        }

        public IEnumerator GetEnumerator() { return Items.GetEnumerator(); }
    }

    public class Workbook
    {
        internal const string SS = "urn:schemas-microsoft-com:office:spreadsheet";
        internal const string SI = "urn:stubs:excel-stand-in";

        Workbooks m_owner;
        bool m_bStructureProtected;

        internal Workbook(Workbooks owner)
        {
            m_owner = owner;
            Sheets = new Sheets();
            VBProject = new VBProject();
        }

        public string FullName { get; private set; }

        public string Name { get { return Path.GetFileName(FullName); } }

        public Sheets Sheets { get; private set; }

        public Sheets Worksheets { get { return Sheets; } }

        public VBProject VBProject { get; private set; }

        public bool HasVBProject
        {
            get
            {
                foreach (VBComponent c in VBProject.VBComponents)
                    if (c.CodeModule.CountOfLines > 0)
                        return true;
                return false;
            }
        }

        /// <summary>
        /// Password and Windows are ignored and the structure flag is only stored, so sheets can
        /// still be added or removed; Excel enforces it.
        /// </summary>
        public void Protect(object Password = null, object Structure = null, object Windows = null)
        {
            m_bStructureProtected = Structure is bool && (bool)Structure;
        }

        /// <summary>
        /// FileFormat, Password and AccessMode are ignored: the file is always written in XML
        /// Spreadsheet 2003 form, whatever format Excel was asked for.
        /// </summary>
        public void SaveAs(object Filename = null, object FileFormat = null, object Password = null,
            object WriteResPassword = null, object ReadOnlyRecommended = null, object CreateBackup = null,
            XlSaveAsAccessMode AccessMode = XlSaveAsAccessMode.xlNoChange, object ConflictResolution = null,
            object AddToMru = null, object TextCodepage = null, object TextVisualLayout = null, object Local = null)
        {
            string strPath = Path.GetFullPath((string)Filename);
            Save(strPath);
            FullName = strPath;
        }

        /// <summary>
        /// SaveChanges false discards what changed since the workbook was opened or last saved.
        /// </summary>
        public void Close(object SaveChanges = null, object Filename = null, object RouteWorkbook = null)
        {
            // With SaveChanges left out nothing is saved and no prompt appears, whereas Excel asks
            // the user when the workbook has changes.
            if (SaveChanges is bool && (bool)SaveChanges)
                Save(Filename is string ? (string)Filename : FullName);
            m_owner.Items.Remove(this);
        }

        /// <summary>
        /// Writes a plain PDF holding each sheet's name and the text of its rows.
        /// </summary>
        public void ExportAsFixedFormat(XlFixedFormatType Type, object Filename = null, object Quality = null,
            object IncludeDocProperties = null, object IgnorePrintAreas = null, object From = null, object To = null,
            object OpenAfterPublish = null, object FixedFormatExtClassPtr = null)
        {
            // Type, Quality, From and To are ignored, so an XPS request still writes a PDF and
            // every sheet is exported, unlike Excel.
            List<string> lstLines = new List<string>();
            foreach (Worksheet ws in Sheets)
            {
                lstLines.Add("[" + ws.Name + "]");
                foreach (int iRow in ws.RowNumbers())
                    lstLines.Add(string.Join("   ", ws.RowTexts(iRow)));
                lstLines.Add("");
            }
            PlainPdf.Write((string)Filename, lstLines);
        }

        internal void Load(string strPath)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(strPath);
            XmlNamespaceManager ns = new XmlNamespaceManager(doc.NameTable);
            ns.AddNamespace("ss", SS);
            ns.AddNamespace("si", SI);
            foreach (XmlElement xSheet in doc.SelectNodes("/ss:Workbook/ss:Worksheet", ns))
            {
                Worksheet ws = new Worksheet(this, xSheet.GetAttribute("Name", SS));
                int iRow = 0;
                foreach (XmlElement xRow in xSheet.SelectNodes("ss:Table/ss:Row", ns))
                {
                    iRow = IndexOr(xRow, iRow + 1);
                    int iCol = 0;
                    foreach (XmlElement xCell in xRow.SelectNodes("ss:Cell", ns))
                    {
                        iCol = IndexOr(xCell, iCol + 1);
                        XmlElement xData = (XmlElement)xCell.SelectSingleNode("ss:Data", ns);
                        if (xData == null)
                            continue;
                        // Only Number data is converted; Boolean and DateTime cells come back as
                        // strings, whereas Excel gives a bool or a date serial number.
                        if (xData.GetAttribute("Type", SS) == "Number")
                            ws.SetCell(iRow, iCol, double.Parse(xData.InnerText, CultureInfo.InvariantCulture));
                        else
                            ws.SetCell(iRow, iCol, xData.InnerText);
                    }
                }
                foreach (XmlElement xPic in xSheet.SelectNodes("si:Picture", ns))
                    ws.Shapes.Items.Add(new Shape(xPic.GetAttribute("AlternativeText", SI), Convert.FromBase64String(xPic.InnerText)));
                Sheets.Items.Add(ws);
            }
            foreach (XmlElement xComp in doc.SelectNodes("/ss:Workbook/si:VBComponent", ns))
            {
                VBComponent c = new VBComponent();
                c.Name = xComp.GetAttribute("Name", SI);
                c.Type = (vbext_ComponentType)int.Parse(xComp.GetAttribute("Type", SI));
                if (xComp.InnerText.Length > 0)
                    c.CodeModule.Lines.AddRange(xComp.InnerText.Split('\n'));
                VBProject.VBComponents.Items.Add(c);
            }
            FullName = Path.GetFullPath(strPath);
        }

        static int IndexOr(XmlElement x, int iDefault)
        {
            string strIndex = x.GetAttribute("Index", SS);
            return strIndex.Length > 0 ? int.Parse(strIndex) : iDefault;
        }

        /// <summary>
        /// Cell locks, protection and page setup are not written, so they are lost when the file is
        /// opened again; Excel keeps them.
        /// </summary>
        void Save(string strPath)
        {
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            using (XmlWriter w = XmlWriter.Create(strPath, settings))
            {
                w.WriteStartElement("Workbook", SS);
                w.WriteAttributeString("xmlns", "ss", null, SS);
                w.WriteAttributeString("xmlns", "si", null, SI);
                foreach (Worksheet ws in Sheets)
                {
                    w.WriteStartElement("Worksheet", SS);
                    w.WriteAttributeString("Name", SS, ws.Name);
                    w.WriteStartElement("Table", SS);
                    foreach (int iRow in ws.RowNumbers())
                    {
                        w.WriteStartElement("Row", SS);
                        w.WriteAttributeString("Index", SS, iRow.ToString());
                        foreach (KeyValuePair<int, object> cell in ws.RowCells(iRow))
                        {
                            w.WriteStartElement("Cell", SS);
                            w.WriteAttributeString("Index", SS, cell.Key.ToString());
                            w.WriteStartElement("Data", SS);
                            bool bNumber = cell.Value is double || cell.Value is int || cell.Value is long || cell.Value is float || cell.Value is decimal;
                            w.WriteAttributeString("Type", SS, bNumber ? "Number" : "String");
                            w.WriteString(Convert.ToString(cell.Value, CultureInfo.InvariantCulture));
                            w.WriteEndElement();
                            w.WriteEndElement();
                        }
                        w.WriteEndElement();
                    }
                    w.WriteEndElement();
                    foreach (Shape s in ws.Shapes.Items)
                    {
                        w.WriteStartElement("si", "Picture", SI);
                        w.WriteAttributeString("si", "AlternativeText", SI, s.AlternativeText);
                        w.WriteString(Convert.ToBase64String(s.m_aryPicture));
                        w.WriteEndElement();
                    }
                    w.WriteEndElement();
                }
                foreach (VBComponent c in VBProject.VBComponents)
                {
                    w.WriteStartElement("si", "VBComponent", SI);
                    w.WriteAttributeString("si", "Name", SI, c.Name ?? string.Empty);
                    w.WriteAttributeString("si", "Type", SI, ((int)c.Type).ToString());
                    w.WriteString(string.Join("\n", c.CodeModule.Lines));
                    w.WriteEndElement();
                }
                w.WriteEndElement();
            }
        }
    }

    /// <summary>
    /// A workbook's sheets, indexed by name or by 1-based position. An unknown name throws, as Excel does.
    /// </summary>
    public class Sheets : IEnumerable
    {
        internal List<Worksheet> Items = new List<Worksheet>();

        public int Count { get { return Items.Count; } }

        public object this[object Index]
        {
            get
            {
                // A number out of range throws ArgumentOutOfRangeException here instead of the
                // COMException Excel raises.
                if (Index is int)
                    return Items[(int)Index - 1];
                foreach (Worksheet ws in Items)
                    if (string.Equals(ws.Name, Convert.ToString(Index), StringComparison.OrdinalIgnoreCase))
                        return ws;
                throw new COMException("Invalid index. (Exception from HRESULT: 0x8002000B (DISP_E_BADINDEX))");
            }
        }

        public IEnumerator GetEnumerator() { return Items.GetEnumerator(); }
    }

    public class Worksheet : _Worksheet
    {
        SortedDictionary<int, SortedDictionary<int, object>> m_cells = new SortedDictionary<int, SortedDictionary<int, object>>();
        /// <summary>
        /// A cell counts as locked only after Locked is set true on it, whereas in Excel every cell
        /// starts locked.
        /// </summary>
        internal HashSet<long> m_lockedCells = new HashSet<long>();

        internal Worksheet(Workbook parent, string strName)
        {
            Parent = parent;
            Name = strName;
            Shapes = new Shapes();
            PageSetup = new PageSetup();
            Range = new RangeIndexer(this);
        }

        public Workbook Parent { get; private set; }

        public string Name { get; set; }

        public PageSetup PageSetup { get; private set; }

        public Shapes Shapes { get; private set; }

        public bool ProtectContents { get; private set; }

        public RangeIndexer Range { get; private set; }

        public Range get_Range(object Cell1, object Cell2 = null)
        {
            return new Range(this, Convert.ToString(Cell1), Cell2 == null ? Convert.ToString(Cell1) : Convert.ToString(Cell2));
        }

        public void Protect(object Password = null, object DrawingObjects = null, object Contents = null, object Scenarios = null,
            object UserInterfaceOnly = null, object AllowFormattingCells = null, object AllowFormattingColumns = null,
            object AllowFormattingRows = null, object AllowInsertingColumns = null, object AllowInsertingRows = null,
            object AllowInsertingHyperlinks = null, object AllowDeletingColumns = null, object AllowDeletingRows = null,
            object AllowSorting = null, object AllowFiltering = null, object AllowUsingPivotTables = null)
        {
            // Password, UserInterfaceOnly and the Allow options are ignored, and the flag blocks
            // nothing: Value2 and Locked still write to a protected sheet, where Excel throws.
            ProtectContents = !(Contents is bool) || (bool)Contents;
        }

        /// <summary>
        /// Any password is accepted, whereas Excel throws on a wrong one.
        /// </summary>
        public void Unprotect(object Password = null) { ProtectContents = false; }

        internal object GetCell(int iRow, int iCol)
        {
            SortedDictionary<int, object> row;
            object value;
            if (m_cells.TryGetValue(iRow, out row) && row.TryGetValue(iCol, out value))
                return value;
            return null;
        }

        internal void SetCell(int iRow, int iCol, object value)
        {
            SortedDictionary<int, object> row;
            if (!m_cells.TryGetValue(iRow, out row))
                m_cells[iRow] = row = new SortedDictionary<int, object>();
            if (value == null || (value is string && ((string)value).Length == 0))
                row.Remove(iCol);
            else
                row[iCol] = value;
        }

        internal IEnumerable<int> RowNumbers()
        {
            foreach (KeyValuePair<int, SortedDictionary<int, object>> row in m_cells)
                if (row.Value.Count > 0)
                    yield return row.Key;
        }

        internal IEnumerable<KeyValuePair<int, object>> RowCells(int iRow) { return m_cells[iRow]; }

        internal IEnumerable<string> RowTexts(int iRow)
        {
            foreach (KeyValuePair<int, object> cell in m_cells[iRow])
                yield return Convert.ToString(cell.Value, CultureInfo.InvariantCulture);
        }
    }

    /// <summary>
    /// Gives Worksheet.Range[Cell1, Cell2].
    /// </summary>
    public class RangeIndexer
    {
        Worksheet m_sheet;

        internal RangeIndexer(Worksheet sheet) { m_sheet = sheet; }

        public Range this[object Cell1, object Cell2 = null] { get { return m_sheet.get_Range(Cell1, Cell2); } }
    }

    public class Range
    {
        Worksheet m_sheet;
        int m_iRow1, m_iCol1, m_iRow2, m_iCol2;

        internal Range(Worksheet sheet, string strCell1, string strCell2)
        {
            m_sheet = sheet;
            ParseAddress(strCell1, out m_iRow1, out m_iCol1);
            ParseAddress(strCell2, out m_iRow2, out m_iCol2);
        }

        static void ParseAddress(string strAddress, out int iRow, out int iCol)
        {
            // Only single A1-style addresses are read: 'A1:B2' or a defined name throws here,
            // though Excel accepts both.
            string strCell = strAddress.Replace("$", "").Trim().ToUpperInvariant();
            int i = 0;
            iCol = 0;
            while (i < strCell.Length && char.IsLetter(strCell[i]))
                iCol = iCol * 26 + (strCell[i++] - 'A' + 1);
            if (iCol == 0 || i == strCell.Length || !int.TryParse(strCell.Substring(i), out iRow) || iRow < 1)
                throw new COMException("Exception from HRESULT: 0x800A03EC (bad range address '" + strAddress + "')");
        }

        public Range Cells { get { return this; } }

        public Worksheet Worksheet { get { return m_sheet; } }

        /// <summary>
        /// One cell gives its value (null when empty); more cells give a 1-based object[rows, columns].
        /// Setting a 2-D array fills the cells from it; setting anything else fills every cell with it.
        /// </summary>
        public object Value2
        {
            get
            {
                if (m_iRow1 == m_iRow2 && m_iCol1 == m_iCol2)
                    return m_sheet.GetCell(m_iRow1, m_iCol1);
                Array values = Array.CreateInstance(typeof(object), new int[] { m_iRow2 - m_iRow1 + 1, m_iCol2 - m_iCol1 + 1 }, new int[] { 1, 1 });
                for (int r = m_iRow1; r <= m_iRow2; r++)
                    for (int c = m_iCol1; c <= m_iCol2; c++)
                        values.SetValue(m_sheet.GetCell(r, c), r - m_iRow1 + 1, c - m_iCol1 + 1);
                return values;
            }
            set
            {
                Array values = value as Array;
                for (int r = m_iRow1; r <= m_iRow2; r++)
                    for (int c = m_iCol1; c <= m_iCol2; c++)
                    {
                        if (values != null && values.Rank == 2)
                        {
                            int ir = values.GetLowerBound(0) + r - m_iRow1, ic = values.GetLowerBound(1) + c - m_iCol1;
                            // Cells beyond the array's size keep their old values, whereas Excel
                            // fills them with #N/A.
                            if (ir <= values.GetUpperBound(0) && ic <= values.GetUpperBound(1))
                                m_sheet.SetCell(r, c, values.GetValue(ir, ic));
                        }
                        else
                            m_sheet.SetCell(r, c, value);
                    }
            }
        }

        public object Value
        {
            // Same as Value2 here, while Excel's Value gives date-formatted cells as DateTime.
            get { return Value2; }
            set { Value2 = value; }
        }

        public object get_Value(object RangeValueDataType = null) { return Value2; }

        public object Locked
        {
            // Reads only the top-left cell; Excel returns null when a range mixes locked and
            // unlocked cells.
            get { return m_sheet.m_lockedCells.Contains(((long)m_iRow1 << 20) + m_iCol1); }
            set
            {
                for (int r = m_iRow1; r <= m_iRow2; r++)
                    for (int c = m_iCol1; c <= m_iCol2; c++)
                    {
                        if ((bool)value)
                            m_sheet.m_lockedCells.Add(((long)r << 20) + c);
                        else
                            m_sheet.m_lockedCells.Remove(((long)r << 20) + c);
                    }
            }
        }
    }

    /// <summary>
    /// Has none of Excel's page setup properties.
    /// </summary>
    public class PageSetup
    {
    }

    public class Shapes : IEnumerable
    {
        internal List<Shape> Items = new List<Shape>();

        public int Count { get { return Items.Count; } }

        /// <summary>
        /// Takes only a 1-based number; Excel also takes a shape name.
        /// </summary>
        public Shape Item(object Index) { return Items[Convert.ToInt32(Index) - 1]; }

        public IEnumerator GetEnumerator() { return Items.GetEnumerator(); }
    }

    public class Shape
    {
        internal byte[] m_aryPicture;

        internal Shape(string strAlternativeText, byte[] aryPicture)
        {
            AlternativeText = strAlternativeText;
            m_aryPicture = aryPicture;
        }

        /// <summary>
        /// Every shape reports as a picture, whatever its real kind in Excel.
        /// </summary>
        public Microsoft.Office.Core.MsoShapeType Type { get { return Microsoft.Office.Core.MsoShapeType.msoPicture; } }

        public string AlternativeText { get; set; }

        /// <summary>
        /// Puts the picture on the clipboard as a bitmap.
        /// </summary>
        public void CopyPicture(object Appearance = null, object Format = null)
        {
            // Appearance and Format are ignored: the clipboard always gets a bitmap, while Excel
            // can also copy as a vector picture.
            using (MemoryStream ms = new MemoryStream(m_aryPicture))
                System.Windows.Forms.Clipboard.SetImage(new Bitmap(ms));
        }
    }

    /// <summary>
    /// Writes text lines to a minimal PDF (Helvetica, one page per 60 lines).
    /// </summary>
    static class PlainPdf
    {
        public static void Write(string strPath, List<string> lstLines)
        {
            List<string> lstObjects = new List<string>();
            lstObjects.Add("<< /Type /Catalog /Pages 2 0 R >>");
            lstObjects.Add(null);
            lstObjects.Add("<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>");
            List<int> lstPages = new List<int>();
            for (int iStart = 0; iStart == 0 || iStart < lstLines.Count; iStart += 60)
            {
                StringBuilder sb = new StringBuilder("BT /F1 9 Tf 40 800 Td 12 TL\n");
                for (int i = iStart; i < Math.Min(iStart + 60, lstLines.Count); i++)
                    sb.Append("(").Append(Escape(lstLines[i])).Append(") '\n");
                sb.Append("ET");
                lstObjects.Add("<< /Length " + sb.Length + " >>\nstream\n" + sb + "\nendstream");
                lstObjects.Add("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 3 0 R >> >> /Contents " + lstObjects.Count + " 0 R >>");
                lstPages.Add(lstObjects.Count);
            }
            lstObjects[1] = "<< /Type /Pages /Kids [" + string.Join(" ", lstPages.ConvertAll(p => p + " 0 R")) + "] /Count " + lstPages.Count + " >>";

            StringBuilder pdf = new StringBuilder("%PDF-1.4\n");
            List<int> lstOffsets = new List<int>();
            for (int i = 0; i < lstObjects.Count; i++)
            {
                lstOffsets.Add(pdf.Length);
                pdf.Append(i + 1).Append(" 0 obj\n").Append(lstObjects[i]).Append("\nendobj\n");
            }
            int iXref = pdf.Length;
            pdf.Append("xref\n0 ").Append(lstObjects.Count + 1).Append("\n0000000000 65535 f \n");
            foreach (int iOffset in lstOffsets)
                pdf.Append(iOffset.ToString("D10")).Append(" 00000 n \n");
            pdf.Append("trailer\n<< /Size ").Append(lstObjects.Count + 1).Append(" /Root 1 0 R >>\nstartxref\n").Append(iXref).Append("\n%%EOF\n");
            File.WriteAllBytes(strPath, Encoding.GetEncoding(28591).GetBytes(pdf.ToString()));
        }

        static string Escape(string strText)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in strText)
            {
                if (c == '(' || c == ')' || c == '\\')
                    sb.Append('\\');
                sb.Append(c < 256 && c >= 32 ? c : '?');
            }
            return sb.ToString();
        }
    }
}
