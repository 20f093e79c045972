// Stand-in for Excel's Microsoft.Office.Interop.Excel _Worksheet interface (Excel is not on these machines).
namespace Microsoft.Office.Interop.Excel
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Declares only the members this program calls; Excel's real _Worksheet has many more, such as
    /// Cells and Activate, and exposes Range as a parameterized property rather than a
    /// RangeIndexer.
    /// </summary>
    [Guid("000208D8-0000-0000-C000-000000000046")]
    public interface _Worksheet
    {
        [DispId(110)]
        string Name { [return: MarshalAs(UnmanagedType.BStr)] [DispId(110)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [DispId(110)] set; }

        [DispId(998)]
        PageSetup PageSetup { [return: MarshalAs(UnmanagedType.Interface)] [DispId(998)] get; }

        [LCIDConversion(1), DispId(285)]
        void Unprotect([In, Optional, MarshalAs(UnmanagedType.Struct)] object Password);
        [DispId(0x561)]
        Shapes Shapes { [return: MarshalAs(UnmanagedType.Interface)] [DispId(0x561)] get; }


        /// <summary>
        /// Used as Range[Cell1, Cell2] and get_Range(Cell1, Cell2). Cell2 may be left out to address
        /// a single cell.
        /// </summary>
        [DispId(197)]
        RangeIndexer Range { get; }
        Range get_Range([In, MarshalAs(UnmanagedType.Struct)] object Cell1, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Cell2);

        [DispId(0x7ed)]
        void Protect([In, Optional, MarshalAs(UnmanagedType.Struct)] object Password, [In, Optional, MarshalAs(UnmanagedType.Struct)] object DrawingObjects, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Contents, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Scenarios, [In, Optional, MarshalAs(UnmanagedType.Struct)] object UserInterfaceOnly, [In, Optional, MarshalAs(UnmanagedType.Struct)] object AllowFormattingCells, [In, Optional, MarshalAs(UnmanagedType.Struct)] object AllowFormattingColumns, [In, Optional, MarshalAs(UnmanagedType.Struct)] object AllowFormattingRows, [In, Optional, MarshalAs(UnmanagedType.Struct)] object AllowInsertingColumns, [In, Optional, MarshalAs(UnmanagedType.Struct)] object AllowInsertingRows, [In, Optional, MarshalAs(UnmanagedType.Struct)] object AllowInsertingHyperlinks, [In, Optional, MarshalAs(UnmanagedType.Struct)] object AllowDeletingColumns, [In, Optional, MarshalAs(UnmanagedType.Struct)] object AllowDeletingRows, [In, Optional, MarshalAs(UnmanagedType.Struct)] object AllowSorting, [In, Optional, MarshalAs(UnmanagedType.Struct)] object AllowFiltering, [In, Optional, MarshalAs(UnmanagedType.Struct)] object AllowUsingPivotTables);
    }
}
